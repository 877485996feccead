/*
 * Plays a packed-texture sprite animation with optional hold frames before and after each cycle,
 * counts cycles, and tints the sprite through a chain of color keys placed at frame numbers. Each
 * FixedUpdate runs a fixed sequence. StartPlay resets the cycle, DelayStartPlay unpauses after the
 * lead-in, and CalcStepper advances the shared elapsed time in stepper. CheckBetweenFramsLoop then
 * marks the active color segments, UpdateColor blends them, and EndPlay handles the trailing hold
 * and loop counting. Setting PauseEffect makes the per-tick delta zero, which freezes all of this
 * timing. Aggregate gathers source textures and frames for packing.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// One color key: EndColor is reached at EndFrame. SetColorLayer derives the hidden fields:
/// StartFrame is the previous key's EndFrame, BetweenFrames the span, stepper the 0-to-1 blend
/// progress, and IsLoop whether the segment is active this tick.
/// </summary>
[System.Serializable]
public class AnimFramesColorData
{
    public Color EndColor = new Color(1.0f,1.0f,1.0f,1.0f);
    public int EndFrame;
    
    [HideInInspector]
    public  int StartFrame;
    [HideInInspector]
    public  float BetweenFrames;
    [HideInInspector]
    public float stepper;
    [HideInInspector]
    public bool IsLoop = false;
}

public class PackedSpriteAdd : AutoSpriteBase
{

    [HideInInspector]
    public SPRITE_FRAME staticFrameInfo;
    [HideInInspector]
    public bool bIsManaged = false;
	[HideInInspector]
	public string staticTexPath = string.Empty;
    [HideInInspector]
    public string staticTexGUID = string.Empty;

    [HideInInspector]
    public CSpriteFrame _ser_stat_frame_info = new CSpriteFrame();
    [HideInInspector]
    public bool PauseEffect = false;
    
    /// <summary>
    /// Seconds elapsed in the current cycle, lead-in hold included, compared against frame index
    /// times timeBetweenAnimFrames.
    /// </summary>
    protected float stepper = 0;
    /// <summary>
    /// Seconds spent in the trailing hold only, reset once it completes.
    /// </summary>
    protected float localstepper = 0;
    protected int loopcount = 0;
    /// <summary>
    /// Animation frame count plus both hold lengths, set when a cycle begins; e.g. 8 frames with
    /// holds 2 and 3 gives 13.
    /// </summary>
    protected int totalFrame = 0;
    /// <summary>
    /// Copied from curAnim.loopCycles; -1 removes the cycle limit in the checks below.
    /// </summary>
    protected int looCycles = 0;
    protected Animation transAnim;

    /// <summary>
    /// True when the next StartPlay should begin a fresh cycle.
    /// </summary>
    protected bool bIsStartFrame = true;
	public int delayStartFrame = 0;
	public int delayLastFrame = 0;

    public short Skill_Type = -1;
    public AnimFramesColorData[] FramesColorLayer;

	public Vector3 Sprite_Pos = Vector3.zero;
    public TextureAnim[] textureAnimations;

    public PackedSpriteAdd()
        : base()
    {
    }

    public override TextureAnim[] States
    {
        get
        {
            // Created lazily so callers get an empty array instead of null.
            if (textureAnimations == null)
                textureAnimations = new TextureAnim[0];
            return textureAnimations;
        }
        set
        {
            textureAnimations = value;
        }
    }

    public override CSpriteFrame DefaultFrame
    {
        get { return _ser_stat_frame_info; }
    }

    public override TextureAnim DefaultState
    {
        get
        {
            // An out-of-range defaultAnim yields null rather than an index exception.
            if (textureAnimations != null && textureAnimations.Length > 0 && defaultAnim < textureAnimations.Length)
                return textureAnimations[defaultAnim];
            else
                return null;
        }
    }
    /// <summary>
    /// Every timer in this class reads its delta from here, so PauseEffect stops them all together.
    /// </summary>
    private float GetCurDeltaTime()
    {
        if (PauseEffect)
        return 0.0f;
        else
            return Time.deltaTime;
        
    }
    public override Vector2 GetDefaultPixelSize(PathFromGUIDDelegate guid2Path, AssetLoaderDelegate loader)
    {
        if (staticTexGUID == string.Empty)
            return Vector2.zero;

        Texture2D tex = loader(guid2Path(staticTexGUID), typeof(Texture2D)) as Texture2D;
        // Texture size divided by twice the scale factor; a 256-pixel-wide texture with
        // scaleFactor.x 0.25 gives 256 / 0.5 = 512.
        Vector2 ret = new Vector2(tex.width * (1f / (_ser_stat_frame_info.scaleFactor.x * 2f)), tex.height * (1f / (_ser_stat_frame_info.scaleFactor.y * 2f)));
        return ret;
    }

    public override bool SupportsArbitraryAnimations
    {
        get { return true; }
    }

    /// <summary>
    /// Chains keys so each starts where the previous ended; EndFrames 0, 10, 25 give StartFrames 0,
    /// 0, 10 and BetweenFrames 0, 10, 15. Key 0's color is applied at once.
    /// </summary>
    public void SetColorLayer()
    {
       
        if (FramesColorLayer == null)
        {

            return;
        }

        for (int i = 0; i < FramesColorLayer.Length;i++ )
        {

            FramesColorLayer[i].stepper = 0.0f;
            FramesColorLayer[i].IsLoop = false;
            
            if (i == 0)
            {
                FramesColorLayer[i].StartFrame = 0;
                FramesColorLayer[i].IsLoop = true;
                SetColor(FramesColorLayer[i].EndColor);         
            }
            else
            {
                FramesColorLayer[i].StartFrame = FramesColorLayer[i-1].EndFrame;
            }

            FramesColorLayer[i].BetweenFrames = FramesColorLayer[i].EndFrame - FramesColorLayer[i].StartFrame;
        }
    }
	public void StartPlay(){
	
		// A new cycle starts only at time zero or once past the last frame, and only while cycles
		// remain. With looCycles 2 entry is allowed while loopcount is 0, 1 or 2.
		if(stepper > (timeBetweenAnimFrames * (totalFrame - 1)) || stepper == 0)
			{
				if(loopcount < looCycles + 1 || looCycles == -1)
				{
					
					if(bIsStartFrame == true)
					{
						// Reset before CalcStepper adds this tick's delta, so the cycle is timed
						// from zero.
						stepper = 0;
						bIsStartFrame = false;
						if (curAnim != null)
						{
							totalFrame = curAnim.GetFrameCount()+delayStartFrame+delayLastFrame;
							looCycles = curAnim.loopCycles;
						}

                        for(int i = 0 ;FramesColorLayer != null && i < FramesColorLayer.Length;i++)
                          FramesColorLayer[i].stepper = 0.0f;
					}
				}
			}
	}

    public void CalcStepper()
    {
         stepper +=  GetCurDeltaTime();
    }

    /// <summary>
    /// A segment is active while StartFrame*t &lt;= stepper &lt;= EndFrame*t and EndFrame is
    /// nonzero. With t 0.1, StartFrame 10 and EndFrame 25, it is active for stepper from 1.0 to 2.5
    /// seconds.
    /// </summary>
    public void CheckBetweenFramsLoop()
    {
        if (!PauseEffect)
        {
            for (int i = 0; FramesColorLayer != null && i < FramesColorLayer.Length; i++)
            {
                FramesColorLayer[i].IsLoop = false;
                if ((FramesColorLayer[i].StartFrame * timeBetweenAnimFrames) <= stepper)
                {

                    if ((FramesColorLayer[i].EndFrame * timeBetweenAnimFrames) < stepper)
                    {
                        FramesColorLayer[i].IsLoop = false;
                    }
                    else if (FramesColorLayer[i].EndFrame != 0)
                    {                      
                        FramesColorLayer[i].IsLoop = true;

                    }

                }

            }
        }

    }

    public void UpdateColor()
    {
        for(int i = 0 ;FramesColorLayer != null && i < FramesColorLayer.Length ;i++)
        {
        
            if(FramesColorLayer[i].IsLoop)
            {
                if (i == 0)
                {
                    color = FramesColorLayer[i].EndColor;
                    SetColor(color);
                }
                else
                {
                    // Adds the tick's share of the segment duration, so progress sums to about 1
                    // across it. With BetweenFrames 15 and t 0.1, a 0.02 s tick adds about 0.0133.
                    FramesColorLayer[i].stepper += GetCurDeltaTime() / (FramesColorLayer[i].BetweenFrames * timeBetweenAnimFrames);

                    color = Color.Lerp(FramesColorLayer[i - 1].EndColor, FramesColorLayer[i].EndColor, FramesColorLayer[i].stepper);

                    // Snaps to the exact end color when the next tick would pass EndFrame, so
                    // rounding never leaves the blend short.
                    if (FramesColorLayer[i].EndFrame * timeBetweenAnimFrames < (stepper + GetCurDeltaTime()))
                    {

                        color = FramesColorLayer[i].EndColor;


                    }

                    SetColor(color);
                }
            }
            
        }
    }

	public void DelayStartPlay(){
	
		// Releases the pause from Start once the lead-in has elapsed; 3 hold frames at 0.1 s
		// release after 0.3 s. It is called every tick, so UnpauseAnim repeats.
		if(stepper > (delayStartFrame * timeBetweenAnimFrames))	
		{
			UnpauseAnim();
		}
	}
    public void EndPlay()
    {
    
        // Fires once stepper reaches the trailing hold. With a hold, DelayLastPlay takes over each
        // tick; without one, the cycle is counted and the next StartPlay may restart.
        if((totalFrame-1-delayLastFrame)*timeBetweenAnimFrames <= stepper)
        {
				if(delayLastFrame > 0)
				{
					DelayLastPlay();					
				}
				else
				{
					loopcount++;
					bIsStartFrame = true;
				}
        }
    }

	/// <summary>
	/// Keeps the animation paused until the trailing hold of delayLastFrame frames has passed on
	/// localstepper. It then unpauses only if cycles remain, flags a new cycle and counts the loop.
	/// </summary>
	public void DelayLastPlay(){
		
		if(curAnim == null){
			return;
		}
		
		localstepper +=  GetCurDeltaTime();
		if(delayLastFrame * timeBetweenAnimFrames <= localstepper)
		{
			if(loopcount < looCycles || looCycles == -1)
			{
				UnpauseAnim();
			}
			
			bIsStartFrame = true;
			localstepper = 0;
			
			loopcount++;
		}
		else
		{
			PauseAnim();
		}
	}

	
    /// <summary>
    /// Clears cycle state so a re-initialised sprite starts counting from its first cycle.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        stepper = 0;
        loopcount = 0;
        bIsStartFrame = true;
        bIsManaged = false;
	}

    protected override void Awake()
    {
        if (textureAnimations == null)
            textureAnimations = new TextureAnim[0];

        // Built from the serialized frame before base.Awake and Init run.
        staticFrameInfo = _ser_stat_frame_info.ToStruct();

        base.Awake();
        Init();
    }

    public override void Start()
    {
		
        // Managed sprites with a manager skip setup here, and m_started prevents running it twice.
        if (managed && manager != null)
            return;

        if (m_started)
            return;

        base.Start();

        // Plays then immediately pauses the default animation, leaving DelayStartPlay to decide
        // when it actually runs.
        if (playAnimOnStart && defaultAnim < animations.Length && Application.isPlaying)
        {
            SetColorLayer();
            PlayAnim(defaultAnim);            
            PauseAnim();
        }

        // Scales relative to an 800x480 reference; a 1600x960 screen doubles x and y while z is
        // unchanged.
        if (autoResize)
        {
            Vector3 scale = gameObject.transform.localScale;
            float scaleX = Screen.width / 800f;
            float scaleY = Screen.height / 480f;

            Vector3 newScale = new Vector3();
            newScale.x = scale.x * scaleX;
            newScale.y = scale.y * scaleY;
            newScale.z = scale.z;
            gameObject.transform.localScale = newScale;
        }
    }

	/// <summary>
	/// Order matters: the cycle is reset before time advances, segments are flagged before colors
	/// update, and EndPlay sees this tick's stepper.
	/// </summary>
	public void FixedUpdate(){
		
		if(Application.isPlaying == false){
			return;
		}


		StartPlay();		
		DelayStartPlay();		
		CalcStepper();
        CheckBetweenFramsLoop();
        UpdateColor();
        EndPlay();
		

    }

 

    /// <summary>
    /// Copies the static frame from serialized data if the source hasn't started, otherwise its
    /// runtime struct. It then restores the current animation, or falls back to the static frame
    /// and size.
    /// </summary>
    public override void Copy(SpriteRoot s)
    {
        base.Copy(s);

        if (!(s is PackedSpriteAdd))
            return;

        PackedSpriteAdd aspr = (PackedSpriteAdd)s;
        if (!aspr.m_started)
            staticFrameInfo = aspr._ser_stat_frame_info.ToStruct();
        else
            staticFrameInfo = aspr.staticFrameInfo;
        if (curAnim != null)
        {
            if (curAnim.index == -1)
                PlayAnim(curAnim);
            else
                SetState(curAnim.index);
        }
        else
        {
            frameInfo = staticFrameInfo;
            uvRect = frameInfo.uvs;
            if (autoResize || pixelPerfect)
                CalcSize();
            else
                SetSize(s.width, s.height);
        }

        SetBleedCompensation();
    }

    public override void InitUVs()
    {
        frameInfo = staticFrameInfo;
        uvRect = staticFrameInfo.uvs;
    }

    /// <summary>
    /// Grows the array by one and copies every existing entry, so each call costs time in
    /// proportion to the count.
    /// </summary>
    public void AddAnimation(UVAnimation anim)
    {
        UVAnimation[] oldanims = animations;
        animations = new UVAnimation[oldanims.Length + 1];
        oldanims.CopyTo(animations, 0);
        animations[animations.Length - 1] = anim;
    }

    /// <summary>
    /// For each animation, GUIDs at least as many as paths means frames load by GUID and paths are
    /// cleared. Otherwise GUIDs and fresh frames are rebuilt from paths, skipping empty ones. The
    /// static texture is appended last, so its frame takes the final index.
    /// </summary>
    public override void Aggregate(PathFromGUIDDelegate guid2Path, LoadAssetDelegate load, GUIDFromPathDelegate path2Guid)
    {
        List<Texture2D> allSource = new List<Texture2D>();
        List<CSpriteFrame> allFrames = new List<CSpriteFrame>();

        for (int i = 0; i < textureAnimations.Length; i++)
        {
            textureAnimations[i].Allocate();
            if (textureAnimations[i].frameGUIDs.Length >= textureAnimations[i].framePaths.Length)
            {
                for (int n = 0; n < textureAnimations[i].frameGUIDs.Length; n++)
                {
                    string pathGUI = guid2Path(textureAnimations[i].frameGUIDs[n]);
                    allSource.Add(load(pathGUI, typeof(Texture2D)) as Texture2D);
                    allFrames.Add(textureAnimations[i].spriteFrames[n]);
                }

                textureAnimations[i].framePaths = new string[0];
            }
            else
            {  
                textureAnimations[i].frameGUIDs = new string[textureAnimations[i].framePaths.Length];
                textureAnimations[i].spriteFrames = new CSpriteFrame[textureAnimations[i].framePaths.Length];
                for (int n = 0; n < textureAnimations[i].spriteFrames.Length; n++)
                {
                    textureAnimations[i].spriteFrames[n] = new CSpriteFrame();
                }

                for (int n = 0; n < textureAnimations[i].framePaths.Length; n++)
                {
                    if (textureAnimations[i].framePaths[n].Length < 1)
                        continue;

                    textureAnimations[i].frameGUIDs[n] = path2Guid(textureAnimations[i].framePaths[n]);
                    allSource.Add(load(textureAnimations[i].framePaths[n], typeof(Texture2D)) as Texture2D);
                    allFrames.Add(textureAnimations[i].spriteFrames[n]);
                }
            }           
        }

        // A GUID longer than one character resolves the path; otherwise the GUID is derived from
        // the stored path.
        if (staticTexGUID.Length > 1)
        {
            staticTexPath = guid2Path(staticTexGUID);
        }
        else
        {
            staticTexGUID = path2Guid(staticTexPath);
        }

        allSource.Add(load(staticTexPath, typeof(Texture2D)) as Texture2D);
        allFrames.Add(_ser_stat_frame_info);

        sourceTextures = allSource.ToArray() ;
        spriteFrames = allFrames.ToArray();
    }

    /// <summary>
    /// Creates a new GameObject at pos carrying this component.
    /// </summary>
    public static PackedSpriteAdd Create(string name, Vector3 pos)
    {
        GameObject go = new GameObject(name);
        go.transform.position = pos;
        PackedSpriteAdd aspr = (PackedSpriteAdd)go.AddComponent(typeof(PackedSpriteAdd));
        return aspr;
    }

    /// <summary>
    /// Same as the overload above, also applying the given rotation.
    /// </summary>
    public static PackedSpriteAdd Create(string name, Vector3 pos, Quaternion rotation)
    {
        GameObject go = new GameObject(name);
        go.transform.position = pos;
        go.transform.rotation = rotation;
        PackedSpriteAdd aspr = (PackedSpriteAdd)go.AddComponent(typeof(PackedSpriteAdd));
        return aspr;
    }
}
