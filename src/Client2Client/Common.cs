/*
 * Defines fourteen message identifiers, numbered 3001 through 3014, for peer-to-peer remote calls,
 * and gathers them into one array with a separate count.
 */
using UnityEngine;
using Nettention.Proud;


namespace Client2Client
{
	public class Common
	{
		public const RmiID P2PChat = (RmiID)3001;
		public const RmiID P2PMovePos = (RmiID)3002;
		public const RmiID P2PDamageCheck = (RmiID)3003;
		public const RmiID P2PHitMessage = (RmiID)3004;
		public const RmiID P2PAttackMessage = (RmiID)3005;
		public const RmiID P2PEndPosMessage = (RmiID)3006;
        public const RmiID P2PAICommand = (RmiID)3007;
        public const RmiID P2PNpcRegen = (RmiID)3008;

        public const RmiID P2PReqCheck = (RmiID)3009;
        public const RmiID P2PAckCheck = (RmiID)3010;

        public const RmiID P2PPreApplyBuff = (RmiID)3011;

        public const RmiID P2PNotice = (RmiID)3012;

        public const RmiID P2PBossTriger = (RmiID)3013;

        public const RmiID P2PParamUpdate = (RmiID)3014;


        /// <summary>
        /// Lists each identifier above exactly once, in numeric order. A new message needs its own
        /// constant here and a matching change to RmiIDListCount.
        /// </summary>
        public static RmiID[] RmiIDList = new RmiID[]{
			      P2PChat,
			      P2PMovePos,
                  P2PDamageCheck,
			      P2PHitMessage,
			      P2PAttackMessage,
			      P2PEndPosMessage,
                  P2PAICommand,
			      P2PNpcRegen,
                  P2PReqCheck,
                  P2PAckCheck,
                  P2PPreApplyBuff,
                  P2PNotice,
                  P2PBossTriger,
                  P2PParamUpdate
		};

        /// <summary>
        /// This is a literal rather than RmiIDList.Length, so it stays equal to the array length
        /// only if both are edited together.
        /// </summary>
        public static int RmiIDListCount = 14;

	}
}
