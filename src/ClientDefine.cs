using UnityEngine;

public class ClientDefine {
    public static string ASSETBUNDLES_PATH =
#if UNITY_ANDROID && !UNITY_EDITOR
 "jar:file://" + Application.dataPath + "!/assets/assetbundles/";
#elif UNITY_IPHONE && !UNITY_EDITOR
 "file://" + Application.dataPath + "/Raw/assetbundles/";
#elif UNITY_STANDALONE_WIN || UNITY_EDITOR
 "file://" + System.Environment.CurrentDirectory.Replace("\\", "/") + "/assetbundles/";
#else
string.Empty;
#endif
}
