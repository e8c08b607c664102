/*
 * Splits the line from this object to EndPoint into Step equal segments and spawns a BridgePart
 * prefab at each segment's midpoint. Neighbouring parts are chained through their BridgeNode
 * distance joints, linked at their facing edges. The first part is pinned to the start point, and
 * with more than one step the last is pinned to the end point.
 */
using UnityEngine;

public class BridgeBuilder : MonoBehaviour {

    public int Step;
    public float StepDistance;
    public GameObject EndPoint;
	// Use this for initialization
	void Start () {
        //Basic setup
        Vector3 start_position = transform.position;
        Vector3 end_position = EndPoint.transform.position;
        // Example: start (0,0,0), end (10,0,0) and Step 5 give step (2,0,0) and width 2.
        Vector3 step = (end_position - start_position) / Step;

        float width = step.magnitude;

        BridgeNode prevnode = null;

        for(int i = 0; i < Step; ++i)
        {
            //This is for setting the size and position of the next parts
            Vector3 lp = start_position + i * step;
            // With i=1 the segment runs (2,0,0) to (4,0,0), so the part sits at (3,0,0).
            Vector3 rp = lp + step;
            Vector3 middle_pos = (lp + rp) * 0.5f;

            // Now, real instantiation happens here
            GameObject obj = Instantiate(Resources.Load("BridgePart"), middle_pos, Quaternion.identity) as GameObject;
            obj.transform.localScale = new Vector3(width + StepDistance, 0.4f, 10);
            BridgeNode node = obj.GetComponent<BridgeNode>();
            if(prevnode!=null)
            {
                prevnode.rightJoint.connectedBody = obj.GetComponent<Rigidbody2D>();
                node.leftJoint.connectedBody = prevnode.GetComponent<Rigidbody2D>();
                // Anchors of ±0.5 are in local space, so they fall on the part's scaled left and
                // right edges.
                node.leftJoint.anchor = new Vector2(-0.5f, 0.0f);
                node.leftJoint.connectedAnchor = new Vector2(0.5f, 0.0f);
                node.leftJoint.distance = StepDistance;

                prevnode.rightJoint.anchor = new Vector2(0.5f, 0.0f);
                prevnode.rightJoint.connectedAnchor = new Vector2(-0.5f, 0.0f);
                prevnode.rightJoint.distance = StepDistance;

                if(i==Step-1)
                {
                    // With no connected body, this anchor is a world point, pinning the last part
                    // to the bridge end.
                    node.rightJoint.connectedAnchor = rp;
                }
            }
            else
            {
                // Pins the first part's left edge to the world start point.
                node.leftJoint.connectedAnchor = lp;
                node.leftJoint.distance = StepDistance;
            }
            prevnode = node;
        }
    }
	
	// Update is called once per frame
	void Update () {
	}
}
