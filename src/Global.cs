using UnityEngine;
using Newtonsoft.Json;


/// <summary>
/// Run and save state shared between scenes.
/// </summary>
public static  class  Global 
{

	//current meter

		public static float Meters;


	//current target

	public static float aim;

	//current best number

	public static float best;

	//current coin

	public static int Score;

	//oil

	public static float Oil;

	//these all store user data, include coins, grade.

	public static UserData myUserData=null;

	//current UI object

	public static GameObject UI=null;

	//select map

	public static int SelectMapID=0;

	public static int SelectCarID=0;


	//current UI

	public static string CurrentUI="SelectMap";

	//Reason of Geme Over

	public static int DieNum;

	public static CarStatusEnum CarStatus=CarStatusEnum.None;

	public static int AIM=400;


	/// <summary>
	/// The results screen shows this texture as the car photo.
	/// </summary>
	public static Texture2D Photo=new Texture2D(512,512);




	//gameover=true

	public static void GameOver()
	{
		CurrentUI="GameOver";

		SelectCarID=1;

		CarStatus=CarStatusEnum.None;

		// timeScale 0 freezes physics and stops FixedUpdate, and Time.deltaTime becomes 0, which
		// halts fuel burn.
		Time.timeScale=0f;

		Drive.CarDeath=false;
		
		
		// Without a UIManager object, the game returns to the map selection by reloading
		// "LoadScene".
		if(UI!=null)
		{
			
			UI.GetComponent<UIManager>().SetCurrentUI="GameOver";
		}
		else
		{
			CurrentUI="SelectMap";
			
			Application.LoadLevel("LoadScene");
		}


	}

	//the funciton will follow the select car to get upgrade 


	public static Car GetCurrentCar()
	{
		
		// myUserData must be loaded before this is called.
		foreach(Car car in myUserData.carList)
		{
			if(car.carID==SelectCarID)
			{
				return car;
			}
		}

		return null;
	}

	//load data user

	public static void LoadUserData()
	{
		string data = PlayerPrefs.GetString ("UserData");


		// With no save, defaults are created: one car, ID 1, with all upgrades at level 1, and one
		// map, ID 0, with best distance 0.
		if(data == string.Empty || data == null)

		{

			myUserData=new UserData();

			myUserData.coin=0;

			

			for(int i=1;i<2;i++)

			{

			Car car=new Car();

			car.carID=i;

			car.Level_0=1;

			car.Level_1=1;

			car.Level_2=1;

			car.Level_3=1;

			

			myUserData.carList.Add(car);

			}



			for(int i=0;i<1;i++)

			{

			Map map=new Map();

			map.mapID=i;

			map.bestDistance=0;

			

			myUserData.mapList.Add(map);

			}

		}

		else

		{

			

			myUserData = JsonConvert.DeserializeObject<UserData>(data);

		}

	}

	//save data user

	public static void SaveUserData()

	{
		


		// All user data is stored as one JSON string under a single PlayerPrefs key.
		string data = JsonConvert.SerializeObject (myUserData);

		


		PlayerPrefs.SetString("UserData",data);

	}

	public static void AddUserCoin(int addCoin)
	{

		myUserData.coin+=addCoin;

		SaveUserData()
;
	}


}
