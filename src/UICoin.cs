using UnityEngine;
using UnityEngine.UI;

public class UICoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed each frame so the display follows any change to the coin count.
		GetComponent<Text> ().text = Global.myUserData.coin.ToString ();
	}
}
