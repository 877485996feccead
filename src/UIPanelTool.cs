/*
 * Finds NGUI panels under the UI root camera and holds the render camera for a panel. Await calls
 * back at once when the named child already exists. Otherwise a single hidden holder object, which
 * survives scene loads, runs a coroutine that checks once per frame and calls back when the child
 * appears.
 */
using UnityEngine;
using System.Collections;
using System;

public class UIPanelTool : MonoBehaviour, IUseCamera {
    #region Static
    static UiPanelHolder Holder = null;

    /// <summary>
    /// The callback may run inside this call or on a later frame, so callers cannot assume either
    /// timing.
    /// </summary>
    public static void Await (string name, Action callback) {
        if (Holder == null) {
            GameObject go = new GameObject("Holder");
            DontDestroyOnLoad(go);
            go.hideFlags = HideFlags.HideAndDontSave;
            Holder = go.AddComponent<UiPanelHolder>();
        }
        GameObject obj = GameObject.Find("/UI Root/Camera/" + name);
        if (obj) {
            callback();
            return;
        }
        Holder.StartCoroutine(Holder.Await(name, callback));
    }

    public enum PanelGroup {
        LEFT,
        RIGHT
    }

    static UILabel.FontStyle _ResultStatBoxStyle = UILabel.FontStyle.NGUI;
    public static UILabel.FontStyle ResultStatBoxStyle {
        get { return _ResultStatBoxStyle; }
        set { _ResultStatBoxStyle = value; }
    }

    static bool _GameClearShowRankList = true;
    public static bool GameClearShowRankList {
        get { return _GameClearShowRankList; }
        set { _GameClearShowRankList = value; }
    }
	#endregion

    #region Inspector Variables
    [SerializeField]
    public Texture _WholeMap = null;

    [HideInInspector]
    public Texture WholeMap {
        get { return this._WholeMap; }
        set { _WholeMap = value; }
    }
	#endregion
	
	Camera _RenderCamera = null;
	
	public Camera RenderCamera
	{
		get { return _RenderCamera; }
		set { this._RenderCamera = value; }
	}
	
	void Start ()
	{
		SetCamera();
	}
	
	/// <summary>
	/// Start calls this method, and it searches only when no camera is set yet, so a camera
	/// assigned earlier through the property or SetCamera(c) is kept.
	/// </summary>
	public void SetCamera()
	{
		if(_RenderCamera == null)
		{
			GameObject UICamera = GameObject.Find("UI Root/Camera");
			if(UICamera != null)
				this._RenderCamera = UICamera.camera;
			else
				Debug.LogError("Can't find UI camera");
		}
	}
	
	/// <summary>
	/// A null argument leaves the current camera unchanged.
	/// </summary>
	public void SetCamera(Camera c)
	{
		if(c != null)
			this._RenderCamera = c;
	}
}

// Helper object to find ngui panels.
public class UiPanelHolder : MonoBehaviour {
    /// <summary>
    /// Yields before the first lookup, so the callback comes at least one frame later, and polling
    /// continues until the object appears.
    /// </summary>
    public IEnumerator Await(string name, System.Action callback) {
        GameObject obj = null;
        do {
            yield return null;
            obj = GameObject.Find("/UI Root/Camera/" + name);
        } while (!obj);
        callback();
    }
}
