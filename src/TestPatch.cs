using UnityEngine;

/// <summary>
/// 게임 패치관련해서 패치 매니저를 초기화시키는 씬입니다.
/// </summary>

public class TestPatch : MonoBehaviour 
{
    

    // Use this for initialization
	private void Start () 
    {
        // Patching setup starts once, when this scene's object first runs Start.
        AssetBundlePatchManager.instance.InitAssetBundlePatchManager();
	}

}
