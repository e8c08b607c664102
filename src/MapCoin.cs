using UnityEngine;

public class MapCoin : MonoBehaviour {

	/// <summary>
	/// Plain data holders with no behaviour here.
	/// </summary>
	public int MapCoin1=0;
	public int CarCoin1=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
