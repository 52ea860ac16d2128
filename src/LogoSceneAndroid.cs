using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoSceneAndroid : MonoBehaviour
{


    /// <summary>
    /// Expects "address,sceneType,background" from the host app; fewer than three comma parts
    /// throws IndexOutOfRangeException, and any empty part clears the address.
    /// </summary>
    public void GetUrlForAndroid(string URL)
    {
        Debug.Log("GetUrlForAndroid:------------------URL=" + URL);
        string[] parsms = URL.Split(',');
        if (parsms[0] != string.Empty && parsms[0] != null && parsms[1] != string.Empty && parsms[1] != null && parsms[2] != null && parsms[2] != string.Empty)
        {
            UIStateCenter.Instance.PlayVideoUrl = parsms[0];
            UIStateCenter.Instance.AndroidSceneType = parsms[1];
            UIStateCenter.Instance.AndroidSceneBg = parsms[2];
            UIStateCenter.Instance.AndroidBackToMainScene = false;
        }
        else
        {
            UIStateCenter.Instance.PlayVideoUrl = null;

        }

    }



}
