using UnityEngine;

public class Shadow : MonoBehaviour {

	// Use this for initialization
	Vector3 offset;
	void Start () {
		// Offset is captured once, so the shadow follows the parent without its rotation.
		offset=transform.position-transform.parent.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position=transform.parent.position+offset;
		transform.forward=new Vector3(0,-1,0);
	}
}
