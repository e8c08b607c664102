using UnityEngine;

public class FixRotation : MonoBehaviour
{
    Vector3 right;
    // Use this for initialization
    void Start()
    {
        // Captures the sideways axis once, so later rotation applied elsewhere cannot change it.
        right = transform.right;
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame to undo any turning made since the last frame.
        transform.right = right;
    }
}
