/*
 * Draws a screen-space marker texture over this object for a short time and then removes the
 * object. Update projects the object's position into GUI pixel coordinates and caches the results
 * in fields. OnGUI reads those fields every frame, so it relies on Update having run while
 * onScreen was set. The first such Update also starts a one-second timer that destroys the object.
 * OnGUI draws the marker at the projected spot when it fits on screen, or pins it to a screen edge
 * or corner when the edge-marker flags allow. Two further coroutines can destroy the object based
 * on the state of the nanobots in nanobotsRelateds.
 */
using UnityEngine;
using System.Collections;

public class TargetSpriteNanobots : MonoBehaviour {
	
	/// <summary>
	/// Gate for both Update and OnGUI; while false nothing is computed or drawn and the
	/// self-destruct timer does not start.
	/// </summary>
	public bool onScreen;
	public Texture2D gizmoSelect;
	
	/// <summary>
	/// When true, points in front of the camera but outside the drawable area get a marker pinned
	/// to the nearest edge or corner.
	/// </summary>
	private bool outfrontCameraGizmos;
	/// <summary>
	/// When true, points behind the camera get a marker on the side edge opposite their projected
	/// x.
	/// </summary>
	private bool backCameraGizmos;
	
	private Vector3 screenPosition;
	private float distance;

	private float screenPosX;
	private float screenPosY;

	/// <summary>
	/// Base marker size in pixels; the drawn width and height are this times sizeAspectX and
	/// sizeAspectY.
	/// </summary>
	public float sizeAspect = 40.0f;
	public float sizeAspectX = 1.0f;
	public float sizeAspectY = 1.0f;
	
	/// <summary>
	/// Largest top-left coordinate at which the whole marker still fits on screen, recomputed each
	/// Update.
	/// </summary>
	private float maxX;
	private float maxY;
	
	public float cameraLimit = 20.0f;
	public float alpha = 0.8f;
	
	public GameObject[] nanobotsRelateds;
	/// <summary>
	/// Distance in world units used by CheckExistenceForDistance.
	/// </summary>
	private float distanceToExist = 4.5f;
	
	/// <summary>
	/// Set on the first Update with onScreen true, so the self-destruct timer starts only once and
	/// OnGUI does not draw before a position has been computed.
	/// </summary>
	private bool canShowOnGUI;

	private Camera mainCamera;
	
	// Use this for initialization
	void Start () {
		mainCamera = Camera.mainCamera;		
	}

	void Update () {
		if(!onScreen) {return;}
		
		distance = Vector3.Distance(transform.position, mainCamera.transform.position);
		
		screenPosition = mainCamera.WorldToScreenPoint(transform.position);
		// WorldToScreenPoint measures y up from the bottom, while GUI rectangles measure y down
		// from the top, so y is flipped.
		screenPosition.y = mainCamera.pixelHeight - screenPosition.y;
		
		maxX = mainCamera.pixelWidth - (sizeAspect * sizeAspectX);
		maxY = mainCamera.pixelHeight - (sizeAspect * sizeAspectY);
		
		// Top-left corner that centres the marker on the point. For example, on an 800x600 camera
		// with a 40x40 marker, maxX is 760 and maxY is 560. A point at screen (400, 150) becomes y
		// 450 after the flip, which gives a corner at (380, 430).
		screenPosX = screenPosition.x - (sizeAspect * sizeAspectX ) / 2;
		screenPosY = screenPosition.y - (sizeAspect * sizeAspectY ) / 2;
		
		if(!canShowOnGUI) {
			StartCoroutine(SetTemporalExistence());
			canShowOnGUI = true;
		}
	}
	
