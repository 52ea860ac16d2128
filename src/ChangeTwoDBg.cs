/*
 * Sets this object's mesh material texture at start from UIStateCenter.AndroidSceneBg: "Bar" loads
 * the Bar texture from Resources, and any other value, including null, loads Home.
 */
using UnityEngine;

public class ChangeTwoDBg : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (UIStateCenter.Instance.AndroidSceneBg == "Bar")
        {
            GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("UI/Texture/Bar") as Texture;
        }
        else if (UIStateCenter.Instance.AndroidSceneBg == "Home")
        {
            GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("UI/Texture/Home") as Texture;

        }
        else
        {
            GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("UI/Texture/Home") as Texture;

        }
	}
	
}
