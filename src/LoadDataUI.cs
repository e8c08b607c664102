/*
 * Sets up each scene. On the first start in the process it initializes the analytics, ad and
 * billing managers. It then builds the Canvas, loads user data if it is missing, and outside the
 * "UI" scene spawns the selected car at StartPoint for Follow to track.
 */
using UnityEngine;

public class LoadDataUI : MonoBehaviour {
    public GameObject StartPoint;

    /// <summary>
    /// Static, so it keeps its value across scene loads.
    /// </summary>
    private static bool isInited = false;



    void Awake()
    {
        Application.targetFrameRate = 60;

    }

    void Start()
    {

        if (!isInited)
        {
            isInited = true;

            UMengManger.inter.Init();

            ZYADManager.instance.Init();

            InAppManager.init();
        }   



        GameObject Obj = Instantiate(Resources.Load("Canvas")) as GameObject;
        // Renaming removes the "(Clone)" suffix that Instantiate adds.
        Obj.name = "Canvas";

        if (Global.myUserData == null)
        {
            Global.LoadUserData();
        }

        if (Application.loadedLevelName != "UI")
        {
            // Car prefab names use the car ID, so ID 3 loads "v3".
            GameObject PlayerCarObj = Instantiate(Resources.Load("v" + Global.SelectCarID.ToString())) as GameObject;
            PlayerCarObj.transform.position = StartPoint.transform.position;
            PlayerCarObj.name = "v" + Global.SelectCarID.ToString();

            transform.GetComponent<Follow>().SetTarget(PlayerCarObj);

        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
