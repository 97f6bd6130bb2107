using UnityEngine;

public class Score_GUILabels : MonoBehaviour 
{
	public GUIStyle btnStyle;
}
