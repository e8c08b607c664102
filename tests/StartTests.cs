/*
 * Boots the game from its first screen and checks map selection and that each service starts once.
 * It also checks that Play puts the car at StartPoint with stats rebuilt from gde_data.json. The
 * private vehicleData of Drive is read by reflection, and each float field is compared with the
 * base entry plus each upgrade times its level.
 */
using System.IO;
using System.Reflection;
using GameDataEditor;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void AFirstStartShowsMapSelectionWithNoCoinsAndStartsTheServicesOnce()
	{
		Start();
		string screen = Host.Show();

		Assert.Contains("scene UI, UI SelectMap", screen);
		Assert.Contains("Coins: 0", screen);
		Assert.Contains("Best_0: Best:0m", screen);
		Assert.Single(Logged, "[analytics] init");
		Assert.Single(Logged, "[ads] init");
	}

	[Fact]
	public void PlayLoadsTheMapWithTheCarAtStartPointAndStatsFromBasePlusUpgradesTimesLevels()
	{
		Start();
		Car saved = Global.myUserData.carList[0];
		saved.Level_0 = 3;
		saved.Level_1 = 2;
		saved.Level_3 = 4;
		// Level_2 keeps its default of 1, so the levels for Engine, Suspension, Tires and 4WD are
		// 3, 2, 1 and 4.
		Run("click SelectMap 0", "toggle CarButton0 on", "click SelectCar_RightButton", "click UpgradeCar_RightButton", "frames 2");

		Assert.Equal("map0", Application.loadedLevelName);
		GameObject car = GameObject.Find("v1");
		Assert.Equal(GameObject.Find("StartPoint").transform.position, car.transform.position);
		Assert.True(GameObject.Find("GameUI").activeSelf);
		Assert.InRange(Global.Oil, 0.999f, 1f);

		JArray list = (JArray)JObject.Parse(File.ReadAllText(Path.Combine("Resources", "gde_data.json")))["vehicles_vehicleslist"]["list"];
		object stats = typeof(Drive).GetField("vehicleData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(car.GetComponent<Drive>());
		string[] parts = { "Engine", "Suspension", "Tires", "4WD" };
		int[] levels = { 3, 2, 1, 4 };
		foreach (FieldInfo stat in typeof(GDEvehicleData).GetFields())
		{
			// Only float stats are summed. Other field types are skipped.
			if (stat.FieldType != typeof(float))
				continue;
			float expected = Stat(list, "v1", stat.Name);
			for (int i = 0; i < 4; i++)
				expected += Stat(list, parts[i], stat.Name) * levels[i];
			Assert.Equal(expected, (float)stat.GetValue(stats), 3);
		}
	}

	/// <summary>
	/// Finds the entry by Name and treats a stat missing from it as 0. A missing entry throws, so a
	/// misspelt name fails the test instead of adding zero.
	/// </summary>
	static float Stat(JArray list, string entry, string stat)
	{
		foreach (JToken item in list)
		{
			if ((string)item["Name"] == entry)
				return item[stat] == null ? 0 : (float)item[stat];
		}
		throw new Xunit.Sdk.XunitException("no entry " + entry);
	}
}
