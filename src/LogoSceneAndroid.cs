/*
 * Splits a comma-separated string into video URL, scene type and background, and stores them in
 * UIStateCenter when all three are non-empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoSceneAndroid : MonoBehaviour
{


    public void GetUrlForAndroid(string URL)
    {
        Debug.Log("GetUrlForAndroid:------------------URL=" + URL);
        string[] parts = URL.Split(',');
        // Needs at least three comma-separated parts; any later parts are ignored.
        if (parts[0] != string.Empty && parts[0] != null && parts[1] != string.Empty && parts[1] != null && parts[2] != null && parts[2] != string.Empty)
        {
            UIStateCenter.Instance.PlayVideoUrl = parts[0];
            UIStateCenter.Instance.AndroidSceneType = parts[1];
            UIStateCenter.Instance.AndroidSceneBg = parts[2];
            UIStateCenter.Instance.AndroidBackToMainScene = false;
        }
        else
        {
            // A null URL makes FullScreenVideoPlay close the video instead of opening one.
            UIStateCenter.Instance.PlayVideoUrl = null;

        }

    }



}