	void OnGUI() {
		if(!onScreen) {return;}
		if(!canShowOnGUI) {return;}
		
		// En frente de la camara
		if(screenPosition.z >= 0) {
			if(screenPosX >= 0.0f && screenPosX <= maxX) {
				// Only the fully visible marker is limited by cameraLimit; the edge markers below
				// draw at any distance.
				if (screenPosY >= 0.0f && screenPosY <= maxY && distance <= cameraLimit) {
					// Keeps the current tint and replaces only the alpha; the change stays in
					// effect for later GUI calls in this frame.
					GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
					// A depth of 100 places this script's GUI behind scripts that use a lower
					// depth.
					GUI.depth = 100;
					GUI.DrawTexture(new Rect(
									screenPosX,
									screenPosY,
									sizeAspect * sizeAspectX,
									sizeAspect * sizeAspectY),
									gizmoSelect, ScaleMode.StretchToFill);
				}
				//Fuera de la camara por arriba y debajo
				if(outfrontCameraGizmos) {
					// Horizontally inside but below the bottom limit: pin to the bottom edge at
					// maxY; the next branch pins to the top edge instead.
					if(screenPosY > maxY) {
						GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
						GUI.depth = 100;
						GUI.DrawTexture(new Rect(
										screenPosX,
										maxY,
										sizeAspect * sizeAspectX,
										sizeAspect * sizeAspectY),
										gizmoSelect, ScaleMode.StretchToFill);
					}
					if(screenPosY < 0.0f) {
						GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
						GUI.depth = 100;
						GUI.DrawTexture(new Rect(
										screenPosX,
										0.0f,
										sizeAspect * sizeAspectX,
										sizeAspect * sizeAspectY),
										gizmoSelect, ScaleMode.StretchToFill);
					}
				}
			}
			if(outfrontCameraGizmos) {
				//Fuera de la camara por los lados
				if(screenPosX < 0.0f) {
					if (screenPosY >= 0.0f && screenPosY <= maxY) {
						GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
						GUI.depth = 100;
						GUI.DrawTexture(new Rect(
										0.0f,
										screenPosY,
										sizeAspect * sizeAspectX,
										sizeAspect * sizeAspectY),
										gizmoSelect, ScaleMode.StretchToFill);
					}
				
					if(screenPosY > maxY) {
						GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
						GUI.depth = 100;					
						GUI.DrawTexture(new Rect(
										0.0f,
										maxY,
										sizeAspect * sizeAspectX,
										sizeAspect * sizeAspectY),
										gizmoSelect, ScaleMode.StretchToFill);				
					}
					if(screenPosY < 0.0f) {
						GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
						GUI.depth = 100;
						GUI.DrawTexture(new Rect(
										0.0f,
										0.0f,
										sizeAspect * sizeAspectX,
										sizeAspect * sizeAspectY),
										gizmoSelect, ScaleMode.StretchToFill);				
					}
				}
			
				// Same as the left case, mirrored onto the right edge at maxX.
				if(screenPosX > maxX) {
					if (screenPosY >= 0.0f && screenPosY <= maxY) {
						GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
						GUI.depth = 100;
						GUI.DrawTexture(new Rect(
										maxX,
										screenPosY,
										sizeAspect * sizeAspectX,
										sizeAspect * sizeAspectY),
										gizmoSelect, ScaleMode.StretchToFill);
					}
				
					if(screenPosY > maxY) {
						GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
						GUI.depth = 100;
						GUI.DrawTexture(new Rect(
										maxX,
										maxY,
										sizeAspect * sizeAspectX,
										sizeAspect * sizeAspectY),
										gizmoSelect, ScaleMode.StretchToFill);				
					}
					if(screenPosY < 0.0f) {
						GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
						GUI.depth = 100;
						GUI.DrawTexture(new Rect(
										maxX,
										0.0f,
										sizeAspect * sizeAspectX,
										sizeAspect * sizeAspectY),
										gizmoSelect, ScaleMode.StretchToFill);				
					}
				}
			}
			
		}
		
		// Detras de la camara
		
		if(screenPosition.z < 0 && backCameraGizmos) {				
			// Behind the camera the marker goes to the opposite side. A point right of maxX / 2 is
			// drawn on the left edge, and one at or left of it on the right edge, with y clamped
			// as in front.
			if( screenPosX > maxX / 2) {
				if (screenPosY >= 0.0f && screenPosY <= maxY) {
					GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
					GUI.depth = 100;
					GUI.DrawTexture(new Rect(
									0.0f,
									screenPosY,
									sizeAspect * sizeAspectX,
									sizeAspect * sizeAspectY),
								gizmoSelect, ScaleMode.StretchToFill);
				}
			
				if(screenPosY > maxY) {
					GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
					GUI.depth = 100;
					GUI.DrawTexture(new Rect(
									0.0f,
									maxY,
									sizeAspect * sizeAspectX,
									sizeAspect * sizeAspectY),
									gizmoSelect, ScaleMode.StretchToFill);				
				}
				if(screenPosY < 0.0f) {
					GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
					GUI.depth = 100;
					GUI.DrawTexture(new Rect(
									0.0f,
									0.0f,
									sizeAspect * sizeAspectX,
									sizeAspect * sizeAspectY),
									gizmoSelect, ScaleMode.StretchToFill);				
				}
			}
			
			if(screenPosX <= maxX / 2) {
				if (screenPosY >= 0.0f && screenPosY <= maxY) {
					GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
					GUI.depth = 100;
					GUI.DrawTexture(new Rect(
									maxX,
									screenPosY,
									sizeAspect * sizeAspectX,
									sizeAspect * sizeAspectY),
									gizmoSelect, ScaleMode.StretchToFill);
				}
			
				if(screenPosY > maxY) {
					GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
					GUI.depth = 100;
					GUI.DrawTexture(new Rect(
									maxX,
									maxY,
									sizeAspect * sizeAspectX,
									sizeAspect * sizeAspectY),
									gizmoSelect, ScaleMode.StretchToFill);				
				}
				if(screenPosY < 0.0f) {
					GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
					GUI.depth = 100;
					GUI.DrawTexture(new Rect(
									maxX,
									0.0f,
									sizeAspect * sizeAspectX,
									sizeAspect * sizeAspectY),
									gizmoSelect, ScaleMode.StretchToFill);				
				}
			}
		}		
		
	}
	
