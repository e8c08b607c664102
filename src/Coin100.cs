using UnityEngine;

public class Coin100 : MonoBehaviour {
    private int PointX, PointY, PointZ;
    public int AddScore = 200;
    public int RotateSpeed = 2;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // PointX, PointY and PointZ stay zero, so this turns RotateSpeed degrees about y each
        // frame, faster at higher frame rates.
        transform.Rotate(new Vector3(PointX, PointY + RotateSpeed, PointZ));
    }

    /// <summary>
    /// Any collision scores, not just the car.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision2D)
    {
        Global.Score += AddScore;
        Destroy(gameObject);
    }
}
