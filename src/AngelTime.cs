using UnityEngine;
using UnityEngine.UI;

public class AngelTime : MonoBehaviour {
    /// <summary>
    /// Total flips across all streaks; this class never resets it.
    /// </summary>
    public static int FlipCount = 0;
    private int ShowTime;
    public Text b;
    private int Streak;
	void Start () {
        Streak = 0;
        transform.GetComponent<Text>().enabled = false;
    }
	
	// Update is called once per frame
	void Update () {

        if (AngleV.Flipped)
        {
            // The flag is set in a physics step, which not every frame has, so it is taken here
            // once counted.
            AngleV.Flipped = false;
            FlipCount++;
            Streak++;
            // Each flip restarts the 60-frame display window. When the window runs out, the Streak
            // goes back to 0.
            ShowTime = 60;
            transform.GetComponent<Text>().enabled = true;
            b.text = Streak + "×FLIP";
            Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Play();
        }
        if(ShowTime>0)
        {
            ShowTime--;
        }
        else if(ShowTime==0)
        {
            Streak = 0;
            transform.GetComponent<Text>().enabled = false;
        }

    }
}
