/*
 * Animates one renderer's material by writing shader parameters every frame for a looping texture
 * effect. Update advances elapsed time and folds it into a 0–1 ratio over a loop of MaxFrame ×
 * TimeScale frames. It then pushes the gray factor, time factor, scroll vectors, texture rotation
 * matrices, UV offsets and a blend value derived from that ratio. Start looks up the two candidate
 * shaders and fixes the base render queue, and SetShaderType picks between those shaders on every
 * frame. The private matrix helpers build the transforms that spin each texture about its scaled
 * centre.
 */
using UnityEngine;

public class DarkMapControl : MonoBehaviour {
	
    const float MATH_PI = 3.1415926535897932384626433832795f;
	
	public enum BLENDSHADER
	{
		BLENDSHADER_ADDBLEND = 0,
		BLENDSHADER_ALPHABLEND = 1
	}
	
	public enum BLENDCRUVE
	{
		BLENDCRUVE_FADEINOUTTYPE = 0,
		BLENDCRUVE_FADEIN = 1,		//FADEIN
		BLENDCRUVE_FADEOUT = 2,		//Consider 1 - Value is TRUEVALUE
		BLENDCRUVE_NONE = 3,
	}
	
	
	/// <summary>
	/// Length of one loop in frames; Update stops at zero or below and does nothing past the shader
	/// swap.
	/// </summary>
	public float			MaxFrame = 60.0f;
	public float			FramePerSec = 60.0f;		//60 FPS
	public float			TimeScale = 1.0f;
	/// <summary>
	/// Accumulated seconds; it is never reset, and only the derived frame count is wrapped into the
	/// loop.
	/// </summary>
	float				        PastTime;
	
	/// <summary>
	/// Selects the curve CalcualteBlendValue applies to the loop ratio.
	/// </summary>
	public BLENDCRUVE 	TimePerBlendType;			//For Fade InOut
	public BLENDSHADER 	BindingShaderType;
	public bool 		UsingGrayColor;
	public bool 		UsingScroll;
	public bool 		UsingRotation;
	/// <summary>
	/// Scratch matrices rebuilt from identity on every use, so no state carries between frames.
	/// </summary>
	Matrix4x4 Tex0mat = new Matrix4x4();
	Matrix4x4 Tex1mat = new Matrix4x4();
	Matrix4x4 Tempmat = new Matrix4x4();
	