	/// <summary>
	/// Every 0.1 s, clears entries whose NBProperties.targetRelated no longer points to this
	/// object, and destroys this object once every entry is null. Entries cleared in one pass are
	/// counted only in the next. With three entries, one already destroyed and two retargeted, the
	/// first pass counts 1 and the second counts 3 and destroys. An empty array matches 0 == 0 and
	/// destroys on the first pass.
	/// </summary>
	IEnumerator CheckExistenceForNB () {
			int nbsDestroyed = 0;
			while(true) {
				for (int i = 0; i < nanobotsRelateds.Length; i++) {
						if(nanobotsRelateds[i] == null) {
							nbsDestroyed++;
						} else {
							NBProperties nbp = nanobotsRelateds[i].GetComponent(typeof(NBProperties)) as NBProperties;
							if(nbp.targetRelated != gameObject) {
								nanobotsRelateds[i] = null;
							}
						}
					}
				if(nbsDestroyed == nanobotsRelateds.Length) {
					Destroy(gameObject);				
				}
				nbsDestroyed = 0;
				yield return new WaitForSeconds(0.1f);	
			}
	}
	
	/// <summary>
	/// Loops every 0.1 s while the flag is true. A null entry or one closer than distanceToExist
	/// sets the flag false, and the first entry at or beyond that distance sets it true and stops
	/// the scan. So the object is destroyed, and the loop exits, only when no entry is that far
	/// away. With an empty array the flag stays true and nothing is destroyed.
	/// </summary>
	IEnumerator CheckExistenceForDistance () {
		bool destroy = true;
		while(destroy) {
			for (int i = 0; i < nanobotsRelateds.Length; i++) {
					if(nanobotsRelateds[i] == null) {
						destroy = false;
					} else {
						if(Vector3.Distance(gameObject.transform.position, nanobotsRelateds[i].transform.position) >= distanceToExist) {
							destroy = true;
							break;
						}  else {
							destroy = false;
						}
				}
			}
		if(!destroy) {
			Destroy(gameObject);				
		}
		yield return new WaitForSeconds(0.1f);	
		}
	}
	
	/// <summary>
	/// Started once from Update; after one second it destroys this object regardless of the other
	/// checks.
	/// </summary>
	IEnumerator SetTemporalExistence () {
		yield return new WaitForSeconds(1.0f);
		Destroy(gameObject);
	}
}
