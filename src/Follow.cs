/*
 * Moves this object each frame to keep the gap it had from its target when assigned.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

    public GameObject c;
    Vector3 offset;
    void Start()
    {
        if (c == null)
        {
            return;
        }
        
        offset = transform.position - c.transform.position;
    }

    public void SetTarget(GameObject c)
    {
        this.c = c;

        // Recapture the gap so switching targets does not jump this object.
        offset = transform.position - c.transform.position;
    }


	// Update is called once per frame
	void Update ()
    {
        if (c == null)
        {
            return;
        }

        transform.position = c.transform.position + offset;

	}
}
