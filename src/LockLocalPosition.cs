/*
 * Keeps the object at the local position it had in Start and holds its local z angle between 15
 * and 165 degrees, both every physics step and every frame; touching a collider named as a map or
 * bridge piece sets Drive's static death fields.
 */
using UnityEngine;

public class LockLocalPosition : MonoBehaviour {

	Vector3 pos;
	// Use this for initialization
	void Start () {
		pos = transform.localPosition;
	}

	// Update is called once per frame
	void FixedUpdate() {
		transform.localPosition = pos;
		// Angles below 15 or above 300 snap to 15, so a wrapped 350 goes to 15, while 200 falls
		// through to the next check and becomes 165.
		if(transform.localEulerAngles.z<15 || transform.localEulerAngles.z>300 )
			transform.localEulerAngles=new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,15);
		if(transform.localEulerAngles.z>165)
			transform.localEulerAngles=new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,165);
	}
	
	void Update() {
		transform.localPosition = pos;
		if(transform.localEulerAngles.z<15 || transform.localEulerAngles.z>300 )
			transform.localEulerAngles=new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,15);
		if(transform.localEulerAngles.z>165)
			transform.localEulerAngles=new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,165);
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.name=="Map0"||other.name=="Map1"||other.name=="Map2"||other.name=="Map3"||other.name=="BridgePart(Clone)")
		{
			Drive.DeathTime=170;
			Drive.CarDeath=true;
		}
	}
}
