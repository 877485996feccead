// LogInGame's panels for the phone's sign-in: the Kakao panel and its button (AndroidEventMgr hides and
// shows m_objKakao), the nickname panel and the referral panel, each with the fields GUILogin and the
// message box handlers use without a null check, and their buttons wired as in the code.
using UnityEngine;

static partial class Scenes
{
    static partial void LogInGamePhoneObjects(GameObject uiRoot, GUILogin login)
    {
        GameObject form = login.gameObject;
        login.m_objKakao = Child(form, "Kakao");
        LoginButton(login.m_objKakao, "KakaoButton", form, "ClickKaKaoLogin");

        login.m_InputNickName = LoginInput(login.m_objNickName, "InputNickName");
        LoginButton(login.m_objNickName, "NickNameBtn", form, "ClickNickNameBtn");

        login.m_objFriendNickName = Child(form, "FriendNickName");
        login.m_InputFriendNickName = LoginInput(login.m_objFriendNickName, "InputFriendNickName");
        login.m_FriendNickInputLabel = Child(login.m_objFriendNickName, "InputLabel").AddComponent<UILabel>();
        login.m_FriendNickMsgLine1 = Child(login.m_objFriendNickName, "MsgLine1").AddComponent<UILabel>();
        login.m_FriendNickMsgLine2 = Child(login.m_objFriendNickName, "MsgLine2").AddComponent<UILabel>();
        login.m_FriendNickMsgLine3 = Child(login.m_objFriendNickName, "MsgLine3").AddComponent<UILabel>();
        LoginButton(login.m_objFriendNickName, "FriendNickNameBtn", form, "ClickFriendNickNameBtn");
    }

    static UIInput LoginInput(GameObject panel, string name)
    {
        UIInput input = Child(panel, name).AddComponent<UIInput>();
        input.label = Child(input.gameObject, "Label").AddComponent<UILabel>();
        return input;
    }

    static void LoginButton(GameObject panel, string name, GameObject target, string handler)
    {
        UIButtonMessage button = Child(panel, name).AddComponent<UIButtonMessage>();
        button.target = target;
        button.functionName = handler;
    }
}
