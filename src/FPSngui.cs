using UnityEngine;
 
/// <summary>
/// Averages the per-frame rate over updateInterval. Example: 0.5 s at 60 fps gives 30 frames
/// summing to 1800, shown as "60.00".
/// </summary>
public class FPSngui : MonoBehaviour {
     public float updateInterval = 0.5F;
     private float accum   = 0; // FPS accumulated over the interval
     private int   frames  = 0; // Frames drawn over the interval
     private float timeleft ; // Left time for current interval
 	
	public UILabel label;
     void Start()
     {
         if( label == null)
         {
             print("FramesPerSecond needs a GUIText component!");
             enabled = false;
             return;
         }
         timeleft = updateInterval;  
     }
 
	void Update()
     {
         timeleft -= Time.deltaTime;
         accum += Time.timeScale/Time.deltaTime;
         ++frames;
         // Interval ended - update GUI text and start new interval
         if (timeleft <= 0.0)
         {
             // display two fractional digits (f2 format)
             label.text = (accum/frames).ToString("f2");
             // The leftover negative time is discarded, so each interval restarts at the full
             // length.
             timeleft = updateInterval;
             accum = 0.0F;
             frames = 0;
         }
     }
}
