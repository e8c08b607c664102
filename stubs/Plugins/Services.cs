// Stand-ins for the ad service and the analytics service (not their code): they print what was asked
// of them.
using UnityEngine;

public class ZYADManager
{
	public static readonly ZYADManager instance = new ZYADManager();

	public void Init()
	{
		Debug.Log("[ads] init");
	}

	public void ShowInterstitial()
	{
		Debug.Log("[ads] interstitial");
	}
}

public class UMengManger
{
	public static readonly UMengManger inter = new UMengManger();

	public void Init()
	{
		Debug.Log("[analytics] init");
	}
}
