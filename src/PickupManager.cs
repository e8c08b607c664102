/*
 * Lays out oil pickups and coins along 100 columns of ground whenever SetPoint is assigned. Each
 * column turns a rising score into a random coin value, splits that value into large, medium and
 * small coins, and places them on the ground found by downward raycasts.
 */
using UnityEngine;

public class PickupManager : MonoBehaviour {
     int nScore=0;
	int nRand=0;
	int nRandResult=0;
	int nScoreResult=0;
	int nScore25=0;
	int nScore200=0;
	int nScore1000=0;
	int nLong1000=0;
	int nLong200=0;
	int nLong25=0;
	int CoinPoint=0;
	Vector3 newScale = new Vector3( 2, 2, 2 ); // 100% increase

	/// <summary>
	/// The setter stores the value and then runs BuildPoint, so each assignment spawns another full
	/// set of pickups.
	/// </summary>
	public int SetPoint
	{
		get{
			return CoinPoint;
		}
		set
		{
			CoinPoint=value;
			BuildPoint();
		}
	}

	// Use this for initialization
	void Start () {
		
		SetPoint=0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void BuildPoint()
	{
		for(int i=0;i<100;i++)
		{
			// nScore is never reset, so it grows 100 per column and keeps growing on later
			// BuildPoint calls; column i is probed at x=i*50+50.
			nScore=nScore+100;
			nRand=nScore/25;
			// Unity's int Random.Range excludes its upper bound: at i=0, nRand=4 gives 1..6, and 6
			// becomes 150, which is six 25-unit coins.
			if(nRand<=10)
				nRandResult=Random.Range(nRand-3,nRand+3);
			else if(nRand<=100&&nRand>10)
				nRandResult=Random.Range(nRand-10, nRand+10);
			else if(nRand<=200&&nRand>100)
				nRandResult=Random.Range(nRand-50, nRand+50);
			else if(nRand>200)
				{
					nRand=220;
					nRandResult=Random.Range(nRand-100, nRand+100);
				}
			// At nScore 5000, nRand=200 draws 150..249; a result of 200 gives 5000, which splits
			// into five 1000-unit coins and nothing smaller.
			nScoreResult=nRandResult*25;
			nScore1000=nScoreResult/1000;
			nScoreResult=nScoreResult%1000;
			nScore200=nScoreResult/200;
			nScoreResult=nScoreResult%200;
			nScore25=nScoreResult/25;

			// The ray starts at y=100, reaches 500 units down and hits only layer 30; oil goes on
			// every third column that finds ground.
			RaycastHit2D groundHit =Physics2D.Raycast(new Vector2(i*50+50,100),new Vector2(0,-1),500,1<<30);
			if(groundHit.collider!=null&&i%3==0)
			{
				GameObject oilObject=Instantiate( Resources.Load("oil")) as GameObject;
				oilObject.transform.position=groundHit.point+new Vector2(0,2.3f);
			}
			// Each coin takes 3 units of x, so nLong1000 and nLong200 shift each later
			// denomination right of the coins already placed in the column.
			nLong1000=nScore1000*3;
			for(int j=0;j<nScore1000;j++)
			{
				RaycastHit2D coinHit=Physics2D.Raycast(new Vector2(i*50+50+3+j*3,100),new Vector2(0,-1),500,1<<30);
				if(coinHit.collider!=null)
				{
					GameObject coinObject = Instantiate(Resources.Load("gold500A")) as GameObject;
					coinObject.transform.localScale=Vector3.Scale(coinObject.transform.localScale,newScale);
					coinObject.transform.position = coinHit.point+new Vector2(0,1.8f);
				}
			}

		   if(nScore200!=0)
			{
				for(int j=0;j<nScore200;j++)
				{
					RaycastHit2D coinHit=Physics2D.Raycast(new Vector2(i*50+50+3+j*3+nLong1000,100),new Vector2(0,-1),500,1<<30);
					nLong200=nScore200*3+nLong1000;
					if(coinHit.collider!=null)
					{
						GameObject coinObject = Instantiate(Resources.Load("gold200A")) as GameObject;
						coinObject.transform.localScale=Vector3.Scale(coinObject.transform.localScale,newScale);
						coinObject.transform.position = coinHit.point+new Vector2(0,1.8f);
					}
				}
		   }
		   else
			{
					nLong200=nLong1000;
			}
			for(int j=0;j<nScore25;j++)
			{
				RaycastHit2D coinHit=Physics2D.Raycast(new Vector2(i*50+50+3+j*3+nLong200,100),new Vector2(0,-1),500,1<<30);
				if(coinHit.collider!=null)
				{
					GameObject coinObject = Instantiate(Resources.Load("gold100A")) as GameObject;
					coinObject.transform.localScale=Vector3.Scale(coinObject.transform.localScale,newScale);
					coinObject.transform.position = coinHit.point+new Vector2(0,1.8f);
				}
			}
		}
	}
}
