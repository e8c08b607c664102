using UnityEngine;

public class MusicSwitch : MonoBehaviour {

	/// <summary>
	/// 音乐开关
	/// </summary>
		// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		MusicSwitchs ();
	
	}

	/// <summary>
	/// Music plays only when both MusicPlay and MusicPlay_1 equal 1; any other value stops it every
	/// frame.
	/// </summary>
	public void MusicSwitchs()
	{
		int MusicOn=Global.myUserData.MusicPlay;
		if(MusicOn==1&&Global.myUserData.MusicPlay_1==1)
		{
			// Play restarts from the start, so it is called only when not already playing.
			if(!(transform.GetComponent<AudioSource>().isPlaying))
			{
				transform.GetComponent<AudioSource>().Play ();
			}
		}
		else
		{	
			transform.GetComponent<AudioSource>().Stop ();
		}
	}
	
}
