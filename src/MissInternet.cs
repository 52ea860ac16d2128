/*
 * Hides the objects named LostInternet and LostInternetBtn on wake, shows them twelve seconds
 * after Start, and offers a handler that calls BackToMenu on the current Android activity.
 */
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissInternet : MonoBehaviour {
    private GameObject _LostInternet;
    private GameObject _LostInternetBtn;

    [DllImport("__Internal")]
    static extern void _BackMainScene();
    
    public void Awake()
    {
        // GameObject.Find only sees active objects; if either is missing, the .gameObject access
        // throws NullReferenceException.
        _LostInternet = GameObject.Find("LostInternet").gameObject;
        _LostInternetBtn = GameObject.Find("LostInternetBtn").gameObject;
        _LostInternet.SetActive(false);
        _LostInternetBtn.SetActive(false);
    }

    public void Start()
    {
        // The objects appear after the fixed delay unless this GameObject is deactivated or
        // destroyed first, which stops the coroutine.
        StartCoroutine(ShowLostInternet(12f));
    }

    IEnumerator ShowLostInternet(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        _LostInternet.SetActive(true);
        _LostInternetBtn.SetActive(true);
    }

    public void BackAndroidWindows()
    {
        // Works only on the Android player; the using blocks dispose the Java references after the
        // call.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
            {
                jo.Call("BackToMenu", "msg");
            }
        }
    }
}
