/*
 * A collectible coin that spins only while a camera sees it. When the selected car's collider
 * enters its trigger, it adds CoinMoney to Global.Score, destroys itself, and plays or stops the
 * shared coin sound depending on the sound setting.
 */
using UnityEngine;

public class Coin20 : MonoBehaviour {

    public int RotateSpeed = 4;
    private int PointX, PointY, PointZ;
    private int MoveLong;
    public int CoinMoney = 100;
    private int AddScore;

    private bool RoundThis;
    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        if(RoundThis)
        {
            // PointX, PointY and PointZ are never assigned and stay 0, so each frame rotates the
            // coin by RotateSpeed degrees around z only.
            transform.Rotate(new Vector3(PointX, PointY, PointZ + RotateSpeed));
        }
        
	}
    void OnBecameVisible()
    {
        RoundThis = true;
    }
    void OnBecameInvisible()
    {
        RoundThis = false;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Matches by name, so the car object must be named "v" followed by the selected id, for
        // example v3 for id 3.
        if (other.name == "v" + Global.SelectCarID)
        {
            Global.Score += CoinMoney;
            // Destroy takes effect at the end of the frame, so the sound code below still runs.
            Destroy(gameObject);
            if (Global.myUserData.SoundPlay == 1)
            {
                Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Play();
            }
            if (Global.myUserData.SoundPlay == 0)
            {
                Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Stop();
            }
        }
    }
}
