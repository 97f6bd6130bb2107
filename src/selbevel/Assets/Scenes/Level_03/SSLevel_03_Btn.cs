/*
 * Draws a button that plays this object's audio and loads the level_03_cinematic scene after one
 * second. Update turns the base layout into camera pixels every frame, and OnGUI draws the button
 * from the result.
 */
using UnityEngine;
using System.Collections;

public class SSLevel_03_Btn : MonoBehaviour 
{
	private float left 			= 512.0f;
	private float top 			= 300.0f;
	private float width 		= 250.0f;
	private float height 		= 30.0f;
	
	private float newLeft;
	private float newTop;
	private float newWidth;
	private float newHeight;

	private Camera mainCamera;

	void Start () 
	{
		mainCamera = Camera.mainCamera;
	}
	
	void Update () 
	{		
		newLeft 	= left 	* mainCamera.pixelWidth / GUIBaseResolution.WIDTH;
		newTop 		= top 	* mainCamera.pixelHeight / GUIBaseResolution.HEIGHT;
		// Both size values use the height ratio, so the aspect stays fixed. A camera 1.5 times the
		// base height gives 375×45.
		newWidth 	= width * mainCamera.pixelHeight / GUIBaseResolution.HEIGHT;
		newHeight 	= height* mainCamera.pixelHeight / GUIBaseResolution.HEIGHT;
	}
	
	void OnGUI()
	{
		GUI.depth = 1;
		// The rectangle is centred horizontally on newLeft by shifting it left by half its width.
		Rect rec = new Rect(newLeft - newWidth/2.0f, newTop, newWidth, newHeight);
		if(GUI.Button(rec, "JUGAR MISIÓN III"))
		{
			StartCoroutine(Delay());
		}
	}
	
	IEnumerator Delay()
	{
		audio.Play();
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("level_03_cinematic");
	}
}
