/*
 * Checks that a first load gives default user data and that changes survive a save and load
 * through PlayerPrefs.json.
 */
using System.IO;
using Xunit;

public class SaveTests : GameTest
{
	[Fact]
	public void FirstLoadGivesTheDefaultsAndASaveIsReadBackThroughThePlayerPrefsFile()
	{
		Global.LoadUserData();
		Assert.Equal(0, Global.myUserData.coin);
		Car car = Assert.Single(Global.myUserData.carList);
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { car.carID, car.Level_0, car.Level_1, car.Level_2, car.Level_3 });
		Map map = Assert.Single(Global.myUserData.mapList);
		Assert.Equal(new[] { 0, 0 }, new[] { map.mapID, map.bestDistance });

		Global.myUserData.coin = 1234;
		car.Level_2 = 3;
		Global.SaveUserData();
		Assert.True(File.Exists(Path.Combine(Data, "PlayerPrefs.json")));
		// With myUserData cleared, the asserted values can only come from what LoadUserData reads
		// back.
		Global.myUserData = null;
		Global.LoadUserData();

		Assert.Equal(1234, Global.myUserData.coin);
		Assert.Equal(3, Global.myUserData.carList[0].Level_2);
	}
}
