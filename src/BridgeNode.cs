using UnityEngine;

public class BridgeNode : MonoBehaviour {

    /// <summary>
    /// Set by BridgeBuilder to link neighbouring planks or fix the ends.
    /// </summary>
    public DistanceJoint2D leftJoint;
    public DistanceJoint2D rightJoint;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
