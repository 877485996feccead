/*
 * Builds and sends peer-to-peer remote calls over the ProudNet RMI layer. Each sender creates a
 * new Message, writes a numeric RmiID first, then writes its arguments in a fixed order, and hands
 * the result to the base RmiSend together with the target hosts, the caller's RmiContext, a name
 * string and the same ID. Plain values such as int, float, bool, sbyte and string go through the
 * library Marshaler, and game structs go through WelreTec.Marshaler. Each call has two overloads,
 * one for a single peer and one for an array of peers, and both produce the same bytes. The class
 * keeps no state of its own, and the ID list it reports comes from Common.
 */
using Nettention.Proud;
namespace Client2Client
{
	/// <summary>
	/// Sending is inherited from RmiProxy through base.RmiSend. The only members added here are
	/// name constants, the sender pairs and two overrides that report the ID table.
	/// </summary>
	public class Proxy : global::Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// These names are passed to RmiSend as a label next to the ID. Only the numeric ID is
		/// written into the message body, so renaming a constant does not change the wire format.
		/// </summary>
		const string RmiName_P2PChat = "P2PChat";
		/// <summary>
		/// RmiName_First holds the same string as P2PChat, which uses 3001, the lowest ID in the
		/// 3001 to 3014 range written by this class.
		/// </summary>
		const string RmiName_First = "P2PChat";
		const string RmiName_P2PMovePos = "P2PMovePos";
		const string RmiName_P2PDamageCheck = "P2PDamageCheck";
		const string RmiName_P2PHitMessage = "P2PHitMessage";
		const string RmiName_P2PAttackMessage = "P2PAttackMessage";
		const string RmiName_P2PEndPosMessage = "P2PEndPosMessage";
		const string RmiName_P2PAICommand = "P2PAICommand";
		const string RmiName_P2PNpcRegen = "P2PNpcRegen";
		const string RmiName_P2PReqCheck = "P2PReqCheck";
		const string RmiName_P2PAckCheck = "P2PAckCheck";
		const string RmiName_P2PPreApplyBuff = "P2PPreApplyBuff";
		const string RmiName_P2PNotice = "P2PNotice";
		const string RmiName_P2PBossTriger = "P2PBossTriger";
		const string RmiName_P2PParamUpdate = "P2PParamUpdate";

