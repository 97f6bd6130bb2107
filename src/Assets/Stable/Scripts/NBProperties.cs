using UnityEngine;

public class NBProperties : MonoBehaviour {
	
	public GameObject targetRelated;
}
