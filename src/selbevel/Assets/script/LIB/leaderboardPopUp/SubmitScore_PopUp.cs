using UnityEngine;

public class SubmitScore_PopUp : MonoBehaviour 
{
	public bool facebookCancel_Counter;
}
