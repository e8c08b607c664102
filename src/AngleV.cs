/*
 * Detects a flip in physics steps from the z rotation, reports it through the static Flipped flag
 * and adds 1000 to Global.Score per flip.
 */
using UnityEngine;

public class AngleV : MonoBehaviour {
    public static bool Flipped = false;
    private int AngleNowAndOld;
    private float Angle;
    private float AngleOld;
    private float AngleAll;
    private int nTime;
    private int nTime2;
    private bool bAngle180, bAngle181;
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
    void FixedUpdate()
    {
        AngleNowAndOld++;
        // Cleared at the start of every physics step, so other scripts can see a flip only until
        // the next FixedUpdate.
        Flipped = false;

        if ((System.Math.Abs(transform.eulerAngles.z - 180) < 20))
        {
            bAngle180 = true;
            nTime++;
            if (nTime > 30) {
                nTime = 0;
            }
        }
        // A flip counts when z comes within 20 degrees of 270 while the 180 phase is armed and
        // nTime is between 1 and 29.
        if (nTime < 30 && nTime != 0 && bAngle180 == true)
        {
            if ((System.Math.Abs(transform.eulerAngles.z - 270) < 20))
            {
                nTime = 0;
                bAngle180 = false;                
                Flipped = true;
                Global.Score += 1000;
            }
        }
    }
}
