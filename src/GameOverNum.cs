/*
 * Fills the game-over screen. Start banks the run's Score into the saved coins, plays or stops the
 * screen's sound by setting, shows the captured photo and picks a death image from Global.DieNum.
 * Each frame, Update writes the run's stats and raises the selected map's best distance, saving
 * when it does. OnEnable requests an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverNum : MonoBehaviour
{

	public Text Distance;

	public Text Coins;

	public Text AirTime;

	public Text Flip;

	public RawImage DieReason;

	public RawImage RawImage;


    void Start()
    {

		Global.myUserData.MusicPlay_1=0;
		// Coins are added here without a save; Global.SaveUserData runs only when Update raises a
		// best distance.
		Global.myUserData.coin+=Global.Score;

		if(Global.myUserData.SoundPlay==0)
		{
			transform.GetComponent<AudioSource>().Stop();
		}
		
		if(Global.myUserData.SoundPlay==1)
		{
			transform.GetComponent<AudioSource>().Play();
		}

		RawImage.texture=Global.Photo;

		if(Global.DieNum==0)
		{
			DieReason.texture=(Texture2D)Resources.Load("Brokenneck");
		}
		else if(Global.DieNum==1)
		{
			DieReason.texture=(Texture2D)Resources.Load("crash");
		}
		else if(Global.DieNum==2)
		{
			DieReason.texture=(Texture2D)Resources.Load("outoffuel");
		}
		else if(Global.DieNum==3)
		{
			DieReason.texture=(Texture2D)Resources.Load("turnover");
		}

    }

	
	void OnEnable () 
	{
		ZYADManager.instance.ShowInterstitial();
	}
	
	
	void Update()
	{

		Distance.text="DISTANCE : "+Global.Meters.ToString("0")+"m";

		Coins.text="COINS : "+Global.Score.ToString();

		AirTime.text="AIR TIME : "+Drive.AirTimeCount;

		Flip.text="FLIP : "+AngelTime.FlipCount;


       System.Collections.Generic.List<Map> mapList=Global.myUserData.mapList;

		foreach(Map map in mapList)
		{
			if(map.mapID==Global.SelectMapID)
			{
				if(Global.Meters>map.bestDistance)
				{
					map.bestDistance=(int)Global.Meters;
					
					Global.SaveUserData();

					break;
					
				}
			}
		}
	}
}
