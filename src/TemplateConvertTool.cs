/*
 * Drives a template export from a scene. StartConvert checks that the SQLite handler exists,
 * creates the source directory and a dated save directory, points the handler's export directory
 * at SorceDataPath and starts TemplateControlManager's load-and-save. Update polls that manager
 * every frame. It scales the progress sprite to the reported percentage and shows both paths and
 * the tool log in labels.
 */
using UnityEngine;



public class TemplateConvertTool : MonoBehaviour {

	public UILabel SourcePathObj;
	public UILabel TargetPathObj;
	public UILabel InfomationObj;

	public UISprite Progress_Base;
	public UISprite Progress_Line;
	
	/// <summary>
	/// Holds the bar's full-width x scale, captured in Start; Update multiplies it by the completed
	/// fraction.
	/// </summary>
	private float fStartXScale = 0.0f;
	
	public string SorceDataPath = "Export"; // 추출하는 파일 디렉토리

	private string MakePath = string.Empty;
	private string SavePath = string.Empty;


	// Use this for initialization
	void Start ()
	{
		if(Progress_Line != null)
		{
			fStartXScale = Progress_Line.gameObject.transform.localScale.x;
		}
	}

	private void StartConvert(GameObject go)
	{
		Debug.Log("Start TemplateConvert");

		if(TemplateDataManager.instance == null)
		{
			Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");

			return;
		}

		if(TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");

			return;
		}


		MakePath = Application.persistentDataPath + "/" + SorceDataPath;

		Util.MakeDiectory(MakePath);


		SavePath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		
		Util.MakeDiectory(SavePath);


		// Receives the relative folder name, not the full MakePath built above.
		TemplateDataManager.instance.SQLITEHANDLER.SetExportDir(SorceDataPath);

		TemplateControlManager.instance.LoadAllTemplateAndSaveFromTool();

	}

	// Update is called once per frame
	void Update () 
	{
		// The manager reports 0 to 100. For example, 25 gives 0.25, so a bar with a start scale of
		// 400 is drawn 100 wide.
		float fValue = TemplateControlManager.instance.GetToolLoadPercent() / 100.0f;

		if(Progress_Line != null)
		{
			Vector3 vecScale = Progress_Line.gameObject.transform.localScale;

			vecScale.x = fStartXScale * fValue;

			Progress_Line.gameObject.transform.localScale = vecScale;
		}

		
		if(SourcePathObj != null)
		{
			// Rebuilt every frame, so the label follows changes to SorceDataPath and to the
			// current date.
			MakePath = Application.persistentDataPath + "/" + SorceDataPath;
			

			SourcePathObj.text = MakePath;
		}



		if(TargetPathObj != null)
		{
			SavePath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();


			TargetPathObj.text = SavePath;
		}
		
		
		
		if(InfomationObj != null)
		{
			InfomationObj.text = TemplateControlManager.instance.GetToolLog();
		}
	}
}
