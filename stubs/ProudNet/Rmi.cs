// Replacement for ProudNet (namespace Nettention.Proud): the bases of the generated RMI classes.
// A proxy (RmiProxy) turns a call into a Message and hands it to the NetClient or NetServer it is
// attached to; a stub (RmiStub) is given each received message by its NetClient or NetServer and, in
// the generated ProcessReceivedMessage, reads the RmiID and the arguments and calls the handler.

using System;
using System.Collections.Generic;

namespace Nettention.Proud
{
	/// <summary>
	/// How a message is sent, and for a received one, where it came from. Over the TCP transport every
	/// send is reliable and none is encrypted, so the two ways of sending go out alike.
	/// </summary>
	public class RmiContext
	{
		public static readonly RmiContext ReliableSend = new RmiContext();
		public static readonly RmiContext SecureReliableSend = new RmiContext();

		public HostID sentFrom = HostID.HostID_None;
		public bool relayed;
		public object hostTag;
	}

	/// <summary>A received message with its sender, as given to RmiStub.ProcessReceivedMessage.</summary>
	public class ReceivedMessage
	{
		public HostID RemoteHostID { get; set; }
		public bool IsRelayed { get; set; }
		public Message ReadOnlyMessage { get; set; }
	}

	public class BeforeRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
		public object hostTag;
	}

	public class AfterRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
		public object hostTag;
		public uint elapsedTime;
	}

	/// <summary>What a stub reports to: the NetClient or NetServer it is attached to.</summary>
	public interface IRmiHost
	{
		/// <summary>Warns when a message was not read to its end by the stub that took it.</summary>
		void PostCheckReadMessage(Message msg, string rmiName);
		/// <summary>Warns that the handler of an RMI returned false.</summary>
		void ShowNotImplementedRmiWarning(string rmiName);
		void ShowUnknownHostIDWarning(HostID remote);
	}

	public abstract class RmiProxy
	{
		internal IMessageSender owner;

		public abstract RmiID[] GetRmiIDList { get; }
		public abstract int GetRmiIDListCount { get; }

		/// <summary>
		/// Sends the message to each remote through the attached NetClient or NetServer. False when
		/// the proxy is not attached, the remote is not connected, or the send fails.
		/// </summary>
		protected bool RmiSend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
		{
			NotifySendByProxy(remotes, rmiContext, msg, rmiName, rmiID);
			if (owner == null || remotes == null)
				return false;
			bool ok = true;
			foreach (HostID remote in remotes)
				ok &= owner.Send(remote, msg);
			return ok;
		}

		/// <summary>Called with every message the proxy sends, before it goes out; does nothing here.</summary>
		public virtual void NotifySendByProxy(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
		{
		}
	}

	public abstract class RmiStub
	{
		/// <summary>Where warnings go; a stub that is not attached keeps them to itself.</summary>
		public IRmiHost core = new DetachedHost();
		public bool enableNotifyCallFromStub;
		public bool enableStubProfiling;

		public abstract RmiID[] GetRmiIDList { get; }
		public abstract int GetRmiIDListCount { get; }

		/// <summary>
		/// Reads the RmiID and the arguments and calls the handler. Returns false, with the read
		/// offset where it was, for an RmiID this stub does not know.
		/// </summary>
		public abstract bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag);

		public void ShowUnknownHostIDWarning(HostID remote)
		{
			core.ShowUnknownHostIDWarning(remote);
		}

		/// <summary>
		/// Hands a received message to the first of the stubs that takes it; false when none does. A
		/// stub's exception goes to the handler (the message counts as taken), or on up without one.
		/// </summary>
		internal static bool Deliver(IEnumerable<RmiStub> stubs, ReceivedMessage received, ExceptionDelegate onException)
		{
			foreach (RmiStub stub in stubs)
			{
				try
				{
					if (stub.ProcessReceivedMessage(received, null))
						return true;
				}
				catch (Exception ex)
				{
					if (onException == null)
						throw;
					onException(received.RemoteHostID, ex);
					return true;
				}
			}
			return false;
		}

		/// <summary>Called with each call's arguments as text when enableNotifyCallFromStub is set.</summary>
		public virtual void NotifyCallFromStub(RmiID rmiID, string rmiName, string args)
		{
		}

		/// <summary>Called before each handler when enableStubProfiling is set.</summary>
		public virtual void BeforeRmiInvocation(BeforeRmiSummary summary)
		{
		}

		/// <summary>Called after each handler, with its time, when enableStubProfiling is set.</summary>
		public virtual void AfterRmiInvocation(AfterRmiSummary summary)
		{
		}

		class DetachedHost : IRmiHost
		{
			public void PostCheckReadMessage(Message msg, string rmiName) { }
			public void ShowNotImplementedRmiWarning(string rmiName) { }
			public void ShowUnknownHostIDWarning(HostID remote) { }
		}
	}
}
