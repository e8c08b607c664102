using UnityEngine;

public class Look : MonoBehaviour {

	public GameObject Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		 if(Target!=null)
			{	
				// Points the local x axis at the target; skipped while no target is set.
				Vector3 lookat = Target.transform.position-transform.position;
				lookat.Normalize();
				transform.right=lookat;
			}
		 
	}
}
