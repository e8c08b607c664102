/*
 * Shows an "AIR TIME" bonus label, driven each frame by the static Drive.AddFlyCoin value, and
 * hides it 40 frames after that value returns to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class AirTime : MonoBehaviour {
    private int ShowTime;
    private bool ShowAirTime;
    private int FlyTime;
    public GameObject a;
    public Text b;
    void Start () {
        ShowTime = 0;
        FlyTime = 0;
        transform.GetComponent<Text>().enabled = false;
    }
    void Update () {
        // Any nonzero value restarts the 40-frame countdown, so a bonus held for several frames
        // keeps ShowTime at 40.
        if (Drive.AddFlyCoin != 0) ShowTime = 40;
        if(Drive.AddFlyCoin == 1)
        {
            // Only value 1 turns the label on; values 2 to 4 change its text but leave it enabled
            // or disabled as it was.
            transform.GetComponent<Text>().enabled = true;
            b.text ="AIR TIME"+"\n"+"+"+"25";
        }else if(Drive.AddFlyCoin == 2)
        {
            b.text = "AIR TIME" + "\n" + "+" + "100";
        }else if (Drive.AddFlyCoin == 3)
        {
            b.text = "AIR TIME" + "\n" + "+" + "200";
        }
        else if (Drive.AddFlyCoin == 4)
        {
            b.text = "AIR TIME" + "\n" + "+" + "500";
        }
        else if (Drive.AddFlyCoin == 0)
        {
            ShowTime--;
            if (ShowTime == 0) transform.GetComponent<Text>().enabled = false;
        }
    }
}
