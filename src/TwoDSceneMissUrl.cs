/*
 * On Awake, picks the texture on WaitOrNull's mesh from Resources: a missing-URL image when
 * IsVideoNull is set, a loading image otherwise.
 */
using UnityEngine;

public class TwoDSceneMissUrl : MonoBehaviour {

	public GameObject WaitOrNull;
	
	// Use this for initialization
	void Awake () {

		if(UIStateCenter.Instance.IsVideoNull)
		{
			WaitOrNull.GetComponent<MeshRenderer> ().material.mainTexture = Resources.Load("UI/NewPlayerPic/MissURL") as Texture;
		} else {
			WaitOrNull.GetComponent<MeshRenderer> ().material.mainTexture = Resources.Load("UI/NewPlayerPic/Loading") as Texture;
		}
	}

}
