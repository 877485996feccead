/*
 * Builds and sends the outgoing remote calls for notes, ping, tutorials, quests, coupons, event
 * buffs, pickups, button states, push strings and reviews. Each method creates a fresh
 * Nettention.Proud.Message, writes the call's RmiID first and then its arguments in a fixed order,
 * and passes the message to the inherited RmiSend together with the matching name and ID. Built-in
 * values go through Nettention.Proud.Marshaler. Lists and game records go through
 * WelreTec.Marshaler. Most calls have two overloads: one takes a single HostID and wraps it in a
 * one-element array, and the other passes the caller's HostID array straight through. Nothing is
 * stored between calls, so methods can be called in any order.
 */
namespace Game2Client
{
    public partial class Proxy:Nettention.Proud.RmiProxy 
    {
        /// <summary>
        /// Each call ID names one message kind and is written as the first value of that message.
        /// The 25 IDs here run consecutively from 2151 to 2175, and no value is repeated. The
        /// receiving side chooses its handler from this number alone, so changing or reusing a
        /// value would send messages to the wrong handler unless the receiver's table changes with
        /// it.
        /// </summary>
        private const Nettention.Proud.RmiID RmiID_AckReceiveNoteItem = (Nettention.Proud.RmiID)2151;
        private const Nettention.Proud.RmiID RmiID_AckDeleteNote = (Nettention.Proud.RmiID)2152;
        private const Nettention.Proud.RmiID RmiID_AckPingTime = (Nettention.Proud.RmiID)2153;
        private const Nettention.Proud.RmiID RmiID_AckTutorialEnd = (Nettention.Proud.RmiID)2154;
        private const Nettention.Proud.RmiID RmiID_NtcUpdateBuffItemCount = (Nettention.Proud.RmiID)2155;
        private const Nettention.Proud.RmiID RmiID_NtcNewQuest = (Nettention.Proud.RmiID)2156;
        private const Nettention.Proud.RmiID RmiID_NtcDelQuest = (Nettention.Proud.RmiID)2157;
        private const Nettention.Proud.RmiID RmiID_NtcInitQuest = (Nettention.Proud.RmiID)2158;
        private const Nettention.Proud.RmiID RmiID_NtcUpdateQuest = (Nettention.Proud.RmiID)2159;
        private const Nettention.Proud.RmiID RmiID_AckQuestList = (Nettention.Proud.RmiID)2160;
        private const Nettention.Proud.RmiID RmiID_AckGachaCoupon = (Nettention.Proud.RmiID)2161;
        private const Nettention.Proud.RmiID RmiID_AckStageClearRewardItem = (Nettention.Proud.RmiID)2162;
        private const Nettention.Proud.RmiID RmiID_NtcEventBuff = (Nettention.Proud.RmiID)2163;
        private const Nettention.Proud.RmiID RmiID_NtcEndEventBuff = (Nettention.Proud.RmiID)2164;
        private const Nettention.Proud.RmiID RmiID_NtcPickupItem = (Nettention.Proud.RmiID)2165;
        private const Nettention.Proud.RmiID RmiID_AckByPassPaymentButtonState = (Nettention.Proud.RmiID)2166;
        private const Nettention.Proud.RmiID RmiID_AckEventWebViewButtonState = (Nettention.Proud.RmiID)2167;
        private const Nettention.Proud.RmiID RmiID_AckIOSPurchaseGemButtonState = (Nettention.Proud.RmiID)2168;
        private const Nettention.Proud.RmiID RmiID_AckIOSCouponButtonState = (Nettention.Proud.RmiID)2169;
        private const Nettention.Proud.RmiID RmiID_NtcKAKAOPushString = (Nettention.Proud.RmiID)2170;
        private const Nettention.Proud.RmiID RmiID_AckUseCoupon = (Nettention.Proud.RmiID)2171;
        private const Nettention.Proud.RmiID RmiID_NtcHeartLimitExcess = (Nettention.Proud.RmiID)2172;
        private const Nettention.Proud.RmiID RmiID_AckCheckReview = (Nettention.Proud.RmiID)2173;
        private const Nettention.Proud.RmiID RmiID_NtcUseBuffItemHPMP = (Nettention.Proud.RmiID)2174;
        private const Nettention.Proud.RmiID RmiID_AckReviewItem = (Nettention.Proud.RmiID)2175;