	Vector2 Tex0Scale = new Vector2();
	Vector2 Tex1Scale = new Vector2();
	public Vector4 ScrollTex0 = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);		// Vector4 (MoveX, MoveY, RotateSpeed, InitRotateAngle)
	public Vector4 ScrollTex1 = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);		// Vector4 (MoveX, MoveY, RotateSpeed, InitRotateAngle)
	
	public bool UseingTiling = true;		// Texture is TILING ??
	public Vector2 OffsetTex0 = new Vector2(0.0f, 0.0f);		// OffsetUV For No Tiling Mode
	public Vector2 OffsetTex1 = new Vector2(0.0f, 0.0f);		// Offset
	Vector4 OffsetValue = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);	// OffsetValue

	Shader AddTypeShader = null;
	Shader AlphaTypeShader = null;	
	/// <summary>
	/// Base queue captured in Start, to which ModRenderQueueValue is added each frame.
	/// </summary>
	int RenderQueueValue = 3000;
	
	public int ModRenderQueueValue;
		
	public bool PauseEffect = false;
	
	private void SetShaderType()
	{
		// If the matching shader was not found by Start, the material keeps whatever shader it
		// already has.
		if(BindingShaderType == BLENDSHADER.BLENDSHADER_ALPHABLEND)
		{
			if(AlphaTypeShader != null)
			{
				this.renderer.material.shader = AlphaTypeShader;
			}
			
		}else
		{
			if(AddTypeShader != null)
			{
				this.renderer.material.shader = AddTypeShader;
			}
		}			
	}
	
	
	/// <summary>
	/// Maps the 0–1 loop ratio to a blend value. For the fade-in-out curve, sin(π·r) is 0 at r = 0,
	/// 1 at r = 0.5 and 0 again at r = 1. Fade-in returns r, fade-out returns 1 − r, and NONE stays
	/// at 1.
	/// </summary>
	private float CalcualteBlendValue(float fRatioTime)
	{
		if(TimePerBlendType == BLENDCRUVE.BLENDCRUVE_FADEINOUTTYPE)
		{
			return Mathf.Sin(MATH_PI * fRatioTime);
		}else
		if(TimePerBlendType == BLENDCRUVE.BLENDCRUVE_FADEIN)
		{
			return fRatioTime;
		}else
		if(TimePerBlendType == BLENDCRUVE.BLENDCRUVE_FADEOUT)
		{
			//Consider 1 - Value is TRUEVALUE
			return 1.0f - fRatioTime;
		}else
		{
			return 1.0f;
		}
	}
	
	/// <summary>
	/// Identity matrix with the translation placed in the last column, so it moves points when
	/// multiplied on the left of a column vector.
	/// </summary>
	private Matrix4x4 TranslationMatrix(float x, float y, float z)
	{
		Matrix4x4 temp = new Matrix4x4();
		temp = Matrix4x4.identity;
		
		temp.m03 = x;
		temp.m13 = y;
		temp.m23 = z;
		
		return temp;
	}
	
	/// <summary>
	/// Identity matrix with x, y and z on the diagonal.
	/// </summary>
	private Matrix4x4 ScalingMatrix(float x, float y, float z)
	{
		Matrix4x4 temp = new Matrix4x4();
		temp = Matrix4x4.identity;
		
		temp.m00 = x;
		temp.m11 = y;
		temp.m22 = z;
		
		return temp;
	}
	
	//AXIS 는 단위벡터 , 라디안각도 확인
	private Matrix4x4 AxisRotationMatrix(float ax, float ay, float az, float DegreeAngle)
	{
		// Degrees are converted to radians by hand; for example, 90° gives about 1.5708.
		float radianangle = DegreeAngle * (MATH_PI / 180.0f);//Deg2Rad;
		
		
		Matrix4x4 temp = new Matrix4x4();
		temp = Matrix4x4.identity;
		
		float Fct = Mathf.Cos(radianangle);
		float Fst = Mathf.Sin(radianangle);
		
		// Axis-angle rotation terms. With the axis (0,0,1) used by this class, only the top-left
		// 2×2 block changes, becoming cos, −sin over sin, cos, and z is left untouched.
		temp.m00 = Fct + ax * ax * (1.0f - Fct);
		temp.m01 = ax * ay * (1.0f - Fct) - (az * Fst);
		temp.m02 = ax * az * (1.0f - Fct) + (ay * Fst);
		
		temp.m10 = (ay * ax) * (1.0f - Fct) + (Fst);
		temp.m11 = Fct + (ay * ay) * (1.0f - Fct);
		temp.m12 = (ay * az) * (1.0f - Fct) - (ax * Fst);
		
		temp.m20 = (az * ax) * (1.0f - Fct) - (ay * Fst);
		temp.m21 = (az * ay) * (1.0f - Fct) + (ax * Fst);
		temp.m22 = Fct + (az * az) * (1.0f - Fct);
		
		return temp;
	}
	
	/// <summary>
	/// Only scroll without rotation, or both, or neither, gives Repeat, while rotation alone gives
	/// Clamp. Turning tiling off forces Clamp in every case. The mode is set on the texture objects
	/// themselves rather than on the material.
	/// </summary>
	private void SetTextureWrapMode(bool bIsScroll, bool bIsRotation, Texture pMainTex, Texture pMixTex)
	{
		if(UseingTiling == true)
		{
			if(bIsScroll == true && bIsRotation == false)
			{
				if(pMainTex != null) pMainTex.wrapMode = TextureWrapMode.Repeat;
				if(pMixTex != null) pMixTex.wrapMode = TextureWrapMode.Repeat;
				return;
			}else
			if(bIsScroll == false && bIsRotation == true)
			{
				if(pMainTex != null) pMainTex.wrapMode = TextureWrapMode.Clamp;
				if(pMixTex != null) pMixTex.wrapMode = TextureWrapMode.Clamp;
				return;				
			}else
			{
				if(pMainTex != null) pMainTex.wrapMode = TextureWrapMode.Repeat;
				if(pMixTex != null) pMixTex.wrapMode = TextureWrapMode.Repeat;
				return;
			}
		}else
		{
			if(pMainTex != null) pMainTex.wrapMode = TextureWrapMode.Clamp;
			if(pMixTex != null) pMixTex.wrapMode = TextureWrapMode.Clamp;
			return;
		}
	}
	
	
	
	/// <summary>
	/// Rotates each texture about the centre of its scaled UV range by building T(c) · R · T(−c),
	/// where c is half the texture scale. For example, a scale of (2,2) puts the pivot at (1,1).
	/// </summary>
	private void SettingRotationMatrix(float fResTime)
	{
		Tex0mat = Matrix4x4.identity;
		Tex1mat = Matrix4x4.identity;
		
		Tex0Scale = this.renderer.material.GetTextureScale("_MainTex");
		Tex1Scale = this.renderer.material.GetTextureScale("_MixTex");
			
		float dx = 0.5f;
		float dy = 0.5f;
		
		//TexMatrix0 Rotation
		Tex0mat = AxisRotationMatrix(0.0f, 0.0f, 1.0f, ScrollTex0.w + (ScrollTex0.z * fResTime));
		
		dx = 0.5f * Tex0Scale.x;
		dy = 0.5f * Tex0Scale.y;
				
		Tempmat = TranslationMatrix(dx, dy, 0.0f);
		Tex0mat = Tempmat * Tex0mat;
		
		Tempmat = TranslationMatrix(-dx, -dy, 0.0f);
		Tex0mat = Tex0mat * Tempmat;
		
		//TexMatrix1 Rotation
		Tex1mat = AxisRotationMatrix(0.0f, 0.0f, 1.0f, ScrollTex1.w + (ScrollTex1.z * fResTime));
		
		dx = 0.5f * Tex1Scale.x;
		dy = 0.5f * Tex1Scale.y;
				
		Tempmat = TranslationMatrix(dx, dy, 0.0f);
		Tex1mat = Tempmat * Tex1mat;
		
		Tempmat = TranslationMatrix(-dx, -dy, 0.0f);
		Tex1mat = Tex1mat * Tempmat;
		
		this.renderer.material.SetMatrix("Tex0Matrix", Tex0mat);
		this.renderer.material.SetMatrix("Tex1Matrix", Tex1mat);
		
	}

	// Use this for initialization
	void Start () {
		AlphaTypeShader = Shader.Find ("Custom/DarkMapshader");
		AddTypeShader = Shader.Find ("Custom/AddMapShader");
		
		// Queues below 3000 are raised to 3300; the result becomes the base to which Update adds
		// ModRenderQueueValue.
		if(this.renderer.material.renderQueue < 3000)
		{
			this.renderer.material.renderQueue = 3300;;
		}		
		
		// The base is captured once, so changing ModRenderQueueValue at runtime shifts the queue
		// without adding up over frames.
		RenderQueueValue = this.renderer.material.renderQueue;
		
	}
	
	/// <summary>
	/// Drops the shader references found in Start.
	/// </summary>
	void Release() // Release temporary resources
	{
		AddTypeShader = null;
		AlphaTypeShader = null;
	}

	void OnDestroy(){
		Release();
	}

	void OnApplicationQuit(){
		Release();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Runs before the MaxFrame guard, so the shader swap still happens when the loop length is
		// invalid.
		SetShaderType();
		
		float fDelta = 0;
		//------------------------------
		if(PauseEffect == false)
		{
			// While paused, the delta stays 0, so time is frozen, but every parameter is still
			// rewritten each frame.
			fDelta = Time.deltaTime;
		}
		
		PastTime += fDelta;
		
		if(MaxFrame <= 0)
		{
			MaxFrame = 0.0f;
			Util.DebugLog("Max Frame Is Zero!!!");
			return;
		}
		
		// Replacing a zero TimeScale keeps the loop length, and with it the division below, away
		// from zero.
		if(this.TimeScale == 0.0f) this.TimeScale = 1.0f;
		
		float fLimitingTime = (MaxFrame * TimeScale);
		
		float fUsingTime = PastTime * FramePerSec;
				
		// Worked example: MaxFrame 60, TimeScale 1, FramePerSec 60 and PastTime 1.5 s give 90
		// frames, which wraps to 30 and a ratio of 0.5. A value exactly equal to the limit is not
		// wrapped and yields a ratio of 1. A FramePerSec of 0 keeps the ratio at 0.
		if(fUsingTime > fLimitingTime)
		{
			fUsingTime = fUsingTime % fLimitingTime;
		}
		
		float fRatioTime = fUsingTime/fLimitingTime;
		//------------------------------
		
		//For Grayscale
		if(UsingGrayColor == true)
		{
			float fUseGray = 1.0f;
			this.renderer.material.SetFloat("GrayFactor", fUseGray);
		}else
		{
			float fUseGray = 0.0f;
			this.renderer.material.SetFloat("GrayFactor", fUseGray);
			
		}
		
		this.renderer.material.SetFloat("TimeFactor", fRatioTime);
		// The queue is reapplied every frame, which overrides any change made elsewhere to the
		// material's queue.
		this.renderer.material.renderQueue = RenderQueueValue + ModRenderQueueValue;
		
		if(UsingScroll == true)
		{
			this.renderer.material.SetVector("Tex0Translation", ScrollTex0);
			this.renderer.material.SetVector("Tex1Translation", ScrollTex1);			
		}else
		{
			// With scrolling off, zero translation vectors are sent, so the shader sees no
			// movement.
			Vector4 temp = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);
			this.renderer.material.SetVector("Tex0Translation", temp);
			this.renderer.material.SetVector("Tex1Translation", temp);			
		}
		
		//Rotation
		if(UsingRotation == true)
		{
			SettingRotationMatrix(fRatioTime);
		}else
		{
			// With rotation off, the same identity matrix is sent for both textures.
			Tex0mat = Matrix4x4.identity;
			this.renderer.material.SetMatrix("Tex0Matrix", Tex0mat);
			this.renderer.material.SetMatrix("Tex1Matrix", Tex0mat);
		}
		
		//OffsetValue
		OffsetValue.x = OffsetTex0.x;
		OffsetValue.y = OffsetTex0.y;
		OffsetValue.z = OffsetTex1.x;
		OffsetValue.w = OffsetTex1.y;
		
		//NonTiling mode Need Compensation data..
		if(UseingTiling == false)
		{	
			//Apply Matrix..
			Tex0Scale = this.renderer.material.GetTextureScale("_MainTex");
			Tex1Scale = this.renderer.material.GetTextureScale("_MixTex");
			
			//Compensation  //  In NonTilingMode..
			float dx = 0.5f;
			float dy = 0.5f;
			
			// In non-tiling mode the offset is shifted back by half of (scale − 1). For example, a
			// scale of 2 subtracts 0.5 on that axis, and a scale of 1 leaves the offset unchanged.
			dx = 0.5f * (Tex0Scale.x - 1.0f);
			dy = 0.5f * (Tex0Scale.y - 1.0f);
			
			OffsetValue.x = OffsetValue.x - dx;
			OffsetValue.y = OffsetValue.y - dy;		
			
			dx = 0.5f * (Tex1Scale.x - 1.0f);
			dy = 0.5f * (Tex1Scale.y - 1.0f);			
			
			OffsetValue.z = OffsetValue.z - dx;
			OffsetValue.w = OffsetValue.w - dy;
		}

		
		this.renderer.material.SetVector("OffsetUV", OffsetValue);
		//////////////////////////////////////////////////////////////////////////////////////////////////
		//PartReaults
		float BlendValue = CalcualteBlendValue(fRatioTime);
		
		this.renderer.material.SetFloat("BlendValue", BlendValue);
		
		// Wrap mode is applied after all parameters are written, using the textures currently
		// assigned to the material.
		Texture pMainTexture = this.renderer.material.GetTexture("_MainTex");
		Texture pMixTexture = this.renderer.material.GetTexture("_MixTex");
		
		SetTextureWrapMode(UsingScroll, UsingRotation, pMainTexture, pMixTexture);
		//////////////////////////////////////////////////////////////////////////////////////////////////
		
	}	
}
