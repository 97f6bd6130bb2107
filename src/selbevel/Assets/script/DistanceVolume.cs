/*
 * Sets this object's audio volume every frame. It checks the global mute flag first, then the
 * "Invisible" layer, then the distance to the main camera.
 */
using UnityEngine;

public class DistanceVolume : MonoBehaviour 
{
	private Camera selbevelKamera;

	public float distanceActiveSound = 20.0f;
	
	void Start () 
	{
		selbevelKamera = Camera.mainCamera;
	}
	
	void Update () 
	{
		if(VolumeControl.MUTE_ALLSOUNDS)
		{
			audio.volume = 0;
			return;
		}
		
		if(gameObject.layer == LayerMask.NameToLayer("Invisible"))
		{
			audio.volume = 0;
			return;
		}
		
		// Inside distanceActiveSound the volume is half of SOUNDFX_VOLUME, and inside half that
		// range it is the full value. With the default 20, a source 15 units away plays at 0.5 of
		// the setting and one 8 units away at 1.0.
		if(Vector3.Distance(transform.position, selbevelKamera.transform.position) <= distanceActiveSound)
		{
			audio.volume = 0.5f * VolumeControl.SOUNDFX_VOLUME;
			
			if(Vector3.Distance(transform.position, selbevelKamera.transform.position) <= distanceActiveSound/2)
			{
				audio.volume = 1.0f * VolumeControl.SOUNDFX_VOLUME;
			}
		}
		else 
		{
			audio.volume = 0;
		}
	}
}
