/*
 * Runs the menu and in-game pages for choosing, buying and upgrading cars and maps. Each direct
 * child of this object is a page keyed by its name, and assigning SetCurrentUI records the name in
 * Global.CurrentUI, runs that page's setup in InitUI and switches pages in ShowUI. Choices flow
 * from SelectMap and SelectCar into Global.SelectMapID and Global.SelectCarID. Upgrades pass
 * through CarUpgrade, UpdataCarImage and Coinselect to ClickDetermine, with ImageNum, LevelNum and
 * coinNum carrying the choice between those calls. Purchases and upgrades change Global.myUserData
 * and save it, while starting, restarting or leaving a run resets shared Global and Drive state
 * and reloads LoadScene.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;

/// <summary>
/// ShowUI indexes pages by exact name, so children named SelectMap, SelectCar and UpgradeCar must
/// exist whenever one of the BuyMap, BuyCar or LevelUp popups is shown.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Part icons on the upgrade page; InitUI_UpgradeCar fills them from the first four sprites of
    /// carData.costpart_1.
    /// </summary>
    public Image Button_image1;

    public Image Button_image2;

    public Image Button_image3;

    public Image Button_image4;

    /// <summary>
    /// On the upgrade page each part has a level label, a price label and a name label: part 1 uses
    /// text_1, text and text_14, part 2 text_3, text_2 and text_15, part 3 text_5, text_4 and
    /// text_16, part 4 text_7, text_6 and text_17.
    /// </summary>
    public Text text;

    public Text text_1;

    public Text text_2;

    public Text text_3;

    public Text text_4;

    public Text text_5;

    public Text text_6;

    public Text text_7;

    /// <summary>
    /// text_8 and text_9 hold the LevelUp popup's message and button caption; text_10 and text_13
    /// do the same for the map purchase popup, and text_11 and text_12 for the car purchase popup.
    /// </summary>
    public Text text_9;

    public Text text_10;

    public Text text_11;

    public Text text_12;

    public Text text_13;
    public Text text_14;
    public Text text_15;

    public Text text_16;

    public Text text_17;

    /// <summary>
    /// text_18 to text_20 are cleared and text_21 to text_23 receive a map name once maps 1 to 3
    /// are owned; text_24 to text_28 are cleared once cars 2 to 6 are owned.
    /// </summary>
    public Text text_18;
    public Text text_19;
    public Text text_20;
    public Text text_21;
    public Text text_22;
    public Text text_23;
    public Text text_24;
    public Text text_25;
    public Text text_26;
    public Text text_27;
    public Text text_28;


    /// <summary>
    /// Set to 1 by UpdataCarImage when an upgrade costs more than the player has, or by
    /// BuyCoinConfirm; ClickDetermine then opens the BuyCoin page.
    /// </summary>
    public int BuyCoin = 0;//确认购买金币＆切换按钮状态
    /// <summary>
    /// Set to 1 by SelectCar_RightButton when coins are short; while it is 1 and coins stay short,
    /// ClickCarBuy opens the BuyCoin page instead of buying.
    /// </summary>
    public int BuyCarCoin = 0;//确认购买车
    /// <summary>
    /// Set to 1 by SelectMap when coins are short; while it is 1 and coins stay short, ClickMapBuy
    /// opens the BuyCoin page instead of buying.
    /// </summary>
    public int BuyMapCoin_1 = 0;
    /// <summary>
    /// Read by SelectMap from the MapCoin component on the chosen map button and deducted by
    /// ClickMapBuy.
    /// </summary>
    public int Mapcoin_3;//地图价格
    /// <summary>
    /// Read by SelectCar from the MapCoin component on the chosen toggle and deducted by
    /// ClickCarBuy.
    /// </summary>
    public int CarCoin_3;//汽车价格
    public int MapNum = 0;//地图名
    public int CarNum = 0;//汽车名
    /// <summary>
    /// Page to return to from the coin page: 1 is SelectMap, 2 SelectCar, 3 UpgradeCar. InitUI or
    /// BuyCoinOption sets it and CoinBack reads it.
    /// </summary>
    public int NameNum;
    public int BueCoin;
    /// <summary>
    /// Taken from the car preview spawned at CarPoint; its cost arrays and part names drive every
    /// price and level limit on the upgrade pages.
    /// </summary>
    public CarData carData;
    public GameObject Music;  //建立公开变量
    public GameObject Sound;  //建立公开变量
    public GameObject Back;   //建立公开变量
    public GameObject MapButton1;
    public GameObject MapButton2;
    public GameObject MapButton3;
    public GameObject CarButton1;
    public GameObject CarButton2;
    public GameObject CarButton3;
    public GameObject CarButton4;
    public GameObject CarButton5;
    public GameObject Button_up1;
    public GameObject Button_up_2;
    public GameObject Button_up_3;
    private GameObject selectCarG;
    /// <summary>
    /// Spawn position of the car preview; Start looks it up by name only when the loaded scene is
    /// named UI.
    /// </summary>
    public GameObject CarPoint;
    /// <summary>
    /// Part, 1 to 4, chosen by the last CarUpgrade call; ClickDetermine upgrades that part.
    /// </summary>
    private int ImageNum;
    /// <summary>
    /// Held flags, 1 while held and 0 after release, for the advance and retreat controls, so
    /// releasing one while the other is held restores the other's CarStatus.
    /// </summary>
    private int ButtonAdvanceState = 0;
    private int ButtonRetreatState = 0;
    public Text text_8;
    /// <summary>
    /// LevelNum, coinNum and MaxNum carry the chosen part's current level, its next price and its
    /// level limit from UpdataCarImage and Coinselect to ClickDetermine.
    /// </summary>
    private int LevelNum;
    private int coinNum;
    private int MaxNum;
    /// <summary>
    /// Best-distance labels for maps 0 to 3 on the map page; BestSeleCar and BestCarUpdata show the
    /// selected map's best on the car and upgrade pages.
    /// </summary>
    public Text Best_0;
    public Text Best_1;
    public Text Best_2;
    public Text Best_3;
    public Text BestSeleCar;
    public Text BestCarUpdata;


    /// <summary>
    /// Pages by child name, filled once in Start and used by ShowUI for all switching.
    /// </summary>
    private Dictionary<string, GameObject> UITable = new Dictionary<string, GameObject>();



    // Use this for initialization
    void Start()
    {
        // Registers each direct child as a page under its name. Dictionary.Add throws on a
        // duplicate key, so sibling pages need unique names. This has to come before the first
        // page switch, because ShowUI ignores names that are not in the table.
        foreach (Transform child in this.transform)
        {
            UITable.Add(child.name, child.gameObject);

        }
        // Reopens the page stored in Global.CurrentUI, which the scene-loading buttons such as
        // UpgradeCar_RightButton set before loading LoadScene, so the chosen page carries across
        // the reload.
        SetCurrentUI = Global.CurrentUI;

        if (Application.loadedLevelName == "UI")
        {
            CarPoint = GameObject.Find("CarPoint");

        }

        Global.UI = this.gameObject;
    }

    /// <summary>
    /// Write-only. The name is stored in Global.CurrentUI even when no child has it, in which case
    /// ShowUI leaves every page as it is.
    /// </summary>
    public string SetCurrentUI
    {
        set
        {
            Global.CurrentUI = value;
            ShowUI(value);
        }
    }
    void Update()    //接收手机Andriod、Windows8返回键
    {
        // Escape steps back one page: UpgradeCar to SelectCar, SelectCar to SelectMap, and from
        // SelectMap the application quits. On any other page it does nothing.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Global.CurrentUI == "UpgradeCar")
                SetCurrentUI = "SelectCar";
            else if (Global.CurrentUI == "SelectCar")
                SetCurrentUI = "SelectMap";
            else if (Global.CurrentUI == "SelectMap")
                Application.Quit();

        }
        //键盘A键对应游戏中左踏板事件
        if (Input.GetKeyDown(KeyCode.A))
        {
            // Keys go through the same methods as the on-screen pedals, so the held flags stay
            // consistent between keyboard and touch input.
            this.GameUI_ButtonRetreat();
        }
        //键盘D键对应游戏中右踏板事件
        if (Input.GetKeyDown(KeyCode.D))
        {
            this.GameUI_ButtonAdvance();

        }
        //键盘A键对应游戏中左踏板事件
        if (Input.GetKeyUp(KeyCode.A))
        {
            // Releasing A while D is still held goes back to Speedup through
            // GameUI_ButtonRetreatStop.
            this.GameUI_ButtonRetreatStop();
        }
        //键盘D键对应游戏中右踏板事件
        if (Input.GetKeyUp(KeyCode.D))
        {
            this.GameUI_ButtonAdvanceStop();

        }
    }

    //UI页面全显示，在Unity Hierarchy中，每个需要显示的prefab 只需要做为UIManager 的子节点即可
    private void ShowUI(string UIName)
    {
        // An unknown name leaves every page unchanged.
        if (UITable.ContainsKey(UIName) == false)
            return;

        foreach (string name in UITable.Keys)
        {
            if (name == UIName)
            {
                // InitUI runs before activation, so the page's texts and preview are set while it
                // is still hidden.
                InitUI(UIName);
                UITable[name].SetActive(true);

            }
            else if (UIName == "BuyMap")
            {
                // BuyMap, BuyCar and LevelUp are popups over SelectMap, SelectCar and UpgradeCar.
                // On every other loop pass the parent page is switched on, without its InitUI, and
                // no page is switched off, so the pages already showing stay visible under the
                // popup.
                UITable["SelectMap"].SetActive(true);
            }
            else if (UIName == "BuyCar")
            {
                UITable["SelectCar"].SetActive(true);
            }
			else if (UIName == "LevelUp")
			{
				UITable["UpgradeCar"].SetActive(true);
			}
            else
                UITable[name].SetActive(false);
        }
    }


    //页面初始化
    private void InitUI(string UIName)
    {
        // Setup for each page before it is shown. Names with no case, such as BuyMap, BuyCar or
        // BuyCoin, get none. NameNum records which of the three main pages was opened last, so
        // CoinBack can return there.
        switch (UIName)
        {
            case "SelectMap":
                NameNum = 1;
            MapColourData();
				SetBest();
	               SettingRead();
                break;
            case "SelectCar":

				NameNum = 2;
                // The preview has to be spawned here because CarColourData paints buttons next,
                // and InitUI_UpgradeCar later reads carData from this preview.
                InitUI_SelectCar();
				CarColourData();
                break;
            case "UpgradeCar":
                NameNum = 3;
                InitUI_UpgradeCar();
                break;
            case "GameUI":
                InitUI_GameUI();
                break;
            case "LevelUp":
                InitUI_LevelUp();
                break;
            case "SystemSettings":
                SettingRead();
                break;
        }

    }
    private void InitUI_GameUI()
    {
    }

    private void InitUI_LevelUp()
    {
        // Reactivates every child of the popup, undoing any child hidden on an earlier opening
        // such as the button UpdataCarImage can switch off.
        foreach (Transform child in UITable["LevelUp"].transform)
        {
            child.gameObject.SetActive(true);
        }
        
    }
    private void InitUI_SelectCar()
    {
        // Only one preview exists at a time; the previous one is destroyed before the next is
        // loaded.
        if (selectCarG != null)
            GameObject.Destroy(selectCarG);
        //不知道为什么在UI界面保存按钮数据的时候强制改变了CarID，所以给这个加了一句话
        if(Global.SelectCarID<1)
        {
            // IDs below 1 fall back to car 4, so the prefab name below always has an ID of at
            // least 1.
            Global.SelectCarID = 4;
        }
        // Prefabs are loaded from a Resources folder by the name v plus the car ID, so car 3 loads
        // "v3". That prefab has to carry a CarData component, which becomes carData.
        selectCarG = GameObject.Instantiate(Resources.Load("v" + Global.SelectCarID)) as GameObject;
        selectCarG.transform.position = CarPoint.transform.position;
        carData = selectCarG.transform.GetComponent<CarData>();
        SetSeleCarBest();
    }

    private void InitUI_UpgradeCar()
    {
        // Fills the four part rows for the owned car whose carID equals Global.SelectCarID. If the
        // player does not own it the rows keep their old text. carData must already come from this
        // car's preview.
        List<Car> myCarList = Global.myUserData.carList;
        foreach (var car in myCarList)
        {
            if (car.carID == Global.SelectCarID)
            {

                // The first four sprites of costpart_1 are the part icons, so that array needs at
                // least four entries.
                Button_image1.sprite = carData.costpart_1[0];
                Button_image2.sprite = carData.costpart_1[1];
                Button_image3.sprite = carData.costpart_1[2];
                Button_image4.sprite = carData.costpart_1[3];
                int maxLevel1 = MAXLevel(1);
                int maxLevel2 = MAXLevel(2);
                int maxLevel3 = MAXLevel(3);
                int maxLevel4 = MAXLevel(4);
                // A part counts as maxed once its stored level reaches the limit, as in
                // UpdataCarImage and ClickDetermine. With 4 costs (max 5), level 5 shows "Level 5/5".
                if (car.Level_0 >= maxLevel1)
                {
                    text_1.text = "Level " + maxLevel1 + "/" + (carData.costpart1.Length + 1);
                    text.text = "Max Level";
                    text_14.text = carData.part1.ToString();
                }
                else
				{
                    text_14.text = carData.part1.ToString();
					text_1.text = "Level " + car.Level_0 + "/" + (carData.costpart1.Length + 1);
					// The shown price is costpart1[level - 1], the cost of the next step. With
					// costpart1 = {100, 200, 300, 400} and level 2 the row reads "Level 2/5" with
					// price 200, the cost of reaching level 3.
					text.text = carData.costpart1[(car.Level_0 - 1)].ToString();
				}
				
                if (car.Level_1 >= maxLevel2)
                {
					text_3.text = "Level " + maxLevel2 + "/" + (carData.costpart2.Length + 1);
					text_2.text = "Max Level";
                    text_15.text = carData.part2.ToString();
				}
				else
                {
                    text_15.text = carData.part2.ToString();
                    text_3.text = "Level " + car.Level_1 + "/" + (carData.costpart2.Length + 1);
                    text_2.text = carData.costpart2[(car.Level_1 - 1)].ToString();
				}

                if (car.Level_2 >= maxLevel3)
                {
                    text_5.text = "Level " + maxLevel3 + "/" + (carData.costpart3.Length + 1);
                    text_4.text = "Max Level";
                    text_16.text = carData.part3.ToString();
                }
                else
                {
                    text_16.text = carData.part3.ToString();
                    text_5.text = "Level " + car.Level_2 + "/" + (carData.costpart3.Length + 1);
                    text_4.text = carData.costpart3[(car.Level_2 - 1)].ToString();
                }

                if (car.Level_3 >= maxLevel4)
                {
                    text_7.text = "Level " + maxLevel4 + "/" + (carData.costpart4.Length + 1);
                    text_6.text = "Max Level";
                    text_17.text = carData.part4.ToString();
                    // A part name of "_4wd" is shown without its leading underscore.
                    if (text_17.text == "_4wd")
                    {
                        text_17.text = "4wd";
                    }
                }
                else
                {
                    text_17.text = carData.part4.ToString();
                    text_7.text = "Level " + car.Level_3 + "/" + (carData.costpart4.Length + 1);
                    text_6.text = carData.costpart4[(car.Level_3 - 1)].ToString();
                    if (text_17.text == "_4wd")
                    {
                        text_17.text = "4wd";
                    }
                }
                  
            }
           
        }
        // The selected map's best distance is shown on this page as well.
        SetSeleCarUpdataBest();

    }

    //UpgradeCar操作函数
    public void CarUpgrade(int ImageID)
    {
        // The part is stored for ClickDetermine before anything else. If the selected car is not
        // owned, or ImageID is outside 1 to 4, nothing else happens.
        ImageNum = ImageID;
        List<Car> myCarList = Global.myUserData.carList;
        foreach (var car in myCarList)
        {
            if (Global.SelectCarID == car.carID)
            {
                // Passes the chosen part's current level: part 1 uses Level_0 through part 4 using
                // Level_3.
                switch (ImageID)
                {
                    case 1:
                        UpdataCarImage(car.Level_0, ImageID);
                        break;

                    case 2:
                        UpdataCarImage(car.Level_1, ImageID);
                        break;

                    case 3:
                        UpdataCarImage(car.Level_2, ImageID);
                        break;

                    case 4:
                        UpdataCarImage(car.Level_3, ImageID);
                        break;
                }
            }
        }
    }

    //SelectMap 操作函数
    public void SelectMap(int MapID)
    {
        // Global.SelectMapID carries the choice to later pages and scenes; MapNum is read by
        // ClickMapBuy and MapColourChange.
        Global.SelectMapID = MapID;
        MapNum = MapID;
        bool mapOwned = false;

        // The price comes from the MapCoin component on buttons 1 to 3; for any other ID Mapcoin_3
        // keeps its previous value.
        if (Global.SelectMapID == 1)
        {
            Mapcoin_3 = MapButton1.GetComponent<MapCoin>().MapCoin1;
        }
        if (Global.SelectMapID == 2)
        {
            Mapcoin_3 = MapButton2.GetComponent <MapCoin>().MapCoin1;
        }
        if (Global.SelectMapID == 3)
        {
            Mapcoin_3 = MapButton3.GetComponent<MapCoin>().MapCoin1;
        }

        List<Map> myMapList = Global.myUserData.mapList;
        foreach (var map in myMapList)
        {
            // Map 0 needs no purchase and opens car selection. The check sits inside the loop, so
            // it runs only when the owned map list has an entry.
            if (MapID == 0)
  
            {
                SetCurrentUI = "SelectCar";
                return;
            }
            if (MapID == map.mapID)
            {
                mapOwned = true;
                break;
            }
        }
        // Owned maps open car selection. Otherwise the BuyMap popup opens, showing the price when
        // the player can pay and a request to buy coins when coins are short.
        if (mapOwned)
        {
            SetCurrentUI = "SelectCar";
        }
        else if ((Global.myUserData.coin - this.Mapcoin_3) >= 0)
        {
            SetCurrentUI = "BuyMap";
            text_10.text = "Unlock Cost: "  + Mapcoin_3.ToString() + " Coins";
            text_13.text = "Confirm";
            
        }
        else
        {
            List<Map> myMapList_1 = Global.myUserData.mapList;
            foreach (var map in myMapList_1)
            {             
                if (MapID == 0)
                {
                    SetCurrentUI = "SelectCar";
                    return;
                }
            }
            {
                // This block runs whenever the loop above did not return. Setting BuyMapCoin_1
                // makes ClickMapBuy open the BuyCoin page while coins stay short. The shortfall is
                // measured against a total written here for each map: map 2 with 150000 coins
                // reads "Less Than 50000 Gold Coins".
                SetCurrentUI = "BuyMap";
                text_13.text = "Buy Gold Coin";
                BuyMapCoin_1 = 1;
                if (MapID == 1)
                {
                    text_10.text = "Less Than "  + (100000 - Global.myUserData.coin) + " Gold Coins";

                }
                if (MapID == 2)
                {
                    text_10.text = "Less Than "  + (200000 - Global.myUserData.coin) + " Gold Coins";
                }
                if (MapID == 3)
                {
                    text_10.text = "Less Than "  + (350000 - Global.myUserData.coin) + " Gold Coins";
                }
            }
        }
    }

    //选择车操作函数
    public void SelectCar(Toggle t)
    {
        // Only the toggle being switched on is handled; the switch-off event sent by the toggle
        // that lost the selection is ignored.
        if (!t.isOn)
            return;
        // Maps the toggle to a car ID: CarButton1 to CarButton5 give 2 to 6, and any other toggle
        // gives 1.
        CarNum = 1;
        if (t.gameObject == CarButton1) CarNum = 2;
        if (t.gameObject == CarButton2) CarNum = 3;
        if (t.gameObject == CarButton3) CarNum = 4;
        if (t.gameObject == CarButton4) CarNum = 5;
        if (t.gameObject == CarButton5) CarNum = 6;
        // The price is read from a MapCoin component on the toggle itself, which must have one.
        CarCoin_3 = t.GetComponent<MapCoin>().CarCoin1;
        // The ID is set before SelectCarData, which builds the prefab name from it.
        Global.SelectCarID = CarNum;
        SelectCarData();
    }

    //选择车操作函数
    public void SelectCarData()
    {
        // The same preview swap as InitUI_SelectCar, but without the fallback for IDs below 1 and
        // without refreshing the best-distance text.
        if (selectCarG != null)
            GameObject.Destroy(selectCarG);
        selectCarG = GameObject.Instantiate(Resources.Load("v" + Global.SelectCarID.ToString())) as GameObject;
        selectCarG.transform.position = CarPoint.transform.position;
        carData = selectCarG.transform.GetComponent<CarData>();
    }

    /// <summary>
    /// Confirms the car on the car page. Car 1 and owned cars open the upgrade page; other cars
    /// open the BuyCar popup with either the price or the shortfall.
    /// </summary>
    public void SelectCar_RightButton()
    {
        bool carOwned = false;


        List<Car> myCarList = Global.myUserData.carList;
        foreach (var car in myCarList)
        {
            // Car 1 needs no purchase, and its preview is reloaded before the upgrade page reads
            // carData. The check sits inside the loop, so it runs only when the player owns at
            // least one car.
            if (CarNum == 1)
            {
                SelectCarData();
                this.SetCurrentUI = "UpgradeCar";
                return;
            }
            if (CarNum == car.carID)
            {
                carOwned = true;
                break;
            }
        }
        // CarNum 0 also counts as owned. CarNum and CarCoin_3 are set by SelectCar when a car
        // toggle is turned on.
        if (carOwned || CarNum == 0)
        {
            this.SetCurrentUI = "UpgradeCar";

        }
        else if (carOwned == false)
        {
            if (CarNum != 1 && CarNum != 0)
            {
                // Affordable: the popup shows the price, and ClickCarBuy buys the car on confirm.
                if ((Global.myUserData.coin - this.CarCoin_3) >= 0)
                {
                    SetCurrentUI = "BuyCar";
                    text_11.text = "Unlock Cost: " + CarCoin_3.ToString() + " Coins";
                    text_12.text = "Confirm";

                }
                else
                {
                    List<Car> myCarList_1 = Global.myUserData.carList;
                    foreach (var car in myCarList_1)
                    {
                        if (CarNum == 1)
                        {
                            SelectCarData();
                            this.SetCurrentUI = "UpgradeCar";
                            return;
                        }
                        {
                            // This block runs once per owned car and writes the same texts each
                            // time. Setting BuyCarCoin makes ClickCarBuy open the BuyCoin page
                            // while coins stay short. Car 4 with 120000 coins reads "Less Than
                            // 380000 Gold Coins".
                            SetCurrentUI = "BuyCar";
                            text_12.text = "Buy Gold Coin";
                            BuyCarCoin = 1;
                            if (CarNum == 2)
                            {
                                text_11.text = "Less Than "  + (100000 - Global.myUserData.coin) + " Gold Coins";

                            }
                            if (CarNum == 3)
                            {
                                text_11.text = "Less Than "  + (250000 - Global.myUserData.coin) + " Gold Coins";
                            }
                            if (CarNum == 4)
                            {
                                text_11.text = "Less Than "  + (500000 - Global.myUserData.coin) + " Gold Coins";
                            }
                            if (CarNum == 5)
                            {
                                text_11.text = "Less Than "  + (750000 - Global.myUserData.coin) + " Gold Coins";
                            }
                            if (CarNum == 6)
                            {
                                text_11.text = "Less Than "  + (1000000 - Global.myUserData.coin) + " Gold Coins";
                            }
                        }
                    }
                }
            }


        }

    }

    public void SelectCar_LeftButton()
    {
        this.SetCurrentUI = "SelectMap";

    }

    
    public void UpgradeCar_RightButton()
    {
        // Starts a run. Only Global.CurrentUI is set, without ShowUI, because the scene is
        // reloaded and Start reopens GameUI from this value. Score, Meters, Oil, flip count, air
        // time and death state are reset first, so the new run does not inherit the last one's
        // values.
        Global.CurrentUI = "GameUI";
        Global.CarStatus = CarStatusEnum.None;
		Global.Score = 0;
		Global.Meters = 0f;
		Global.Oil = 1f;
		AngelTime.FlipCount = 0;
		Global.Score = 0;
		Drive.AirTimeCount = 0;
		Drive.DeathTime = 0;
		Drive.CarDeath = false;
        Application.LoadLevel("LoadScene"); //注：LoadScene为场景文件名
    }

    public void UpgradeCar_LeftButton()
    {
        this.SetCurrentUI = "SelectCar";
    }

    //汽车操作函数
    public void GameUI_ButtonAdvance()
    {
        // Marks advance as held and accelerates. The most recent press sets CarStatus when both
        // controls are held.
        ButtonAdvanceState = 1;
        Global.CarStatus = CarStatusEnum.Speedup;
    }

    //汽车操作函数
    public void GameUI_ButtonRetreat()
    {
        ButtonRetreatState = 1;
        Global.CarStatus = CarStatusEnum.Brake;
    }

    //汽车操作函数
    public void GameUI_ButtonAdvanceStop ()
    {
        // On release, a still-held retreat restores Brake; otherwise CarStatus goes to None.
        ButtonAdvanceState = 0;
        if (ButtonRetreatState == 0)
            Global.CarStatus = CarStatusEnum.None; 
        else
            this.GameUI_ButtonRetreat();
    }
    
    //汽车操作函数
    public void GameUI_ButtonRetreatStop()
    {
        // On release, a still-held advance restores Speedup; otherwise CarStatus goes to None.
        ButtonRetreatState = 0;
        if (ButtonAdvanceState == 0)
            Global.CarStatus = CarStatusEnum.None;
        else
            this.GameUI_ButtonAdvance();
    }

    //游戏结束--继续按钮按下
    public void GameOver_ContinueButton()
    {
        // Goes back to map selection through a scene reload. Time.timeScale is restored because
        // GameChoose sets it to 0 and the value persists across scene loads.
        Global.CarStatus = CarStatusEnum.None;
        Global.CurrentUI = "SelectMap";
        Time.timeScale = 1.0f;
        Application.LoadLevel("LoadScene"); //注：LoadScene为场景文件名
    }

    /// <summary>
    /// Renders the camera once into a temporary RenderTexture sized to the rectangle and copies its
    /// pixels into a new RGB24 texture without mipmaps. The texture is then saved as Screenshot.png
    /// under Application.dataPath, replacing that file on every call, and returned.
    /// </summary>
    private Texture2D CaptureCamera(Camera camera, Rect rect)
    {
        // 创建一个RenderTexture对象
        RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
        // 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机
        camera.targetTexture = rt;
        camera.Render();
        // 激活这个rt, 并从中中读取像素。
        RenderTexture.active = rt;
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        //rect以左下角为圆点
        screenShot.ReadPixels(rect, 0, 0);
        // Apply uploads the read pixels, so the returned texture shows them when drawn.
        screenShot.Apply();

        // 重置相关参数，以使用camera继续在屏幕上显示
        camera.targetTexture = null;
        RenderTexture.active = null; // 防止出错和不必要的性能损耗
        UnityEngine.Object.Destroy(rt);
        // 最后将这些纹理数据成一个png图片文件
        byte[] bytes = screenShot.EncodeToPNG();
        string filename = Application.dataPath + "/Screenshot.png";
        System.IO.File.WriteAllBytes(filename, bytes);
        Debug.Log(string.Format("截屏了一张照片: {0}", filename));

        return screenShot;
    }
    //确认按钮
    public void ClickDetermine()
    {
        // Confirm in the LevelUp popup. Returning to UpgradeCar first reruns InitUI_UpgradeCar;
        // when BuyCoin is 1 the BuyCoin page is opened instead. The upgrade itself runs only if
        // the stored price coinNum is affordable.
        SetCurrentUI = "UpgradeCar";
        if (BuyCoin == 1)
        {
            SetCurrentUI = "BuyCoin";
        }
        // Uses ImageNum, LevelNum and coinNum as CarUpgrade, UpdataCarImage and Coinselect left
        // them. With costpart1 = {100, 200, 300, 400} and part 1 at level 2, LevelNum becomes 3
        // and Level_0 is set to 3. The label then reads "Level 3/5", the next price shown is
        // costpart1[2] = 300, and 200 coins are deducted.
        if (Global.myUserData.coin - this.coinNum >= 0)
        {

            List<Car> myCarList = Global.myUserData.carList;
            
            foreach (var car in myCarList)
            {

                if (Global.SelectCarID == car.carID)
                {
                    if (ImageNum == 1)
                    {
                        LevelNum += 1;
                        car.Level_0 = LevelNum;
                        text_1.text = "Level " + LevelNum + "/" + (carData.costpart1.Length + 1);
                        MaxNum = MAXLevel(1);
                        if (LevelNum >= MaxNum)
                        {
                            text_14.text = carData.part1.ToString();               
                            text.text = "Max Level";
                        }
                        else
                        {
                            text_14.text = carData.part1.ToString();
                            text.text = carData.costpart1[(LevelNum - 1)].ToString();
                        }
                        
                        // The new level and the deduction both sit in Global.myUserData, so one
                        // SaveUserData persists them together.
                        Global.myUserData.coin = Global.myUserData.coin - coinNum;

                        Updamusic();
                        Global.SaveUserData();
                    }
                    else if (ImageNum == 2)
                    {
                        // Parts 2 to 4 repeat the same steps on Level_1 to Level_3 with their own
                        // labels and cost arrays.
                        LevelNum += 1;
                        car.Level_1 = LevelNum;
                        text_3.text = "Level " + LevelNum + "/" + (carData.costpart2.Length + 1);
                        MaxNum = MAXLevel(2);
                        if (LevelNum >= MaxNum)
                        {
                            text_15.text = carData.part2.ToString();
                            text_2.text = "Max Level";
                        }
                        else
                        {
                            text_15.text = carData.part2.ToString();
                            text_2.text = carData.costpart2[(LevelNum - 1)].ToString();
                        }
                        Global.myUserData.coin = Global.myUserData.coin - coinNum;
                        Global.SaveUserData();

                        Updamusic();
                    }
                    else if (ImageNum == 3)
                    {
                        LevelNum += 1;
                        car.Level_2 = LevelNum;
                        text_5.text = "Level " + LevelNum + "/" + (carData.costpart3.Length + 1);
                        MaxNum = MAXLevel(3);
                        if (LevelNum >= MaxNum)
                        {
                            text_16.text = carData.part3.ToString();
                            text_4.text = "Max Level";
                        }
                        else
                        {
                            text_16.text = carData.part3.ToString();
                            text_4.text = carData.costpart3[(LevelNum - 1)].ToString();
                        }
                        Global.myUserData.coin = Global.myUserData.coin - coinNum;
                        Global.SaveUserData();

                        Updamusic();
                    }
                    else if (ImageNum == 4)
                    {
                        LevelNum += 1;
                        car.Level_3 = LevelNum;
                        text_7.text = "Level " + LevelNum + "/" + (carData.costpart4.Length + 1);
                        MaxNum = MAXLevel(4);
                        if (LevelNum >= MaxNum)
                        {
                            text_17.text = carData.part4.ToString();
                            text_6.text = "Max Level";

                            if (text_17.text == "_4wd")
                            {
                                text_17.text = "4wd";
                            }
                        }
                        else
                        {
                            text_17.text = carData.part4.ToString();
                            text_6.text = carData.costpart4[(LevelNum - 1)].ToString();
                            if (text_17.text == "_4wd")
                            {
                                text_17.text = "4wd";
                            }
                        }
                        Global.myUserData.coin = Global.myUserData.coin - coinNum;
                        Global.SaveUserData();

                        Updamusic();
                    }
                }
            }
        }
    }
    public void OnClick()
    {
        this.SetCurrentUI = "UpgradeCar";
    }
    /// <summary>
    /// Decides what happens when upgrading a part from Level. At the limit only text_8 changes and
    /// no popup opens. If the player can pay, the popup shows the price and BuyCoin is cleared;
    /// otherwise the popup asks for coins and BuyCoin is set to 1.
    /// </summary>
    public void UpdataCarImage(int Level, int ImageID)
    {
        // Called for its side effect: MAXLevel stores the part's limit in MaxNum, which the checks
        // below and ClickDetermine read.
        MAXLevel(ImageID);
        // This is the starting level that ClickDetermine increments.
        LevelNum = Level;

        if (Level < 0)
        {
            return;
        }

        {
            if (LevelNum >= MaxNum)
            {
                text_8.text = "Max Level";
                return; 
            }
        }
        // Coinselect also stores the price in coinNum, which the popup text and ClickDetermine
        // read.
        int CoinSelect = Coinselect(Level, ImageID);
        if ((Global.myUserData.coin - CoinSelect) >= 0)
        {
            SetCurrentUI = "LevelUp";
            if (LevelNum >= MaxNum)
            {
                text_8.text = "Max Level";
                text_9.text = "Confirm";
                Button_up_2.SetActive(false);
            }
            else
            {
                this.BuyCoin = 0;
                text_8.text = "Upgrade Cost: " + coinNum.ToString() + " Coins";
                text_9.text = "Confirm";

            }
        }
        else
        {
            SetCurrentUI = "LevelUp";
            text_8.text = "You need buy more Coins";
            text_9.text = "Buy Gold Coin";
            BuyCoin = 1;
        }
    }

    /// <summary>
    /// Returns the price of raising a part from Level to Level + 1, costpartN[Level - 1], and keeps
    /// it in coinNum. Level must lie between 1 and the array length, or the indexing throws. An
    /// ImageID outside 1 to 4 gives 0. With costpart2 = {50, 80}, Level 2 costs 80.
    /// </summary>
    public int Coinselect(int Level, int ImageID)
    {
        int CoinNum = 0;
        if (ImageID == 1)
        {
            CoinNum = carData.costpart1[(Level - 1)];
        }
        else if (ImageID == 2)
        {
            CoinNum = carData.costpart2[(Level - 1)];

        }
        else if (ImageID == 3)
        {
            CoinNum = carData.costpart3[(Level - 1)];


        }
        else if (ImageID == 4)
        {
            CoinNum = carData.costpart4[(Level - 1)];


        }
        coinNum = CoinNum;
        return CoinNum;
    }

    /// <summary>
    /// A part's limit is one more than its number of prices, since levels start at 1 and each price
    /// buys one step; four prices give a limit of 5. IDs 1 to 4 also store the limit in MaxNum,
    /// while other IDs return 1 and leave MaxNum unchanged.
    /// </summary>
    public int MAXLevel(int ImageID)
    {
        int maxLevel = 1;
        if( ImageID == 1)
        {
            maxLevel += carData.costpart1.Length; 
            MaxNum = maxLevel;
            return maxLevel;
        }
        else if (ImageID == 2)
        {
            maxLevel += carData.costpart2.Length;
            MaxNum = maxLevel;
            return maxLevel;

        }
        else if (ImageID == 3)
        {
            maxLevel += carData.costpart3.Length;
            MaxNum = maxLevel;
            return maxLevel;

        }
        else if (ImageID == 4)
        {
            maxLevel += carData.costpart4.Length;
            MaxNum = maxLevel;
            return maxLevel;
        }
        return maxLevel;
    }

    public void SystemSettings()
    {
        SetCurrentUI = "SystemSettings";
    }
    public void MusicSettings()
    {
        // The toggle is stored inverted: off gives MusicPlay 1 and on gives 0. SettingRead uses
        // the same mapping when it sets the toggle back.
        if (!Music.GetComponent<Toggle>().isOn)
        {
            Global.myUserData.MusicPlay = 1;
        }
        else
        {
            Global.myUserData.MusicPlay = 0;
        }
        Global.SaveUserData();
     
    }

    public void BackSettings()
    {
        Application.Quit();
    }

    /// <summary>
    /// Plays the coin sound after an upgrade when SoundPlay and UpdaMusic are both 1. With
    /// UpdaMusic 0 it stops the sound, and with SoundPlay 0 it does nothing. It needs a main camera
    /// with a child named coinSound that carries an AudioSource.
    /// </summary>
    public void Updamusic()
    {
        if (Global.myUserData.SoundPlay == 1)
        {
            if (Global.myUserData.UpdaMusic == 1)
            {
                Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Play();
            }
            else
            {
                Camera.main.transform.FindChild("coinSound").GetComponent<AudioSource>().Stop();
            }
        }
    }

    public void SoundSettings()
    {

        // Sets SoundPlay and UpdaMusic together, with the same inverted mapping as MusicSettings.
        if (!Sound.GetComponent<Toggle>().isOn)
        {
            Global.myUserData.SoundPlay = 1;
            Global.myUserData.UpdaMusic = 1;
        }
        else
        {
            Global.myUserData.SoundPlay = 0;
            Global.myUserData.UpdaMusic = 0;
        }
        Global.SaveUserData();
       
    }
    /// <summary>
    /// Pushes the stored music and sound flags onto the toggles using the inverted mapping. It then
    /// sets MusicPlay_1 to 1 and saves user data on every call.
    /// </summary>
    public void SettingRead()
    {
        if (Global.myUserData.MusicPlay == 1)
        {
            Music.GetComponent<Toggle>().isOn = false;
        }
        else
        {
            Music.GetComponent<Toggle>().isOn = true;
        }

        if (Global.myUserData.SoundPlay == 1)
        {
            Sound.GetComponent<Toggle>().isOn = false;
        }
        else
        {
            Sound.GetComponent<Toggle>().isOn = true;
        }
        Global.myUserData.MusicPlay_1 = 1;
        Global.SaveUserData();
    }
    public void BackButton()
    {
        SetCurrentUI = "SelectMap";
    }

    public void ClickMapBuy()
    {
        // The BuyCoin page opens only when coins are short and SelectMap flagged the shortfall; in
        // every other case the price is deducted and the map is added.
        if (Global.myUserData.coin - this.Mapcoin_3 < 0 && BuyMapCoin_1 == 1)
        {
            this.SetCurrentUI = "BuyCoin";

        }
        else
        {
            Global.myUserData.coin = Global.myUserData.coin - Mapcoin_3;
            // A new map starts with bestDistance 0 and AimNum 400. MapColourChange repaints its
            // button before the page returns to SelectMap.
            Map maps = new Map();
            maps.mapID = MapNum;
            maps.bestDistance = 0;
            maps.AimNum = 400; 

            Global.myUserData.mapList.Add(maps);
            Global.SaveUserData();
            MapColourChange();
            this.SetCurrentUI = "SelectMap";

        }
    }
    public void ClickMapBack()
    {
        this.SetCurrentUI = "SelectMap";
    }
    public void ClickCarBuy()
    {
        // Same rule as ClickMapBuy, using BuyCarCoin and CarCoin_3.
        if (Global.myUserData.coin - this.CarCoin_3 < 0 && BuyCarCoin == 1)
        {
            this.SetCurrentUI = "BuyCoin";
        }
        else
        {
            Global.myUserData.coin = Global.myUserData.coin - CarCoin_3;
            Car cars = new Car();
            cars.carID = CarNum;
            // A bought car starts with every part at level 1, which maps to index 0 of each cost
            // array.
            cars.Level_0 = 1; 
            cars.Level_1 = 1;
            cars.Level_2 = 1;
            cars.Level_3 = 1;

            Global.myUserData.carList.Add(cars);
            Global.SaveUserData();
            CarColourChange();
            this.SetCurrentUI = "SelectCar";
        }
    }
    public void ClickCarBack()
    {
        this.SetCurrentUI = "SelectCar";
    }

    /// <summary>
    /// Writes each owned map's best distance to its label, rounded to whole numbers by the "0"
    /// format, so 1234.6 shows "Best:1235m". Labels of maps not in the list keep their old text.
    /// </summary>
    public void SetBest()
    {
        List<Map> mapsnum = Global.myUserData.mapList;
        foreach (var map in mapsnum)
        {
            if (map.mapID == 0)
            {
                Best_0.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
            else if (map.mapID == 1)
            {
                Best_1.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
            else if (map.mapID == 2)
            {
                Best_2.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
            else if (map.mapID == 3)
            {
                Best_3.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
        }
    }
    public void SetSeleCarBest()
    {
        List<Map> mapsnum = Global.myUserData.mapList;
        // Only the selected map's best distance is shown.
        foreach (var map in mapsnum)
        {
            if (map.mapID != Global.SelectMapID)
                continue;
            // Map IDs 0 to 3 all write the same label. Other IDs leave it unchanged, as does a
            // selected map that is missing from the list.
            if (map.mapID == 0)
            {
                BestSeleCar.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
            else if (map.mapID == 1)
            {
                BestSeleCar.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
            else if (map.mapID == 2)
            {
                BestSeleCar.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
            else if (map.mapID == 3)
            {
                BestSeleCar.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
        }
    }
    public void SetSeleCarUpdataBest()
    {
        List<Map> mapsnum = Global.myUserData.mapList;
        // As above, only the selected map's best distance is shown.
        foreach (var map in mapsnum)
        {
            if (map.mapID != Global.SelectMapID)
                continue;
            if (map.mapID == 0)
            {
                BestCarUpdata.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
            else if (map.mapID == 1)
            {
                BestCarUpdata.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
            else if (map.mapID == 2)
            {
                BestCarUpdata.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
            else if (map.mapID == 3)
            {
                BestCarUpdata.text = "Best:" + map.bestDistance.ToString("0") + "m";
            }
        }
    }
    /// <summary>
    /// Marks the just-bought car's button by setting its image alpha to 0.7 while keeping the
    /// colour, and clears its label. CarNum 2 to 6 map to CarButton1 to CarButton5 and text_24 to
    /// text_28.
    /// </summary>
    public void CarColourChange()
    {
        if (CarNum == 2)
        {
            Color colour = CarButton1.GetComponent<Image>().color;
            CarButton1.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 0.7f);
            text_24.text = string.Empty;
        }
        if (CarNum == 3)
        {
            Color colour = CarButton2.GetComponent<Image>().color;
            CarButton2.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 0.7f);
            text_25.text = string.Empty;
        }
        if (CarNum == 4)
        {
            Color colour = CarButton3.GetComponent<Image>().color;
            CarButton3.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 0.7f);
            text_26.text = string.Empty;
        }
        if (CarNum == 5)
        {
            Color colour = CarButton4.GetComponent<Image>().color;
            CarButton4.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 0.7f);
            text_27.text = string.Empty;
        }
        if (CarNum == 6)
        {
            Color colour = CarButton5.GetComponent<Image>().color;
            CarButton5.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 0.7f);
            text_28.text = string.Empty;
        }
    }


    /// <summary>
    /// Marks the just-bought map's button with full alpha, clears its label and writes its name.
    /// MapNum 1 to 3 map to MapButton1 to MapButton3.
    /// </summary>
    public void MapColourChange()
    {
        if (MapNum == 1)
        {
            Color colour = MapButton1.GetComponent<Image>().color;
            MapButton1.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 1f);
            text_18.text = string.Empty;
            text_21.text = "Cliff";
        }
        if (MapNum == 2)
        {
            Color colour = MapButton2.GetComponent<Image>().color;
            MapButton2.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 1f);
            text_19.text = string.Empty;
            text_22.text = "Fastlink";
        }
        if (MapNum == 3)
        {
            Color colour = MapButton3.GetComponent<Image>().color;
            MapButton3.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 1f);
            text_20.text = string.Empty;
            text_23.text = "Snowfield";
        }
    }

    /// <summary>
    /// Applies the MapColourChange marking to every owned map when the map page opens; map 0 has no
    /// button here.
    /// </summary>
    public void MapColourData()
    {
        List<Map> mapsnum = Global.myUserData.mapList;
        foreach (var map in mapsnum)
        {
            if (map.mapID == 1)
            {
                Color colour = MapButton1.GetComponent<Image>().color;
                MapButton1.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 1f);
                text_18.text = string.Empty;
                text_21.text = "Cliff";
            }
            else if (map.mapID == 2)
            {
                Color colour = MapButton2.GetComponent<Image>().color;
                MapButton2.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 1f);
                text_19.text = string.Empty;
                text_22.text = "Fastlink";
            }
            else if (map.mapID == 3)
            {
                Color colour = MapButton3.GetComponent<Image>().color;
                MapButton3.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 1f);
                text_20.text = string.Empty;
                text_23.text = "Snowfield";
            }
        }
    }

    /// <summary>
    /// Applies the CarColourChange marking to every owned car when the car page opens; car 1 has no
    /// button here.
    /// </summary>
    public void CarColourData()
    {
        List<Car> carsnum = Global.myUserData.carList;
        foreach (var car in carsnum)
        {
            if (car.carID == 2)
            {
                Color colour = CarButton1.GetComponent<Image>().color;
                CarButton1.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 0.7f);
                text_24.text = string.Empty;
            }
            else if (car.carID == 3)
            {
                Color colour = CarButton2.GetComponent<Image>().color;
                CarButton2.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 0.7f);
                text_25.text = string.Empty;
            }
            else if (car.carID == 4)
            {
                Color colour = CarButton3.GetComponent<Image>().color;
                CarButton3.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 0.7f);
                text_26.text = string.Empty;
            }
            else if (car.carID == 5)
            {
                Color colour = CarButton4.GetComponent<Image>().color;
                CarButton4.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 0.7f);
                text_27.text = string.Empty;
            }
            else if (car.carID == 6)
            {
                Color colour = CarButton5.GetComponent<Image>().color;
                CarButton5.GetComponent<Image>().color = new Color(colour.r, colour.g, colour.b, 0.7f);
                text_28.text = string.Empty;
            }
        }
    }


    public void GameChoose()
    {
        this.SetCurrentUI = "GameChoose";
        // A timeScale of 0 freezes scaled time and physics while the pause page shows. GameResume,
        // GameRestart, GameReexit and GameOver_ContinueButton set it back to 1.
        Time.timeScale = 0.0f;
    }

    public void GameResume()
    {
        this.SetCurrentUI = "GameUI";
        Time.timeScale = 1.0f;
    }

    public void GameRestart()
    {
        // The same resets and reload as UpgradeCar_RightButton, with timeScale also restored after
        // the pause.
        Global.CurrentUI = "GameUI";
        Time.timeScale = 1.0f;
        Global.CarStatus = CarStatusEnum.None;
		Global.Score = 0;
		Global.Meters = 0f;
		Global.Oil = 1f;
		AngelTime.FlipCount = 0;
		Global.Score = 0;
		Drive.AirTimeCount = 0;
		Drive.DeathTime = 0;
		Drive.CarDeath = false;
        Application.LoadLevel("LoadScene"); //注：LoadScene为场景文件名
    }

    public void GameReexit()
    {
        Global.CurrentUI = "SelectMap";
        // The car is reset to 1 before the reload into map selection; InitUI_SelectCar keeps ID 1,
        // since it replaces only IDs below 1.
        Global.SelectCarID = 1;
        Global.CarStatus = CarStatusEnum.None;
        Time.timeScale = 1.0f;
        Application.LoadLevel("LoadScene"); //注：LoadScene为场景文件名
    }

    public void CoinBack()
    {
        // Returns from the coin page to the page recorded in NameNum; any other value leaves the
        // coin page open.
        if(NameNum == 1)
        {
            this.SetCurrentUI = "SelectMap";
        }
        else if(NameNum == 2)
        {
            this.SetCurrentUI = "SelectCar";
        }
        else if(NameNum == 3)
        {
            this.SetCurrentUI = "UpgradeCar";
        }
    }

    public void BuyCoinOption(int PageNum)
    {
        // Records the calling page, 1 to 3, so CoinBack can return to it.
        NameNum = PageNum;
        this.SetCurrentUI = "BuyCoin";
    }

    public void BuyCoinConfirm(int Coin)
    {
        // ClickDetermine reads this value, and a value of 1 makes it open the BuyCoin page.
        this.BuyCoin = Coin;

    }

}
