using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// In-run HUD: distance against the current goal, fuel bar, score, and goal bonuses.
/// </summary>
public class GameUI_Data : MonoBehaviour
{


	public Text meters;
	public Image oil;
	public Text score;

	public int Best_0;
	public int Best_1;
	public int Best_2;
	public int Best_3;

	public int[] distance;
	public int[] distance_1;
	public int AimNum_1;
	public int i ;
	
	
	// Use this for initialization
	void Start()
	{
		// Meters is reset here because Drive only ever raises it.
		Global.Meters=0;

		// The goal index starts at the selected map's saved goal.
		foreach(Map map in Global.myUserData.mapList)
		{
			if(map.mapID==Global.SelectMapID)
			{
				i=System.Array.IndexOf(distance,map.AimNum);
			}
		}


	}



	// Update is called once per frame
	void Update()
	{

		oil.fillAmount=Global.Oil;

		score.text="Score："+Global.Score.ToString();
		
		SetBest();
		
	}

	public void SetBest()
	{
		
		System.Collections.Generic.List<Map> mapList=Global.myUserData.mapList;
		
		foreach(Map map in mapList)
		{
			if(map.mapID==Global.SelectMapID)
			{
				AimNum_1=map.AimNum;
				
				// Passing the goal pays distance_1[i] into the saved coins and moves the goal to
				// distance[i + 1]. The two arrays run in parallel, indexed by i; past the last goal
				// i runs off the end and nothing more is paid in this run. No bonus is paid at
				// 4001 m or beyond.
				if(Global.Meters>map.AimNum&&Global.Meters<4001&&i<distance.Length)
				{
					Global.myUserData.coin+=distance_1[i];
					
					if(i+1<distance.Length)
					{
						map.AimNum=distance[i+1];
						
						AimNum_1=map.AimNum;
						
					}

					i++;
					
					Global.SaveUserData();
					
				}
				
				// Only maps 0 to 3 update the distance text.
				if(map.mapID==0)
				{
					Best_0=map.bestDistance;
					meters.text=Global.Meters.ToString("0")+"m/"+AimNum_1.ToString("0")+"m(Best:"+Best_0+"m)";
					
				}
				else if(map.mapID==1)
				{
					Best_1=map.bestDistance;
					meters.text=Global.Meters.ToString("0")+"m/"+AimNum_1.ToString("0")+"m(Best:"+Best_1+"m)";
					
				}
				else if(map.mapID==2)
				{
					Best_2=map.bestDistance;
					meters.text=Global.Meters.ToString("0")+"m/"+AimNum_1.ToString("0")+"m(Best:"+Best_2+"m)";
				}
				else if(map.mapID==3)
				{
					Best_3=map.bestDistance;
					meters.text=Global.Meters.ToString("0")+"m/"+AimNum_1.ToString("0")+"m(Best:"+Best_3+"m)";

					
				}
			}
		}
	}
	
}
