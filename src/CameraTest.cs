/*
 * Every 5 seconds of frame time, starts a coroutine that copies a 360 by 360 screen region at x
 * 640, y 0 into CutImage.png under Application.dataPath and overwrites the previous file.
 * CaptureCamera renders a given camera into a temporary RenderTexture, saves it as Screenshot.png
 * and returns the texture.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class CameraTest : MonoBehaviour
{
    public Camera cam;
    private float time = 0;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > 5f)
        {
            StartCoroutine(CutImage());
            // Resetting to 0 instead of subtracting 5 drops the overshoot, so captures come
            // slightly more than 5 seconds apart.
            time = 0;
        }
    }

    Texture2D CaptureCamera(Camera camera, Rect rect)
    {
        RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);

        // Pointing the camera at rt and making rt active lets ReadPixels read this render instead
        // of the screen. Both are reset afterwards so that later rendering goes back to the
        // screen.
        camera.targetTexture = rt;
        camera.Render();

        RenderTexture.active = rt;
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();

        camera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        byte[] bytes = screenShot.EncodeToPNG();
        string filename = Application.dataPath + "/Screenshot.png";
        File.WriteAllBytes(filename, bytes);
        Debug.Log(string.Format("截屏了一张照片: {0}", filename));

        return screenShot;


    }

    IEnumerator CutImage()
    {
        //被剪切后的图片
        Texture2D cutImage = new Texture2D(360, 360, TextureFormat.RGB24, true);
        Rect rect = new Rect(640, 0, 360, 360);
        //从剪切的范围rect中读取像素 参数2 3 代表读取时的坐标
        yield return new WaitForEndOfFrame();
        cutImage.ReadPixels(rect, 0, 0, true);
        cutImage.Apply();
        yield return cutImage;
        byte[] bytes = cutImage.EncodeToPNG();
        File.WriteAllBytes(Application.dataPath + "/CutImage.png", bytes);
        string filename = Application.dataPath + "/CutImage.png";
        Debug.Log(string.Format("截屏了一张照片: {0}", filename));
        Destroy(cutImage);
    }

}
