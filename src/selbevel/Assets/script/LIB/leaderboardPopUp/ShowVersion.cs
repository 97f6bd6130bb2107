/*
 * Draws a fixed version label 20 pixels above the bottom of the main camera's view, over GUI with
 * higher depth values.
 */
using UnityEngine;

public class ShowVersion : MonoBehaviour 
{
	private Camera mainCamera;

	void Start () 
	{
		mainCamera = Camera.mainCamera;
	}

	void Update () 
	{
	
	}
	
	void OnGUI()
	{
		GUI.depth = -10;
		Rect rectShowVers = new Rect(5.0f, mainCamera.pixelHeight-20.0f, 500.0f, 25.0f);
		GUI.Label(rectShowVers, "selbevel version release: 1.1.6.3 [date : June 3, 2011]");
	}
}
