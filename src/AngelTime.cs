using UnityEngine;
using UnityEngine.UI;

public class AngelTime : MonoBehaviour {
    /// <summary>
    /// Total flips across all streaks; this class never resets it.
    /// </summary>
    public static int TimeAll = 0;
    private int FlyTime;
    public Text b;
    private int All;
	void Start () {
        All = 0;
        transform.GetComponent<Text>().enabled = false;
    }
	
	// Update is called once per frame
	void Update () {

        if (AngleV.AngleVAll)
        {
            // The flag is set in a physics step, which not every frame has, so it is taken here
            // once counted.
            AngleV.AngleVAll = false;
            TimeAll++;
            All++;
            // Each flip restarts the 60-frame display window. When the window runs out, the streak
            // count All goes back to 0.
            FlyTime = 60;
            transform.GetComponent<Text>().enabled = true;
            b.text = All + "×FLIP";
            Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Play();
        }
        if(FlyTime>0)
        {
            FlyTime--;
        }
        else if(FlyTime==0)
        {
            All = 0;
            transform.GetComponent<Text>().enabled = false;
        }

    }
}
