using UnityEngine;

// Attach this to a GameObject to make a frames/second indicator.
//
// It calculates frames/second over each updateInterval,
// so the display does not keep changing wildly.
//
// It is also fairly accurate at very low FPS counts (<10).
// We do this not by simply counting frames per interval, but
// by accumulating FPS for each frame. This way we end up with
// correct overall FPS even if the interval renders something like
// 5.5 frames.
public class StatsFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
	
	private float accum = 0f; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	private string format;
	
	private GUIStyle labelStyle = new GUIStyle();
	private bool fpsIsActive;

	void  Start()
	{
		// The first reading appears one updateInterval after Start; until then the label text is
		// empty.
		timeleft = updateInterval;
	}

	void  Update()
	{
        // F2 toggles only the display. Measuring goes on while it is hidden, so the value is
        // current when shown.
        if(Input.GetKeyDown(KeyCode.F2)) {
            if(!fpsIsActive) {
                fpsIsActive = true;
            } else {
                fpsIsActive = false;
            }
        }
        
		timeleft -= Time.deltaTime;
		// Adds this frame's instant FPS, scaled by timeScale. For example, frames of 0.02s and
		// 0.04s at timeScale 1 add 50 and 25, averaging 37.5.
		accum += Time.timeScale/Time.deltaTime;
		++frames;

		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 ) {
			// display two fractional digits (f2 format)
			float fps = accum/frames;
            
            format = System.String.Format("{0:F2} fps",fps);
            
            if(fps < 10)
                labelStyle.normal.textColor = Color.red;
            else if(fps < 30)
                labelStyle.normal.textColor = Color.yellow;
            else
                labelStyle.normal.textColor = Color.green;
            
			// Resets all three together so the next average covers only the new interval.
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}        
	}
    
    void OnGUI() {
        if(!fpsIsActive) {return;}        
        Rect r = new Rect(0,0,30,20);
        GUI.Label(r,format,labelStyle);
    }
}
