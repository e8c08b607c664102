/*
 * Moves the main camera back along z as the car's horizontal speed rises, so faster driving widens
 * the view, up to a distance of 20.
 */
using UnityEngine;

public class CameraSpeed : MonoBehaviour {
    public Drive drive;
    private float delTime;
    private const float SpeedAdd = 0.05f;
    private Vector3 oldpostion;
    private float newZ;
    private float OldSpeed;
    private float SpeedNow;
    private float SpeedAll;
    private float SpeedPlus = 0.01f;
    void Start () {
        oldpostion = Camera.main.transform.position;
        newZ = Mathf.Abs(oldpostion.z);
        OldSpeed = oldpostion.z;
    }
	void Update () {
        delTime += Time.deltaTime;
        // Below 20 units per second on x, SpeedPlus keeps its last value, which starts at 0.01, so
        // the last trend keeps running.
        if (Mathf.Abs(drive.rigid.velocity.x) > 20)
        {   
            if( Mathf.Abs(drive.rigid.velocity.x) - SpeedNow>0)
            {
                SpeedPlus = SpeedAdd;
            }
            else if(Mathf.Abs(drive.rigid.velocity.x) - SpeedNow == 0)
            {
                SpeedPlus = 0;
            }
            else
            {
                SpeedPlus = -SpeedAdd;
            }
        }
        // With SpeedPlus at 0.05, a start z of -10 and 60 accelerating frames give 3 + 10 = 13, so
        // z becomes -13.
        SpeedAll += SpeedPlus;
        if (SpeedAll < 0) SpeedAll = 0;
        newZ = SpeedAll + Mathf.Abs(OldSpeed);
        SpeedNow = Mathf.Abs(drive.rigid.velocity.x);
        if (newZ > 20) newZ = 20;
        // A Lerp factor of 1 returns the target itself, so the camera jumps straight to the new z.
        Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -newZ), 1f);


    }
}
