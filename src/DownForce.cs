/*
 * Adds no behaviour: both Unity callbacks are empty.
 */
using UnityEngine;

public class DownForce : MonoBehaviour {
	void Start () {
	
	}
	

	void Update () {
	
	}
}
