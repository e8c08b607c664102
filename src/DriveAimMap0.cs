using UnityEngine;

/// <summary>
/// Unity only treats an instance Start as a message, so this static Start never runs automatically.
/// </summary>
public class DriveAimMap0 : MonoBehaviour {
	
	// Use this for initialization
	public static void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {

	
	}

    


}
