/*
 * Backs a window whose buttons open a text prompt, request account deletion or log out. Every
 * button handler ignores input until InitValvotoOption is called, and closing only raises
 * bDestroyWindow for an owner to poll. Text from the prompt comes back to GetInputText, which
 * forwards lines starting with ..gm to MessageGenerator and, in debug builds only, runs four local
 * commands.
 */
using UnityEngine;

public class ValvotoOption : MonoBehaviour
{
	private bool bActiveWindow = false;
	public bool bDestroyWindow = false;

	void Start()
	{

	}

	public void InitValvotoOption()
	{
		bActiveWindow = true;
	}

	void OnValvotoOptionClose()
	{
		bDestroyWindow = true;
	}

	void OnASCenterConnect()
	{
		if (bActiveWindow == false)
			return;

		// The entered text is delivered by name to GetInputText on this object, so renaming that
		// method breaks the link.
		VirtualInputMgr.instance.OnChatInput(this.gameObject, "GetInputText");
		Util.DebugLog("OnASCenterConnect");
	}

	void OnSecession()
	{
		if (bActiveWindow == false)
			return;

		// When this login flag is false, the delete request goes to the server. Otherwise the
		// device-side unregister call is made.
		if( ClientGameDefine.instance.m_bKaTokLogin == false )
		{
			NetworkMng.instance.GameCon.c2sProxy.ReqKAKAO_Delete(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
		}
		else
		{
			AndroidManager.instance.requestDeviceKakakoUnregister();
		}


		Util.DebugLog("OnSecession");
	}

	void OnLogoutGame()
	{
		if (bActiveWindow == false)
			return;

		AndroidManager.instance.requestDeviceKakakoLogOut();

		Util.DebugLog("OnLogoutGame");
	}

	void Update()
	{

	}

	public void GetInputText(string text)
	{
		// Matches only when the prefix sits at the very start. The text still falls through to the
		// checks below.
		if( text.IndexOf("..gm") == 0)
		{
			MessageGenerator.instance.ReqCheat(text);
		}

		// Commands are compared after upper-casing, so "kill" and "Kill" both match KILL.
		string outText = text.ToUpper();

		if (Debug.isDebugBuild == false)
			return;

		if (outText.CompareTo("KILL") == 0)
		{
			Util.DebugLog("All Die~~~ ");
			MapManager.instance.KillAllNPC((sbyte)DEF_TEAM_ID.TEAM_ID_TWO);

			bDestroyWindow = true;
		}
		else if (outText.CompareTo("KING") == 0)
		{
			ObjectMgr.instance.bInvincibilityMode = !ObjectMgr.instance.bInvincibilityMode;
		}
		else if (outText.CompareTo("FPS") == 0)
		{
			GameOptionMgr.instance.bFPSViewerTogle = !GameOptionMgr.instance.bFPSViewerTogle;
		}
		else if (outText.CompareTo("LOG") == 0)
		{

			bool bOutputDebugLog = false;
			bOutputDebugLog = Util.GetOutputDebugLog();
			Util.SetOutputDebugLog(!bOutputDebugLog);
		}
	}
}
