/*
 * Shows the missing-URL object in Awake when the shared IsVideoNull flag is set, and hides it
 * otherwise.
 */
using UnityEngine;

public class MissUrlFS : MonoBehaviour {

	public GameObject MissFullSceneUrl;
	// Use this for initialization
	void Awake () {
		if(UIStateCenter.Instance.IsVideoNull)
		{
			MissFullSceneUrl.SetActive(true);
		} else {
			MissFullSceneUrl.SetActive(false);
		}
	}
	
}
