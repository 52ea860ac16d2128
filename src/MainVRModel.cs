/*
 * Turns on stereo VR rendering at Start through the GvrViewer on this GameObject.
 */
using UnityEngine;

public class MainVRModel : MonoBehaviour {
	
	private GvrViewer _gvrMainVRModel;
	
	
	// Use this for initialization
	void Start () {
		
		_gvrMainVRModel = GetComponent<GvrViewer>();
		_gvrMainVRModel.VRModeEnabled = true;
		
	}
}
