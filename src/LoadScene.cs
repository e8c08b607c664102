using UnityEngine;

public class LoadScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    if(Global.CurrentUI == "GameUI")
        {
            // A SelectMapID of 3 loads the scene named "map3".
            Application.LoadLevel("map" + Global.SelectMapID.ToString());
        } 
        else
        {
            Application.LoadLevel("UI");
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
