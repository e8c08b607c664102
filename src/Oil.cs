using UnityEngine;

public class Oil : MonoBehaviour {
	int PointX;
	int PointY;
	int PointZ;
	bool RoundThis;
	// Use this for initialization
	int RotateSpeed=3;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		if(RoundThis==true)
		{
			// PointX, PointY and PointZ stay zero, so this spins about y by RotateSpeed degrees
			// per frame.
			transform.Rotate(new Vector3(PointX,PointY+RotateSpeed,PointZ));
		}
	}

	void OnBecameVisible()
	{
		// Spinning starts the first time the can is seen and never stops.
		RoundThis=true;
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		// Only the selected car, named "v" plus its id, refills fuel to 1.
		if(other.name=="v"+Global.SelectCarID)
		{
			Global.Oil=1f;
			Destroy(this.gameObject);
		}
	}
}
