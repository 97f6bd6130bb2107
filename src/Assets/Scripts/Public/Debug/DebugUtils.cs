/*
 * Coroutines that redraw a debug line every frame, endlessly, between fixed points or two
 * GameObjects' current positions.
 */
using UnityEngine;
using System.Collections;

public class DebugUtils {
	
	public static IEnumerator DebugLineDraw (Vector3 init, Vector3 final, Color color) {
		while(true) {
	        	Debug.DrawLine (init, final, color);
            yield return 0;
		}	
	}
	
	public static IEnumerator DinamicDebugLineDraw (GameObject init, GameObject final, Color color) {
		while(true) {
	        	Debug.DrawLine (init.transform.position, final.transform.position, color);
            yield return 0;
		}	
	}
}
