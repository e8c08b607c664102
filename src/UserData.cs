/*
 * Plain data classes holding player state: a coin total, integer settings defaulting to 1, and map
 * and car records in lists created empty, so entries can be added without null checks.
 */
using System.Collections.Generic;


public class Car_Engine
{
    public int engineLevel;//引擎等级
    public int engineMaxLevel;//引擎满级
    public bool addCar;
}

public class Car//car等级的变化
{
    public int carID;
    public int Level_0;
    public int Level_1;
    public int Level_2;
    public int Level_3;
    public int Change;
}

public class Map
{
    public int mapID;
    public int bestDistance;
    public int AimNum = 400;
}
public class UserData
{
    public long coin;
    public int SoundPlay = 1;
    public int MusicPlay = 1;
    public int UpdaMusic = 1;
    public int MusicPlay_1 = 1;
    //以下是数据存储区
    public List<Map> mapList = new List<Map>();
    public List<Car> carList = new List<Car>();
}
