// Replacement for the sprite-animation library (sprite classes): SpriteRoot holds a sprite's size, colour, anchor
// and current frame (UV rectangle); SpriteBase keeps its animations and advances their frames on the engine's
// frames; AutoSpriteBase builds those animations from its TextureAnim states. Nothing is drawn: the mesh values
// are kept for whoever reads them. The library's delegates are here and in src/SpriteRoot.cs.
using UnityEngine;

public delegate string PathFromGUIDDelegate(string path);
public delegate UnityEngine.Object AssetLoaderDelegate(string path, System.Type type);

public abstract class SpriteRoot : MonoBehaviour
{
	public enum ANCHOR_METHOD
	{
		UPPER_LEFT, UPPER_CENTER, UPPER_RIGHT,
		MIDDLE_LEFT, MIDDLE_CENTER, MIDDLE_RIGHT,
		BOTTOM_LEFT, BOTTOM_CENTER, BOTTOM_RIGHT,
		TEXTURE_OFFSET,
	}

	public ANCHOR_METHOD anchor = ANCHOR_METHOD.MIDDLE_CENTER;
	public float width, height;
	public Color color = Color.white;
	public bool pixelPerfect;
	public bool autoResize;
	/// <summary>Pixels taken off each edge of the frame, so neighbouring images in the atlas do not bleed in.</summary>
	public Vector2 bleedCompensation;
	public bool managed;
	public SpriteManager manager;

	protected bool m_started;
	protected SPRITE_FRAME frameInfo = new CSpriteFrame().ToStruct();
	protected Rect uvRect = new Rect(0f, 0f, 1f, 1f);

	/// <summary>The UV rectangle now shown.</summary>
	public Rect UVs { get { return uvRect; } }

	protected virtual void Awake()
	{
	}

	protected virtual void Init()
	{
	}

	public virtual void Start()
	{
		Begin();
	}

	// Also called by the SpriteManager that a sprite is added to.
	internal void Begin()
	{
		if (m_started) return;
		m_started = true;
		InitUVs();
		if (autoResize || pixelPerfect)
			CalcSize();
		SetBleedCompensation();
	}

	/// <summary>Sets the UVs from the sprite's static frame.</summary>
	public abstract void InitUVs();

	/// <summary>Size in pixels of the sprite's static image.</summary>
	public abstract Vector2 GetDefaultPixelSize(PathFromGUIDDelegate guid2Path, AssetLoaderDelegate loader);

	public virtual void Copy(SpriteRoot s)
	{
		anchor = s.anchor;
		width = s.width;
		height = s.height;
		color = s.color;
		pixelPerfect = s.pixelPerfect;
		autoResize = s.autoResize;
		bleedCompensation = s.bleedCompensation;
	}

	public virtual void SetSize(float w, float h)
	{
		width = w;
		height = h;
	}

	public virtual void SetColor(Color c)
	{
		color = c;
	}

	/// <summary>Sizes the sprite to its current frame in texture pixels (one world unit a pixel).</summary>
	public void CalcSize()
	{
		Texture tex = MainTexture();
		if (tex == null) return;
		SetSize(frameInfo.uvs.width * tex.width, frameInfo.uvs.height * tex.height);
	}

	/// <summary>Takes the current frame's UVs in by bleedCompensation pixels on each side.</summary>
	public void SetBleedCompensation()
	{
		uvRect = frameInfo.uvs;
		Texture tex = MainTexture();
		if (tex == null || tex.width == 0 || tex.height == 0 || bleedCompensation == Vector2.zero) return;
		float x = bleedCompensation.x / tex.width, y = bleedCompensation.y / tex.height;
		uvRect = new Rect(uvRect.x + x, uvRect.y + y, uvRect.width - 2f * x, uvRect.height - 2f * y);
	}

	// Shows a frame: its UVs (less the bleed) and, for self-sizing sprites, its size.
	protected void ShowFrame(SPRITE_FRAME frame)
	{
		frameInfo = frame;
		SetBleedCompensation();
		if (autoResize || pixelPerfect)
			CalcSize();
	}

	Texture MainTexture()
	{
		Renderer r = GetComponent<Renderer>();
		if (r == null || r.sharedMaterial == null) return null;
		return r.sharedMaterial.mainTexture;
	}
}

