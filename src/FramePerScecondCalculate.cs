/*
 * Shows a frame rate on a label about every fBasisTime seconds while bActive is set, and the
 * bActive setter also shows or hides the label's object.
 */
using UnityEngine;

public class FramePerScecondCalculate : MonoBehaviour 
{
	public UILabel		FPSString;
	public float		fBasisTime = 1;
	private float		fStartTime;
	
	private bool		bActiveFPS = true;		// FPS 액티브 여부 설정, 초기값은 true
	public bool bActive	
	{
		get
		{	return bActiveFPS;}
		set
		{	
			bActiveFPS = value;
			
			if(FPSString != null)
			{
				if(bActiveFPS == true)
				{
					FPSString.gameObject.SetActiveRecursively(true);
				}
				else
				{
					FPSString.gameObject.SetActiveRecursively(false);
				}	
			}
		}
	}
	
	
	void Start () 
	{	
	}
	void Update () 
	{
		// FPS를 켜놓았을때만 연산한다.
		if(bActive == true)
		{
			float ftime = Time.time;	
			// A zero fStartTime marks the start of a new window. The value shown is the rate of
			// the single frame at which the window ends, not an average: a delta of 0.02 shows 50.
			if(fStartTime == 0)
				fStartTime = ftime;	
							
			float ffTime = Time.deltaTime;
			if(	ffTime != 0)
			{
				float ffFPS = 1/ffTime;
				if(ftime - fStartTime > fBasisTime)
				{
					if(FPSString != null) 
					{		
						FPSString.text = ffFPS + "";
						FPSString.MakePixelPerfect();
					}
					fStartTime = 0;				
				}
			}
		}
		else
		{
			fStartTime = 0;
		}
	}
}