				// proxy sender function
        public bool P2PChat(HostID remote, RmiContext rmiContext , string a , int b , float c)
		{
			// Each sender allocates a fresh Message, so a call never carries bytes left over from
			// an earlier one. The ID written here and the ID passed to RmiSend are both 3001 and
			// must stay equal.
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3001;
			// The ID goes first so the receiver can choose its handler before it reads any
			// argument.
			__msg.Write(_rmiID);
			// The layout is string a, then int b, then float c. The receiving side has to read in
			// exactly this order, and reordering these writes changes the meaning of every field.
			Marshaler.Write(__msg, a);
			Marshaler.Write(__msg, b);
			Marshaler.Write(__msg, c);
			// The single peer is wrapped in a one-element array, so both overloads use the same
			// array form of RmiSend. The bool result is passed back to the caller unchanged.
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PChat,(RmiID)3001);
		}

        /// <summary>
        /// This multicast overload writes the same bytes as the single-peer one and passes the
        /// remotes array to RmiSend as it is.
        /// </summary>
        public bool P2PChat(HostID[] remotes, RmiContext rmiContext , string a , int b , float c)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3001; // P2PChat
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, a);
			Marshaler.Write(__msg, b);
			Marshaler.Write(__msg, c);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PChat,(RmiID)3001);
		}

        /// <summary>
        /// Move-position messages hold only the ID 3002 followed by one TSyncMessage.
        /// </summary>
        public bool P2PMovePos(HostID remote, RmiContext rmiContext , TSyncMessage SyncMessage)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3002;
			__msg.Write(_rmiID);
			// Game structs go through WelreTec.Marshaler rather than the library Marshaler. Its
			// Write for TSyncMessage and the matching Read on peers define this layout and must
			// change together.
			WelreTec.Marshaler.Write(__msg, SyncMessage);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PMovePos,(RmiID)3002);
		}

        public bool P2PMovePos(HostID[] remotes, RmiContext rmiContext , TSyncMessage SyncMessage)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3002; // P2PMovePos
			__msg.Write(_rmiID);
			WelreTec.Marshaler.Write(__msg, SyncMessage);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PMovePos,(RmiID)3002);
		}

        /// <summary>
        /// The damage layout is four ints (nAttackID, nTargetID, nDamage, nSkillTID) followed by
        /// two bools (bCritical, bCombo), in that order.
        /// </summary>
        public bool P2PDamageCheck(HostID remote, RmiContext rmiContext , int nAttackID , int nTargetID , int nDamage , int nSkillTID , bool bCritical , bool bCombo)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3003;
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nAttackID);
			Marshaler.Write(__msg, nTargetID);
			Marshaler.Write(__msg, nDamage);
			Marshaler.Write(__msg, nSkillTID);
			Marshaler.Write(__msg, bCritical);
			Marshaler.Write(__msg, bCombo);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PDamageCheck,(RmiID)3003);
		}

        public bool P2PDamageCheck(HostID[] remotes, RmiContext rmiContext , int nAttackID , int nTargetID , int nDamage , int nSkillTID , bool bCritical , bool bCombo)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3003; // P2PDamageCheck
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nAttackID);
			Marshaler.Write(__msg, nTargetID);
			Marshaler.Write(__msg, nDamage);
			Marshaler.Write(__msg, nSkillTID);
			Marshaler.Write(__msg, bCritical);
			Marshaler.Write(__msg, bCombo);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PDamageCheck,(RmiID)3003);
		}

        public bool P2PHitMessage(HostID remote, RmiContext rmiContext , THitMessage HitMessage)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3004;
			__msg.Write(_rmiID);
			// The THitMessage layout comes entirely from WelreTec.Marshaler, so changing that
			// struct's serializer changes ID 3004 for every peer.
			WelreTec.Marshaler.Write(__msg, HitMessage);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PHitMessage,(RmiID)3004);
		}

        public bool P2PHitMessage(HostID[] remotes, RmiContext rmiContext , THitMessage HitMessage)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3004; // P2PHitMessage
			__msg.Write(_rmiID);
			WelreTec.Marshaler.Write(__msg, HitMessage);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PHitMessage,(RmiID)3004);
		}

        /// <summary>
        /// The attack payload is a single TAttackMessage under ID 3005, written by the same struct
        /// marshaler as the hit message.
        /// </summary>
        public bool P2PAttackMessage(HostID remote, RmiContext rmiContext , TAttackMessage AttackMessage)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3005;
			__msg.Write(_rmiID);
			WelreTec.Marshaler.Write(__msg, AttackMessage);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PAttackMessage,(RmiID)3005);
		}

        public bool P2PAttackMessage(HostID[] remotes, RmiContext rmiContext , TAttackMessage AttackMessage)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3005; // P2PAttackMessage
			__msg.Write(_rmiID);
			WelreTec.Marshaler.Write(__msg, AttackMessage);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PAttackMessage,(RmiID)3005);
		}

        /// <summary>
        /// The end-position payload is a single TEndPosMessage under ID 3006.
        /// </summary>
        public bool P2PEndPosMessage(HostID remote, RmiContext rmiContext , TEndPosMessage EndPosMessage)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3006;
			__msg.Write(_rmiID);
			WelreTec.Marshaler.Write(__msg, EndPosMessage);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PEndPosMessage,(RmiID)3006);
		}

        public bool P2PEndPosMessage(HostID[] remotes, RmiContext rmiContext , TEndPosMessage EndPosMessage)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3006; // P2PEndPosMessage
			__msg.Write(_rmiID);
			WelreTec.Marshaler.Write(__msg, EndPosMessage);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PEndPosMessage,(RmiID)3006);
		}

        /// <summary>
        /// The AI command payload is a single TAICommand under ID 3007.
        /// </summary>
        public bool P2PAICommand(HostID remote, RmiContext rmiContext , TAICommand AICommand)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3007;
			__msg.Write(_rmiID);
			WelreTec.Marshaler.Write(__msg, AICommand);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PAICommand,(RmiID)3007);
		}

        public bool P2PAICommand(HostID[] remotes, RmiContext rmiContext , TAICommand AICommand)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3007; // P2PAICommand
			__msg.Write(_rmiID);
			WelreTec.Marshaler.Write(__msg, AICommand);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PAICommand,(RmiID)3007);
		}

        /// <summary>
        /// The NPC regen message carries one TNpcDataEx, so its wire size depends entirely on how
        /// WelreTec.Marshaler writes that struct.
        /// </summary>
        public bool P2PNpcRegen(HostID remote, RmiContext rmiContext , TNpcDataEx NpcDataEx)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3008;
			__msg.Write(_rmiID);
			WelreTec.Marshaler.Write(__msg, NpcDataEx);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PNpcRegen,(RmiID)3008);
		}

        public bool P2PNpcRegen(HostID[] remotes, RmiContext rmiContext , TNpcDataEx NpcDataEx)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3008; // P2PNpcRegen
			__msg.Write(_rmiID);
			WelreTec.Marshaler.Write(__msg, NpcDataEx);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PNpcRegen,(RmiID)3008);
		}

        /// <summary>
        /// P2PReqCheck (3009) and P2PAckCheck (3010) have the same int, int, string layout. Only
        /// the ID tells a receiver which of the two it is reading.
        /// </summary>
        public bool P2PReqCheck(HostID remote, RmiContext rmiContext , int nID , int nTime , string strMessage)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3009;
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nID);
			Marshaler.Write(__msg, nTime);
			Marshaler.Write(__msg, strMessage);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PReqCheck,(RmiID)3009);
		}

        public bool P2PReqCheck(HostID[] remotes, RmiContext rmiContext , int nID , int nTime , string strMessage)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3009; // P2PReqCheck
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nID);
			Marshaler.Write(__msg, nTime);
			Marshaler.Write(__msg, strMessage);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PReqCheck,(RmiID)3009);
		}

        /// <summary>
        /// This sends the same three fields as P2PReqCheck but under ID 3010, so a receiver cannot
        /// mistake it for a request.
        /// </summary>
        public bool P2PAckCheck(HostID remote, RmiContext rmiContext , int nID , int nTime , string strMessgae)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3010;
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nID);
			Marshaler.Write(__msg, nTime);
			Marshaler.Write(__msg, strMessgae);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PAckCheck,(RmiID)3010);
		}

        public bool P2PAckCheck(HostID[] remotes, RmiContext rmiContext , int nID , int nTime , string strMessgae)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3010; // P2PAckCheck
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nID);
			Marshaler.Write(__msg, nTime);
			Marshaler.Write(__msg, strMessgae);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PAckCheck,(RmiID)3010);
		}

        /// <summary>
        /// The three int IDs come first, and the buff type is written last as a single signed byte.
        /// </summary>
        public bool P2PPreApplyBuff(HostID remote, RmiContext rmiContext , int nID , int nStatusTID , int nTransposerTID , sbyte cBuffType)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3011;
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nID);
			Marshaler.Write(__msg, nStatusTID);
			Marshaler.Write(__msg, nTransposerTID);
			Marshaler.Write(__msg, cBuffType);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PPreApplyBuff,(RmiID)3011);
		}

        public bool P2PPreApplyBuff(HostID[] remotes, RmiContext rmiContext , int nID , int nStatusTID , int nTransposerTID , sbyte cBuffType)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3011; // P2PPreApplyBuff
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nID);
			Marshaler.Write(__msg, nStatusTID);
			Marshaler.Write(__msg, nTransposerTID);
			Marshaler.Write(__msg, cBuffType);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PPreApplyBuff,(RmiID)3011);
		}

        /// <summary>
        /// The notice layout is an int nMessageTID followed by the strContents string.
        /// </summary>
        public bool P2PNotice(HostID remote, RmiContext rmiContext , int nMessageTID , string strContents)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3012;
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nMessageTID);
			Marshaler.Write(__msg, strContents);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PNotice,(RmiID)3012);
		}

        public bool P2PNotice(HostID[] remotes, RmiContext rmiContext , int nMessageTID , string strContents)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3012; // P2PNotice
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nMessageTID);
			Marshaler.Write(__msg, strContents);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PNotice,(RmiID)3012);
		}

        /// <summary>
        /// This message has the smallest body of all the calls here: the ID 3013 and a single bool.
        /// </summary>
        public bool P2PBossTriger(HostID remote, RmiContext rmiContext , bool bCheck)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3013;
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, bCheck);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PBossTriger,(RmiID)3013);
		}

        public bool P2PBossTriger(HostID[] remotes, RmiContext rmiContext , bool bCheck)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3013; // P2PBossTriger
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, bCheck);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PBossTriger,(RmiID)3013);
		}

        /// <summary>
        /// The parameter update layout is three ints in the order object, parameter, value. For
        /// example, the arguments (12, 4, 100) are written as 12, then 4, then 100 after ID 3014.
        /// </summary>
        public bool P2PParamUpdate(HostID remote, RmiContext rmiContext , int nObjectID , int nParam , int nValue)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3014;
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nObjectID);
			Marshaler.Write(__msg, nParam);
			Marshaler.Write(__msg, nValue);
			return base.RmiSend(new HostID[]{remote},rmiContext,__msg,RmiName_P2PParamUpdate,(RmiID)3014);
		}

        public bool P2PParamUpdate(HostID[] remotes, RmiContext rmiContext , int nObjectID , int nParam , int nValue)
		{
			Message __msg=new Message();
			RmiID _rmiID=(RmiID)3014; // P2PParamUpdate
			__msg.Write(_rmiID);
			Marshaler.Write(__msg, nObjectID);
			Marshaler.Write(__msg, nParam);
			Marshaler.Write(__msg, nValue);
			return base.RmiSend(remotes,rmiContext,__msg,RmiName_P2PParamUpdate,(RmiID)3014);
		}

		/// <summary>
		/// The ID table is taken from Common and is not built from the senders above. Nothing in
		/// this class checks the hard-coded IDs 3001 to 3014 against that table, so both must be
		/// kept in step when a call is added or renumbered.
		/// </summary>
		public override RmiID[] GetRmiIDList
		{
			get
			{
				return Common.RmiIDList;
			}
		}
		/// <summary>
		/// The count is read from Common separately from the list, so the two values must describe
		/// the same table.
		/// </summary>
		public override int GetRmiIDListCount
		{
			get
			{
				return Common.RmiIDListCount;
			}
		}
	}
}
