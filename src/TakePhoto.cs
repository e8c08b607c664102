/*
 * Copies RT's pixels into Global.Photo when CarPhoto is called.
 */
using UnityEngine;

public class TakePhoto : MonoBehaviour {
    public RenderTexture RT;

	// Use this for initialization
	void Start () {
	
	}


   public void CarPhoto() {
        // ReadPixels reads from the active render texture.
        RenderTexture.active = RT;
        Global.Photo.ReadPixels(new Rect(0, 0, RT.width, RT.height), 0, 0);
        Global.Photo.Apply();
    }
}
