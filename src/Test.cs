using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Logs press and release, for wiring UI events.
	/// </summary>
	public void Pressed()
	{
		Debug.Log("Press");
	}

	public void Unpressed()
	{
		Debug.Log("up");
	}
}
