// Stand-in for the phone side (not the engine's): the Java activity that AndroidJavaClass.CallStatic
// reaches, with the Kakao sign-in and the in-app billing behind it (services that are not rebuilt).
// It goes by the called Java method's name. Values come back as return values; answers go as the
// phone's UnitySendMessage does: GameObject.Find("AndroidManager").SendMessage(method, text), in the
// next frame (Engine.RunFrame delivers them).
// Settings: UserName (the start's --user) is the Kakao account: its nickname, and a user id made from
// it. UsersFile lists the users signed in on this machine, shared by all data folders (env PHONE_USERS,
// else phone-users.txt in the system temp folder); Friends (env PHONE_FRIENDS) names the Kakao friends
// who are not signed in, to be invited. This phone's own state (device id, the signed-in user and
// token) is phone.txt in Engine.DataFolder. Billing never pays: a purchase answers failed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Phone
    {
        /// <summary>The signed-in user's id and nickname that the sign-in stand-in answers with.</summary>
        public static string UserName = "player";

        /// <summary>The users signed in on this machine, one "id TAB nickname" a line.</summary>
        public static string UsersFile = Environment.GetEnvironmentVariable("PHONE_USERS")
            ?? Path.Combine(Path.GetTempPath(), "phone-users.txt");

        /// <summary>The Kakao friends (names, env PHONE_FRIENDS, comma-separated) who can be invited: those not signed in here.</summary>
        public static string[] Friends = (Environment.GetEnvironmentVariable("PHONE_FRIENDS") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        const string Receiver = "AndroidManager";
        static readonly Queue<string[]> s_answers = new Queue<string[]>();

        /// <summary>A static method of the activity: the value it returns, or null; answers queued.</summary>
        internal static object CallStatic(string method, object[] args)
        {
            Dictionary<string, string> state = State();
            switch (method)
            {
                case "GetOsTopVersion": return Environment.OSVersion.Version.Major.ToString();
                case "GetDeviceID":
                case "getUuid": return state["device"];
                case "GetAppId": return Application.bundleIdentifier;
                case "setRegistration": Answer("setReciveRegistration", state["device"]); break;
                case "setUnRegistration": Answer("setUnReciveRegistration", state["device"]); break;
                case "isValidSession":
                    if (state.ContainsKey("token") && state["user"] == UserName) Answer("AckCheckKaKaoLogined", state["token"]);
                    else Answer("AckKakaoError", "LOGINCHECK^false");
                    break;
                case "onClickKakao":
                    state["user"] = UserName;
                    state["token"] = Guid.NewGuid().ToString("N");
                    Save(state);
                    if (!Users().ContainsKey(UserId(UserName)))
                        File.AppendAllText(UsersFile, UserId(UserName) + "\t" + UserName + "\n");
                    Answer("AckKaKaoLoginComplete", "{\"access_token\":\"" + state["token"] + "\"}");
                    break;
                case "onClickMe": Answer("receiveMyData", UserJson(UserId(UserName), UserName)); break;
                case "onClickFriends":
                    List<string> others = new List<string>();
                    foreach (string name in Friends)
                        if (!Users().ContainsKey(UserId(name))) others.Add(UserJson(UserId(name), name));
                    Answer("receiveFriendsData", "[" + string.Join(",", others.ToArray()) + "]");
                    break;
                case "onClickAppFriends":
                    List<string> friends = new List<string>();
                    foreach (KeyValuePair<string, string> u in Users())
                        if (u.Key != UserId(UserName)) friends.Add(UserJson(u.Key, u.Value));
                    Answer("receiveAppFriendsData", "[" + string.Join(",", friends.ToArray()) + "]");
                    break;
                case "onClickLogout":
                    state.Remove("token");
                    Save(state);
                    Answer("setLogOut", "logout");
                    break;
                case "onClickUnregister":
                    state.Remove("token");
                    Save(state);
                    List<string> kept = new List<string>();
                    foreach (KeyValuePair<string, string> u in Users())
                        if (u.Key != UserId(UserName)) kept.Add(u.Key + "\t" + u.Value + "\n");
                    File.WriteAllText(UsersFile, string.Concat(kept.ToArray()));
                    Answer("receiveUnregisterData", "unregistered");
                    break;
                case "sendKakaoMessage": Answer("sentKakaoFriendMsg", "sent to " + args[0]); break;
                case "SendPaymentInfo": Answer("receiveSendPaymentInfo", "sent"); break;
                case "buyitem": Answer("billingFailed", args[0] + ": not paid"); break;
            }
            return null;
        }

        /// <summary>Sends the answers queued before this frame (Engine.RunFrame).</summary>
        internal static void Deliver()
        {
            for (int n = s_answers.Count; n > 0; n--)
            {
                string[] a = s_answers.Dequeue();
                GameObject receiver = GameObject.Find(a[0]);
                if (receiver == null) Debug.LogError("UnitySendMessage: no GameObject " + a[0]);
                else
                {
                    Debug.Log("[phone] " + a[1] + " " + a[2]);
                    receiver.SendMessage(a[1], a[2]);
                }
            }
        }

        internal static void Reset() { s_answers.Clear(); }

        static void Answer(string method, string text) { s_answers.Enqueue(new[] { Receiver, method, text }); }

        static string UserId(string name)
        {
            using (MD5 md5 = MD5.Create())
                return (BitConverter.ToInt64(md5.ComputeHash(Encoding.UTF8.GetBytes(name)), 0) & long.MaxValue).ToString();
        }

        static string UserJson(string id, string name)
        {
            string nick = name.Replace("\\", "\\\\").Replace("\"", "\\\"");
            return "{\"user_id\":" + id + ",\"nickname\":\"" + nick + "\",\"friend_nickname\":\"\",\"profile_image_url\":\"\",\"message_blocked\":false}";
        }

        static Dictionary<string, string> Users()
        {
            Dictionary<string, string> users = new Dictionary<string, string>();
            if (File.Exists(UsersFile))
                foreach (string line in File.ReadAllLines(UsersFile))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) users[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            return users;
        }

        static string StateFile { get { return Path.Combine(Engine.DataFolder, "phone.txt"); } }

        static Dictionary<string, string> State()
        {
            Dictionary<string, string> state = new Dictionary<string, string>();
            if (File.Exists(StateFile))
                foreach (string line in File.ReadAllLines(StateFile))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) state[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            if (!state.ContainsKey("device"))
            {
                state["device"] = Guid.NewGuid().ToString();
                Save(state);
            }
            return state;
        }

        static void Save(Dictionary<string, string> state)
        {
            Directory.CreateDirectory(Engine.DataFolder);
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in state) text.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
            File.WriteAllText(StateFile, text.ToString());
        }
    }
}
