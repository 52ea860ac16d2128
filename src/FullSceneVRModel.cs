/*
 * Turns on stereo VR rendering at Start through the GvrViewer on the same GameObject.
 */
using UnityEngine;

public class FullSceneVRModel : MonoBehaviour {
	
	private GvrViewer _gvrFullSceneVRModel;
	
	
	// Use this for initialization
	void Start () {
		
		_gvrFullSceneVRModel = GetComponent<GvrViewer>();
		_gvrFullSceneVRModel.VRModeEnabled = true;
		
	}
}
