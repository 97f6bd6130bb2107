/*
 * Destroys its own GameObject in the first frame its audio source is not playing.
 */
using UnityEngine;

public class AutoDestructSoundGO : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if(gameObject.audio.isPlaying == false)
		{
			Object.DestroyImmediate(gameObject);
		}
	}
}
