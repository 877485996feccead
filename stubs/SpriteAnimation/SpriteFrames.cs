// Replacement for the sprite-animation library (frames and animations): CSpriteFrame / SPRITE_FRAME (a frame's
// UV rectangle in the atlas and its scale), TextureAnim (an animation as set up: frame images, framerate, loops)
// and UVAnimation (an animation as played: its frames and which one is shown).
using UnityEngine;

public struct SPRITE_FRAME
{
	public Rect uvs;
	public Vector2 scaleFactor;
}

[System.Serializable]
public class CSpriteFrame
{
	public Rect uvs = new Rect(0f, 0f, 1f, 1f);
	/// <summary>Half the frame's size relative to the whole image: 0.5 is the image's full size.</summary>
	public Vector2 scaleFactor = new Vector2(0.5f, 0.5f);

	public SPRITE_FRAME ToStruct()
	{
		SPRITE_FRAME f;
		f.uvs = uvs;
		f.scaleFactor = scaleFactor;
		return f;
	}
}

[System.Serializable]
public class TextureAnim
{
	public string name = "";
	/// <summary>Extra times the animation plays after the first; -1 plays it without end.</summary>
	public int loopCycles;
	/// <summary>Plays forward and then back, as one cycle.</summary>
	public bool loopReverse;
	public float framerate = 15f;
	public string[] framePaths = new string[0];
	public string[] frameGUIDs = new string[0];
	public CSpriteFrame[] spriteFrames = new CSpriteFrame[0];

	/// <summary>Makes sure the arrays exist and that there is a frame for every saved image.</summary>
	public void Allocate()
	{
		if (framePaths == null) framePaths = new string[0];
		if (frameGUIDs == null) frameGUIDs = new string[0];
		if (spriteFrames == null) spriteFrames = new CSpriteFrame[0];
		int count = Mathf.Max(frameGUIDs.Length, framePaths.Length);
		if (spriteFrames.Length >= count) return;
		CSpriteFrame[] grown = new CSpriteFrame[count];
		spriteFrames.CopyTo(grown, 0);
		for (int i = spriteFrames.Length; i < count; i++) grown[i] = new CSpriteFrame();
		spriteFrames = grown;
	}
}

public class UVAnimation
{
	public string name = "";
	public int loopCycles;
	public bool loopReverse;
	public float framerate = 15f;
	/// <summary>Place among the sprite's states, or -1 for an animation made on its own.</summary>
	public int index = -1;

	protected SPRITE_FRAME[] frames = new SPRITE_FRAME[0];
	protected int curFrame;
	protected int stepDir = 1;
	protected int numLoops;

	public UVAnimation()
	{
	}

	public UVAnimation(UVAnimation other)
	{
		name = other.name;
		loopCycles = other.loopCycles;
		loopReverse = other.loopReverse;
		framerate = other.framerate;
		index = other.index;
		frames = (SPRITE_FRAME[])other.frames.Clone();
	}

	public UVAnimation(TextureAnim anim, int index)
	{
		name = anim.name;
		loopCycles = anim.loopCycles;
		loopReverse = anim.loopReverse;
		framerate = anim.framerate;
		this.index = index;
		CSpriteFrame[] src = anim.spriteFrames ?? new CSpriteFrame[0];
		SetAnim(new SPRITE_FRAME[src.Length]);
		for (int i = 0; i < src.Length; i++)
			frames[i] = (src[i] ?? new CSpriteFrame()).ToStruct();
	}

	public void SetAnim(SPRITE_FRAME[] anim)
	{
		frames = anim ?? new SPRITE_FRAME[0];
		Reset();
	}

	public void Reset()
	{
		curFrame = 0;
		stepDir = 1;
		numLoops = 0;
	}

	public int GetFrameCount() { return frames.Length; }

	public int GetCurPosition() { return curFrame; }

	public SPRITE_FRAME GetCurrentFrame()
	{
		return frames[Mathf.Clamp(curFrame, 0, frames.Length - 1)];
	}

	/// <summary>Moves to the next frame, looping or turning back as set; false when the animation has ended.</summary>
	public bool GetNextFrame(out SPRITE_FRAME nextFrame)
	{
		nextFrame = default(SPRITE_FRAME);
		if (frames.Length == 0) return false;
		int next = curFrame + stepDir;
		if (next >= frames.Length)
		{
			if (loopReverse && frames.Length > 1)
			{
				stepDir = -1;
				next = frames.Length - 2;
			}
			else
			{
				if (!NextLoop()) return false;
				next = 0;
			}
		}
		else if (next < 0)
		{
			if (!NextLoop()) return false;
			stepDir = 1;
			next = frames.Length > 1 ? 1 : 0;
		}
		curFrame = next;
		nextFrame = frames[curFrame];
		return true;
	}

	bool NextLoop()
	{
		if (loopCycles != -1 && numLoops >= loopCycles) return false;
		numLoops++;
		return true;
	}
}