/// <summary>A sprite that plays UV animations, one frame every timeBetweenAnimFrames seconds.</summary>
public abstract class SpriteBase : SpriteRoot
{
	public bool playAnimOnStart = true;
	public int defaultAnim;
	public UVAnimation[] animations = new UVAnimation[0];

	protected UVAnimation curAnim;
	protected bool animating;
	protected float timeBetweenAnimFrames = 1f / 15f;
	protected float timeSinceLastFrame;

	public bool IsAnimating() { return animating; }
	public UVAnimation GetCurAnim() { return curAnim; }

	public void PlayAnim(int index)
	{
		if (index < 0 || index >= animations.Length) return;
		PlayAnim(animations[index]);
	}

	public void PlayAnim(UVAnimation anim)
	{
		if (anim == null) return;
		curAnim = anim;
		curAnim.Reset();
		timeBetweenAnimFrames = anim.framerate > 0f ? 1f / anim.framerate : float.PositiveInfinity;
		timeSinceLastFrame = 0f;
		if (anim.GetFrameCount() > 0)
			ShowFrame(anim.GetCurrentFrame());
		animating = anim.GetFrameCount() > 1;
	}

	/// <summary>Plays the animation at that index of the sprite's animations.</summary>
	public void SetState(int index)
	{
		PlayAnim(index);
	}

	public void PauseAnim()
	{
		animating = false;
	}

	public void UnpauseAnim()
	{
		if (curAnim != null) animating = true;
	}

	public void StopAnim()
	{
		animating = false;
		if (curAnim != null) curAnim.Reset();
		InitUVs();
		SetBleedCompensation();
	}

	/// <summary>Advances the current animation by the given seconds; false once it is not (or no longer) playing.</summary>
	public bool StepAnim(float time)
	{
		if (!animating || curAnim == null) return false;
		timeSinceLastFrame += time;
		while (timeSinceLastFrame >= timeBetweenAnimFrames)
		{
			timeSinceLastFrame -= timeBetweenAnimFrames;
			SPRITE_FRAME next;
			if (!curAnim.GetNextFrame(out next))
			{
				// The last frame stays shown.
				animating = false;
				return false;
			}
			ShowFrame(next);
		}
		return true;
	}

	protected virtual void Update()
	{
		StepAnim(Time.deltaTime);
	}

	public override void Copy(SpriteRoot s)
	{
		base.Copy(s);
		SpriteBase b = s as SpriteBase;
		if (b == null) return;
		playAnimOnStart = b.playAnimOnStart;
		defaultAnim = b.defaultAnim;
		animations = new UVAnimation[b.animations.Length];
		for (int i = 0; i < animations.Length; i++)
			animations[i] = b.animations[i] == null ? null : new UVAnimation(b.animations[i]);
		curAnim = null;
		if (b.curAnim != null)
			curAnim = b.curAnim.index >= 0 && b.curAnim.index < animations.Length ? animations[b.curAnim.index] : new UVAnimation(b.curAnim);
	}
}

/// <summary>A sprite whose animations are made from its TextureAnim states (one image a frame).</summary>
public abstract class AutoSpriteBase : SpriteBase
{
	protected Texture2D[] sourceTextures = new Texture2D[0];
	protected CSpriteFrame[] spriteFrames = new CSpriteFrame[0];

	public abstract TextureAnim[] States { get; set; }
	public abstract CSpriteFrame DefaultFrame { get; }
	public abstract TextureAnim DefaultState { get; }
	public virtual bool SupportsArbitraryAnimations { get { return false; } }

	public Texture2D[] SourceTextures { get { return sourceTextures; } }
	public CSpriteFrame[] SpriteFrames { get { return spriteFrames; } }

	/// <summary>Gathers the source image and frame of every state (used when packing the images into an atlas).</summary>
	public abstract void Aggregate(PathFromGUIDDelegate guid2Path, LoadAssetDelegate load, GUIDFromPathDelegate path2Guid);

	protected override void Awake()
	{
		base.Awake();
		TextureAnim[] states = States;
		animations = new UVAnimation[states.Length];
		for (int i = 0; i < states.Length; i++)
			animations[i] = new UVAnimation(states[i], i);
	}
}
