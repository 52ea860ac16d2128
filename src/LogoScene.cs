/*
 * Drives two startup scenes. LOGOVideo plays "CG.mp4" full screen and then loads "LOGOScrene", and
 * LogoScene waits four seconds before loading "MainScene".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LOGOVideo : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine(PlayCG(PlayCGCallBack));
    }

    IEnumerator PlayCG(System.Action callBack)
    {
        Handheld.PlayFullScreenMovie("CG.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
        // The callback runs only after this coroutine resumes at the end of the frame.
        yield return new WaitForEndOfFrame();
        if (callBack != null)
            callBack();
    }

    private void PlayCGCallBack()
    {
        SceneManager.LoadSceneAsync("LOGOScrene");
    }
}
public class LogoScene : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        StartCoroutine(NextScene());
    }

    IEnumerator NextScene()
    {
        yield return new WaitForSeconds(4.0f);
        SceneManager.LoadSceneAsync("MainScene");

    }

}
