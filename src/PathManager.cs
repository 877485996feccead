using UnityEngine;

public enum PathVersion
{
	VERSION_OLD,
	VERSION_20121129,
}


public class PathManager 
{
	static PathManager instance = null;
  
	#if UNITY_EDITOR
		public const PathVersion E_PATH_VERSION = PathVersion.VERSION_20121129;
	#elif UNITY_IPHONE
		public const PathVersion E_PATH_VERSION = PathVersion.VERSION_20121129;
	#elif UNITY_ANDROID
		public const PathVersion E_PATH_VERSION = PathVersion.VERSION_20121129;
	#elif UNITY_BLACKBERRY
		public const PathVersion E_PATH_VERSION = PathVersion.VERSION_20121129;
	#elif UNITY_WP8
		public const PathVersion E_PATH_VERSION = PathVersion.VERSION_20121129;
	#else
		public const PathVersion E_PATH_VERSION = PathVersion.VERSION_20121129;
	#endif
	
	#if UNITY_EDITOR
  
	public const string PATH_SAVE_OBJECT_DATA          	= "_Util/Resources/";
	
	public const string PATH_LOG_DATA			       	= "_Util/Resources/";
	#else

	public const string PATH_SAVE_OBJECT_DATA          	= @"/data/";
	
	public const string PATH_LOG_DATA			       	= @"/Documents/Simulation/log/";
	#endif

	#region resources path
  

	public const string PATH_D3_TABLE				= "Table/";
	public const string PATH_D2_TABLE				= "D2_Table/_json/";
  
	public const string PATH_PHYSICS_MATERIALS			= "Physics/Materials/";
	public const string PATH_STAGE              		= "Stages/Dungeon/";
	public const string PATH_STAGE_VIEW             	= "Stages/View/";
	public const string PATH_STAGE_MARK             	= "Stages/Mark/";
  
	public const string PATH_PARTICLE_EFFECT            = "ParticleEffect/";
  public const string PATH_SKILL_INDICATOR            = "ParticleEffect/Skill_Indicator";
  
	public const string PATH_CHARACTER_MODEL 	        = "Character/Model/Prefab";
 
	public const string PATH_DUNGEON_FNG            	= "Stages/Dungeon/";
	public const string PATH_EXTERN_STAGE           	= "Stages/Extern/";
	public const string PATH_EXTERN_STAGE_OBJECT    	= "Stages/Extern/StageObject/";
    public const string PATH_EXTERN_STAGE_OBJECT_PUMKIN = "Stages/Extern/StageObject/Pumpkin/";
	public const string PATH_EXTERN_STAGE_MATERIEL  	= "Stages/Extern/Materials/";
  
	public const string PATH_GAMEPLAY_PROJECTILE      	= "GamePlay/Projectile/";
	public const string PATH_GAMEPLAY_MONSTER_MATERIER 	= "GamePlay/Monster/Materials/";
    public const string PATH_GAMEPLAY_GOTYAITEM_MATERIER = "GamePlay/GotyaItem/Materials/";
    public const string PATH_GAMEPLAY_GOTYAITEM_EFFECT  = "GamePlay/GotyaItem/Effects/";
  
	public const string PATH_ANIMATION_CLIP            = "Animations/";
 
	public const string PATH_DLG_UI				    	= "Dialog/";

	public const string PATH_UI_VIEW			    	= "UI/_View/";
	public const string PATH_UI_DIALOG			    	= "UI/_Dialog/";
	public const string PATH_RESULT_UI_LVLUP		   	= "UI/Prefab/ResultUI_LvlUp/";
	public const string PATH_RESULT_UI_MISSION			= "UI/Prefab/ResultUI_Mission/";
	
	public const string PATH_RESULT_UI_RANK             = "UI/Prefab/ResultUI_Rank/";
	public const string PATH_RESULT_UI_EXP            = "UI/Prefab/ResultUI_Exp/";
	
	public const string PATH_CHARACTER_UI_INFO		    	= "UI/Orthogonal/_Game/CharacterInfo/"; 
	public const string PATH_SKILL_UI_INSERT		    	= "UI/Orthogonal/_Game/SkillInsert/";
	public const string PATH_SKILL_UI_TREE 			    	= "UI/Orthogonal/_Game/SkillTree/";
	  
