/*
 * On Awake, sets the WaitOrNull mesh's texture from Resources: a missing-URL picture when
 * UIStateCenter reports IsVideoNull, otherwise a loading picture.
 */
using UnityEngine;

public class ThreeDSceneMissUrl : MonoBehaviour {
    public GameObject  WaitOrNull;
    // Use this for initialization
    void Awake () {
        if (UIStateCenter.Instance.IsVideoNull)
        {
            WaitOrNull.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("UI/NewPlayerPic/MissURL3D") as Texture;
        }
        else
        {
            WaitOrNull.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("UI/NewPlayerPic/Loading3D") as Texture;
        }
    }
}