        /// <summary>
        /// Sends the note item reply to every host in remotes. This message has only this array
        /// overload, so a caller with one host has to build the one-element array itself. Fields go
        /// out as nErrorCode, llNoteIndex, then ReceiveItem. For nErrorCode 0 and llNoteIndex 42,
        /// the body is ID 2151, int 0, long 42, then the TItem.
        /// </summary>
        public bool AckReceiveNoteItem(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,  int nErrorCode ,  long llNoteIndex ,  TItem ReceiveItem ) 
        {
            // Every call builds its own message, so no buffer is shared between calls and nothing
            // is left over from an earlier send.
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckReceiveNoteItem;
			// The ID must be written before any argument because the receiver reads it first to
			// learn which fields follow and in which types.
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.Marshaler.Write(__msg, llNoteIndex);
			// TItem goes through the game's own WelreTec.Marshaler rather than ProudNet's, so its
			// layout is defined there. Any change to that writer must be mirrored in the matching
			// reader on the other side.
			WelreTec.Marshaler.Write(__msg,  ReceiveItem);
			// RmiSend gets both the name and the ID of the call, and its bool result is passed
			// straight back to the caller.
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckReceiveNoteItem, RmiID_AckReceiveNoteItem);
		}
		
		
		/// <summary>
		/// Single-host form of AckDeleteNote. It writes the same fields as the array form and
		/// differs only in wrapping remote into a one-element array before sending.
		/// </summary>
		public bool AckDeleteNote(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,  int nErrorCode ,  long llNoteIndex ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckDeleteNote;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.Marshaler.Write(__msg, llNoteIndex);
			// RmiSend takes an array of hosts, so the single remote is wrapped in a new array with
			// exactly one element.
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckDeleteNote, RmiID_AckDeleteNote);
		}
		
        
        /// <summary>
        /// Array form: the caller's remotes array goes to RmiSend as given, so one message holding
        /// nErrorCode then llNoteIndex is addressed to every listed host.
        /// </summary>
        public bool AckDeleteNote(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,  int nErrorCode ,  long llNoteIndex ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckDeleteNote;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.Marshaler.Write(__msg, llNoteIndex);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckDeleteNote, RmiID_AckDeleteNote);
		}
		
		
		/// <summary>
		/// The ping reply has no arguments. The message holds only ID 2153, so its arrival is the
		/// whole content.
		/// </summary>
		public bool AckPingTime(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckPingTime;
			__msg.Write(__rmiID);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckPingTime, RmiID_AckPingTime);
		}
		
        
        /// <summary>
        /// Same empty payload as the single-host ping reply, addressed to each host in remotes.
        /// </summary>
        public bool AckPingTime(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckPingTime;
			__msg.Write(__rmiID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckPingTime, RmiID_AckPingTime);
		}
		
		
		/// <summary>
		/// Reply for ending a tutorial, with nErrorCode first and nTutorialTID second. Both fields
		/// are int, so if the writer and reader disagreed on the order, the message would still
		/// parse but each field would hold the other's value.
		/// </summary>
		public bool AckTutorialEnd(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,  int nErrorCode ,  int nTutorialTID ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckTutorialEnd;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.Marshaler.Write(__msg, nTutorialTID);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckTutorialEnd, RmiID_AckTutorialEnd);
		}
		
        
        /// <summary>
        /// Array form of the tutorial reply, with the same two int fields in the same order.
        /// </summary>
        public bool AckTutorialEnd(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,  int nErrorCode ,  int nTutorialTID ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckTutorialEnd;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.Marshaler.Write(__msg, nTutorialTID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckTutorialEnd, RmiID_AckTutorialEnd);
		}
		
		
		/// <summary>
		/// Tells one host a buff item's count. sItemCount is a short, so it carries only -32768 to
		/// 32767. A caller holding an int count must cast it, and an unchecked cast of 40000 yields
		/// -25536.
		/// </summary>
		public bool NtcUpdateBuffItemCount(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,  int nItemTID ,  short sItemCount ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcUpdateBuffItemCount;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nItemTID);
			Nettention.Proud.Marshaler.Write(__msg, sItemCount);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_NtcUpdateBuffItemCount, RmiID_NtcUpdateBuffItemCount);
		}
		
        
        /// <summary>
        /// Array form of the buff count notice, with the same int-then-short layout.
        /// </summary>
        public bool NtcUpdateBuffItemCount(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,  int nItemTID ,  short sItemCount ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcUpdateBuffItemCount;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nItemTID);
			Nettention.Proud.Marshaler.Write(__msg, sItemCount);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcUpdateBuffItemCount, RmiID_NtcUpdateBuffItemCount);
		}
		
		
		/// <summary>
		/// Announces new quests as full TQuest records, unlike NtcDelQuest and NtcInitQuest, which
		/// carry only int values.
		/// </summary>
		public bool NtcNewQuest(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,  System.Collections.Generic.List<TQuest> vecQuest ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcNewQuest;
			__msg.Write(__rmiID);
			// The whole quest list is written as one field, so an empty list is still a valid
			// message. Whether a null list is accepted depends on WelreTec.Marshaler.
			WelreTec.Marshaler.Write(__msg,  vecQuest);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_NtcNewQuest, RmiID_NtcNewQuest);
		}
		
        
        /// <summary>
        /// Multi-host form. The list is written once into one message, which RmiSend addresses to
        /// each host in remotes.
        /// </summary>
        public bool NtcNewQuest(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,  System.Collections.Generic.List<TQuest> vecQuest ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcNewQuest;
			__msg.Write(__rmiID);
			WelreTec.Marshaler.Write(__msg,  vecQuest);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcNewQuest, RmiID_NtcNewQuest);
		}
		
		
		/// <summary>
		/// The removal notice carries a List&lt;int&gt; rather than TQuest records. Its payload has
		/// the same shape as NtcInitQuest's, so on the wire the two messages differ only by their
		/// IDs, 2157 and 2158.
		/// </summary>
		public bool NtcDelQuest(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,  System.Collections.Generic.List<int> vecQuest ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcDelQuest;
			__msg.Write(__rmiID);
			WelreTec.Marshaler.Write(__msg,  vecQuest);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_NtcDelQuest, RmiID_NtcDelQuest);
		}
		
        
        /// <summary>
        /// Array form of the removal notice, with the same single int list.
        /// </summary>
        public bool NtcDelQuest(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,  System.Collections.Generic.List<int> vecQuest ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcDelQuest;
			__msg.Write(__rmiID);
			WelreTec.Marshaler.Write(__msg,  vecQuest);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcDelQuest, RmiID_NtcDelQuest);
		}
		
		
		/// <summary>
		/// Same List&lt;int&gt; payload as NtcDelQuest. Only ID 2158 tells the receiver which
		/// handler gets the values.
		/// </summary>
		public bool NtcInitQuest(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,  System.Collections.Generic.List<int> vecQuest ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcInitQuest;
			__msg.Write(__rmiID);
			WelreTec.Marshaler.Write(__msg,  vecQuest);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_NtcInitQuest, RmiID_NtcInitQuest);
		}
		
        
        /// <summary>
        /// Array form of NtcInitQuest, writing the int list once for all hosts in remotes.
        /// </summary>
        public bool NtcInitQuest(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,  System.Collections.Generic.List<int> vecQuest ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcInitQuest;
			__msg.Write(__rmiID);
			WelreTec.Marshaler.Write(__msg,  vecQuest);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcInitQuest, RmiID_NtcInitQuest);
		}
		
		
		/// <summary>
		/// Sends quests as full TQuest records, the same payload shape as NtcNewQuest. The receiver
		/// tells the two apart only by ID, 2159 versus 2156.
		/// </summary>
		public bool NtcUpdateQuest(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,  System.Collections.Generic.List<TQuest> vecQuest ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcUpdateQuest;
			__msg.Write(__rmiID);
			WelreTec.Marshaler.Write(__msg,  vecQuest);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_NtcUpdateQuest, RmiID_NtcUpdateQuest);
		}
		
        
        /// <summary>
        /// Array form of NtcUpdateQuest, with the same single TQuest list.
        /// </summary>
        public bool NtcUpdateQuest(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,  System.Collections.Generic.List<TQuest> vecQuest ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcUpdateQuest;
			__msg.Write(__rmiID);
			WelreTec.Marshaler.Write(__msg,  vecQuest);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcUpdateQuest, RmiID_NtcUpdateQuest);
		}
		
		
		/// <summary>
		/// Reply to a quest list request with four fields in this order: nErrorCode, cQuestUIType,
		/// vecComplete and vecRunning. cQuestUIType is an sbyte, so it holds only -128 to 127. The
		/// completed list holds int values and the running list holds TQuest records, so swapping
		/// the two would make the receiver misread everything from the first list onward.
		/// </summary>
		public bool AckQuestList(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,  int nErrorCode ,  sbyte cQuestUIType ,  System.Collections.Generic.List<int> vecComplete ,  System.Collections.Generic.List<TQuest> vecRunning ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckQuestList;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.Marshaler.Write(__msg, cQuestUIType);
			// vecComplete has to be written before vecRunning. The receiver reads the int list
			// first, and the second list starts where WelreTec.Marshaler finished writing the
			// first.
			WelreTec.Marshaler.Write(__msg,  vecComplete);
			WelreTec.Marshaler.Write(__msg,  vecRunning);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckQuestList, RmiID_AckQuestList);
		}
		
        
        /// <summary>
        /// Array form of AckQuestList, writing the same four fields in the same order.
        /// </summary>
        public bool AckQuestList(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,  int nErrorCode ,  sbyte cQuestUIType ,  System.Collections.Generic.List<int> vecComplete ,  System.Collections.Generic.List<TQuest> vecRunning ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckQuestList;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.Marshaler.Write(__msg, cQuestUIType);
			WelreTec.Marshaler.Write(__msg,  vecComplete);
			WelreTec.Marshaler.Write(__msg,  vecRunning);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckQuestList, RmiID_AckQuestList);
		}

        /// <summary>
        /// The coupon gacha reply carries only nErrorCode after ID 2161, so the receiver gets one
        /// int and nothing else.
        /// </summary>
        public bool AckGachaCoupon(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nErrorCode) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckGachaCoupon;
			__msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckGachaCoupon, RmiID_AckGachaCoupon);
		}

        /// <summary>
        /// Array form, with the same single nErrorCode field.
        /// </summary>
        public bool AckGachaCoupon(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int nErrorCode) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckGachaCoupon;
			__msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckGachaCoupon, RmiID_AckGachaCoupon);
		}

		
		/// <summary>
		/// Reply for a stage clear reward, with nErrorCode then nIndex. As in the tutorial reply,
		/// both fields are int, so their order is the only thing that keeps them apart on the wire.
		/// </summary>
		public bool AckStageClearRewardItem(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,  int nErrorCode , int nIndex) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckStageClearRewardItem;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, nIndex);
            Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckStageClearRewardItem, RmiID_AckStageClearRewardItem);
		}
		
        
        /// <summary>
        /// Array form of the stage clear reply, with the same two ints in the same order.
        /// </summary>
        public bool AckStageClearRewardItem(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext,  int nErrorCode , int nIndex) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckStageClearRewardItem;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, nIndex);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckStageClearRewardItem, RmiID_AckStageClearRewardItem);
		}

        /// <summary>
        /// Sends the event buff list as TEventBuff records through WelreTec.Marshaler under ID
        /// 2163.
        /// </summary>
        public bool NtcEventBuff(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<TEventBuff> vecEventBuff) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcEventBuff;
			__msg.Write(__rmiID);
            WelreTec.Marshaler.Write(__msg, vecEventBuff);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_NtcEventBuff, RmiID_NtcEventBuff);
		}
		
        
        /// <summary>
        /// Array form. The buff list is written once and the one message goes to every host in
        /// remotes.
        /// </summary>
        public bool NtcEventBuff(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<TEventBuff> vecEventBuff) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcEventBuff;
			__msg.Write(__rmiID);
            WelreTec.Marshaler.Write(__msg, vecEventBuff);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcEventBuff, RmiID_NtcEventBuff);
		}

        /// <summary>
        /// nEventID is a List&lt;int&gt;, so several event buffs can be ended in one message. An
        /// empty list is still written and sent as a message.
        /// </summary>
        public bool NtcEndEventBuff(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<int> nEventID) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcEndEventBuff;
			__msg.Write(__rmiID);
            WelreTec.Marshaler.Write(__msg, nEventID);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_NtcEndEventBuff, RmiID_NtcEndEventBuff);
		}
		
        
        /// <summary>
        /// Array form of NtcEndEventBuff, with the same int list payload.
        /// </summary>
        public bool NtcEndEventBuff(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<int> nEventID) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcEndEventBuff;
			__msg.Write(__rmiID);
            WelreTec.Marshaler.Write(__msg, nEventID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcEndEventBuff, RmiID_NtcEndEventBuff);
		}

        /// <summary>
        /// Pickup notice. nSubjectID goes through the ProudNet marshaler, then Item goes through
        /// WelreTec.Marshaler. One message therefore mixes both serializers, and the receiver must
        /// use the same serializer for each field.
        /// </summary>
        public bool NtcPickupItem(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nSubjectID, TItem Item) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcPickupItem;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nSubjectID);
            WelreTec.Marshaler.Write(__msg, Item);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_NtcPickupItem, RmiID_NtcPickupItem);
		}
		
        
        /// <summary>
        /// Array form, writing nSubjectID and then Item with the same two serializers.
        /// </summary>
        public bool NtcPickupItem(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int nSubjectID, TItem Item) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcPickupItem;
			__msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, nSubjectID);
            WelreTec.Marshaler.Write(__msg, Item);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcPickupItem, RmiID_NtcPickupItem);
		}

        /// <summary>
        /// Four button-state replies share the payload nErrorCode then bButtonState: this one,
        /// AckEventWebViewButtonState, AckIOSPurchaseGemButtonState and AckIOSCouponButtonState.
        /// Only IDs 2166 to 2169 tell them apart. For nErrorCode 0 and bButtonState true, this one
        /// sends ID 2166, int 0, then bool true.
        /// </summary>
        public bool AckByPassPaymentButtonState(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nErrorCode, bool bButtonState) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckByPassPaymentButtonState;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, bButtonState);
            Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckByPassPaymentButtonState, RmiID_AckByPassPaymentButtonState);
		}
		
        
        /// <summary>
        /// Array form, with the same int-then-bool layout under ID 2166.
        /// </summary>
        public bool AckByPassPaymentButtonState(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int nErrorCode, bool bButtonState) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckByPassPaymentButtonState;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, bButtonState);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckByPassPaymentButtonState, RmiID_AckByPassPaymentButtonState);
		}

        /// <summary>
        /// Same int-then-bool layout as the other button replies, under ID 2167.
        /// </summary>
        public bool AckEventWebViewButtonState(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nErrorCode, bool bButtonState) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckEventWebViewButtonState;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, bButtonState);
            Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckEventWebViewButtonState, RmiID_AckEventWebViewButtonState);
		}
		
        
        /// <summary>
        /// Array form of the web view button reply, under ID 2167.
        /// </summary>
        public bool AckEventWebViewButtonState(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int nErrorCode, bool bButtonState) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckEventWebViewButtonState;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, bButtonState);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckEventWebViewButtonState, RmiID_AckEventWebViewButtonState);
		}

        /// <summary>
        /// Same int-then-bool layout, under ID 2168.
        /// </summary>
        public bool AckIOSPurchaseGemButtonState(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nErrorCode, bool bButtonState ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckIOSPurchaseGemButtonState;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, bButtonState);
            Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckIOSPurchaseGemButtonState, RmiID_AckIOSPurchaseGemButtonState);
		}
		
        
        /// <summary>
        /// Array form of the purchase button reply, under ID 2168.
        /// </summary>
        public bool AckIOSPurchaseGemButtonState(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int nErrorCode, bool bButtonState ) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckIOSPurchaseGemButtonState;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, bButtonState);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckIOSPurchaseGemButtonState, RmiID_AckIOSPurchaseGemButtonState);
		}

        /// <summary>
        /// Same int-then-bool layout, under ID 2169, the last of the four button-state IDs.
        /// </summary>
        public bool AckIOSCouponButtonState(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nErrorCode, bool bButtonState) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckIOSCouponButtonState;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, bButtonState);
            Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckIOSCouponButtonState, RmiID_AckIOSCouponButtonState);
		}
		
        
        /// <summary>
        /// Array form of the coupon button reply, under ID 2169.
        /// </summary>
        public bool AckIOSCouponButtonState(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int nErrorCode, bool bButtonState) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckIOSCouponButtonState;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, bButtonState);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckIOSCouponButtonState, RmiID_AckIOSCouponButtonState);
		}

        /// <summary>
        /// Single-host form. The push string list is sent under ID 2170.
        /// </summary>
        public bool NtcKAKAOPushString(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<TKAKAOPushString> vecKAKAOPushString) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcKAKAOPushString;
			__msg.Write(__rmiID);
            // The push texts travel as a list of TKAKAOPushString records serialized by
            // WelreTec.Marshaler.
            WelreTec.Marshaler.Write(__msg, vecKAKAOPushString);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_NtcKAKAOPushString, RmiID_NtcKAKAOPushString);
		}
		
        
        /// <summary>
        /// Array form. The list is written once and addressed to every host in remotes.
        /// </summary>
        public bool NtcKAKAOPushString(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, System.Collections.Generic.List<TKAKAOPushString> vecKAKAOPushString) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcKAKAOPushString;
			__msg.Write(__rmiID);
            WelreTec.Marshaler.Write(__msg, vecKAKAOPushString);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcKAKAOPushString, RmiID_NtcKAKAOPushString);
		}

        /// <summary>
        /// Coupon use reply with three int fields: nErrorCode, nItemTID and nItemCount. Because all
        /// three have the same type, only matching order keeps them straight. Sending 0, 500, 3 is
        /// read back as error 0, item 500, count 3 only if the receiver reads in this same order.
        /// </summary>
        public bool AckUseCoupon(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nErrorCode, int nItemTID, int nItemCount) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckUseCoupon;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, nItemTID);
            Nettention.Proud.Marshaler.Write(__msg, nItemCount);
            Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckUseCoupon, RmiID_AckUseCoupon);
		}
		
        
        /// <summary>
        /// Array form of AckUseCoupon, with the same three ints in the same order.
        /// </summary>
        public bool AckUseCoupon(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int nErrorCode, int nItemTID, int nItemCount) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckUseCoupon;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.Marshaler.Write(__msg, nItemTID);
            Nettention.Proud.Marshaler.Write(__msg, nItemCount);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckUseCoupon, RmiID_AckUseCoupon);
		}

        /// <summary>
        /// Carries only nErrorCode under ID 2172. AckGachaCoupon and AckCheckReview have the same
        /// one-int shape, so the ID alone tells the three apart.
        /// </summary>
        public bool NtcHeartLimitExcess(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nErrorCode) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcHeartLimitExcess;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_NtcHeartLimitExcess, RmiID_NtcHeartLimitExcess);
		}
		
        
        /// <summary>
        /// Array form, with the single nErrorCode field.
        /// </summary>
        public bool NtcHeartLimitExcess(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int nErrorCode) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcHeartLimitExcess;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcHeartLimitExcess, RmiID_NtcHeartLimitExcess);
		}

        /// <summary>
        /// Review check reply, consisting of ID 2173 and one int, nErrorCode.
        /// </summary>
        public bool AckCheckReview(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nErrorCode) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckCheckReview;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
            Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckCheckReview, RmiID_AckCheckReview);
		}
		
        
        /// <summary>
        /// Array form of AckCheckReview, with the same single int.
        /// </summary>
        public bool AckCheckReview(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int nErrorCode) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckCheckReview;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckCheckReview, RmiID_AckCheckReview);
		}

        /// <summary>
        /// Sends only the item's nItemTID under ID 2174, with no count or any other field.
        /// </summary>
        public bool NtcUseBuffItemHPMP(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nItemTID) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcUseBuffItemHPMP;
			__msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, nItemTID);
			Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_NtcUseBuffItemHPMP, RmiID_NtcUseBuffItemHPMP);
		}
		
        
        /// <summary>
        /// Array form, with the single nItemTID field.
        /// </summary>
        public bool NtcUseBuffItemHPMP(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int nItemTID) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_NtcUseBuffItemHPMP;
			__msg.Write(__rmiID);
            Nettention.Proud.Marshaler.Write(__msg, nItemTID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcUseBuffItemHPMP, RmiID_NtcUseBuffItemHPMP);
		}

        /// <summary>
        /// Review item reply with nItemTID as int, sItemCnt as short, and strReviewURL as a string.
        /// The string goes through the ProudNet marshaler, not WelreTec.Marshaler, and comes last.
        /// sItemCnt, being a short, is limited to -32768 to 32767.
        /// </summary>
        public bool AckReviewItem(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nItemTID, short sItemCnt, string strReviewURL) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckReviewItem;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nItemTID);
			Nettention.Proud.Marshaler.Write(__msg, sItemCnt);
            Nettention.Proud.Marshaler.Write(__msg, strReviewURL);
            Nettention.Proud.HostID[] __sendHostIDs = new Nettention.Proud.HostID[1] { remote };
			return RmiSend(__sendHostIDs, rmiContext, __msg, RmiName_AckReviewItem, RmiID_AckReviewItem);
		}
		
        
        /// <summary>
        /// Array form with the same three fields in the same order. The string is written once and
        /// the message is addressed to every host in remotes.
        /// </summary>
        public bool AckReviewItem(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, int nItemTID, short sItemCnt, string strReviewURL) 
        {
            Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID_AckReviewItem;
			__msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write(__msg, nItemTID);
			Nettention.Proud.Marshaler.Write(__msg, sItemCnt);
            Nettention.Proud.Marshaler.Write(__msg, strReviewURL);
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckReviewItem, RmiID_AckReviewItem);
		}
    }
}