	public const string PATH_WAIT_ROOM_UI 			    	= "UI/Orthogonal/_Game/WaitRoom/";
	
  	public const string PATH_CHARACTER_EDIT_UI            = "UI/Orthogonal/_Game/Character/";
	  
	public const string PATH_INGAME_UI                  = "UI/Orthogonal/_Game/InGame/";
	
	public const string PATH_SOCKET_UI                  = "UI/Orthogonal/_Game/Socket/";
	
	public const string PATH_SHOP_UI												= "UI/Orthogonal/_Game/Shop/";
 
	public const string PATH_SOUND_GAMEPLAY			    	= "Sounds/3D/GamePlay/";
	public const string PATH_SOUND_LOBBY				    	= "Sounds/3D/Lobby/";

	public const string PATH_COMMON_PANEL_HELPER_UI     = "Message_bk/Message_Panel";

    public const string PATH_SKILL_EXCEL_DATA = "skillExcelData";
    public const string PATH_STATUS_EXCEL_DATA = "statusExcelData";

	public const string PATH_BIORHYTHM_EFFECT_MEDAL = "UI/Prefab/_Effect/_MAT/FX_medal/";
  public const string PATH_MAP_GUIDE = "UI/Prefab/MapGuide";
  public const string PATH_MAP_GUIDE_MOVE_LEFT_CAMERA = "UI/Prefab/MapGuide/Prefab/Left";
  public const string PATH_MAP_GUIDE_MOVE_RIGHT_CAMERA = "UI/Prefab/MapGuide/Prefab/Right";
  public const string PATH_MAP_GUIDE_MOVE_UP_CAMERA = "UI/Prefab/MapGuide/Prefab/Up";
  public const string PATH_MAP_GUIDE_MOVE_DOWN_CAMERA = "UI/Prefab/MapGuide/Prefab/Down";
  public const string PATH_STAGE_ENTER_MARK = "Stages/Dungeon/Prefab/StageEnterMark";
  public const string PATH_GAMEPLAY_QUESTNPC_MARK = "GamePlay/NPC/";
  public const string PATH_GAMEPLAY_QUESTNPC_TEXTURE = "Textures/Icon/";
  public const string PATH_GAMEPLAY_QUESTNPC_MARK_PICTURE = "UI/Prefab/MapGuide/Prefab/Npc";
  public const string PATH_KATOK_PROFILE = "UI/Prefab/KatalkProfile/";
  public const string PATH_FACEBOOK_PICTURE = "UI/FaceBookPicture/";


    public const string PATH_QUEST_UI = "UI/Prefab/Task";

	#endregion

    #region UI Path
    public const string PATH_STORE_UI = "UI/Prefab/Store/UIStore";
	#endregion

	#region model path

	public const string PATH_MODEL_MAN          = "Male_Female_Soldier/Prefab/";              // 남자와 여자 있는 프리팹 위치
	public const string PATH_MODEL_MAN_MAT		= "Male_Female_Soldier/Materials/Male_&_Femal_Bararian/";
	public const string PATH_MODEL_MAN_ALPHA	= "Male_Female_Soldier/Textures/Alpha/Male_&_Femal_Bararian/";
	public const string PATH_MODEL_MAN_BASE		= "Male_Female_Soldier/Textures/Base/Male_&_Femal_Bararian/";

	public const string PATH_HEAD_MODEL_MAN_MAT		= "Male_Female_Soldier/Materials/head_man/";
	public const string PATH_HEAD_MODEL_MAN_ALPHA	= "Male_Female_Soldier/Textures/Alpha/head_man/";
	public const string PATH_HEAD_MODEL_MAN_BASE	= "Male_Female_Soldier/Textures/Base/head_man/";

	#endregion

  public static PathFromGUIDDelegate OnPathFromGUID;

  public static string PathFromGUID(string path)
  {
    string result = path;

		if ( PathManager.E_PATH_VERSION != PathVersion.VERSION_OLD )
		{
			if( OnPathFromGUID != null )
			{
      			result = OnPathFromGUID(result);
			}
		}

    return result;
  }

  static public PathManager Instance 
  { 
    get
    {
      if( null == instance )
      {
        instance = new PathManager();
      }

      return instance;
    }
  }

  public void InitAgain()
  {
    instance = null;
  }
}
