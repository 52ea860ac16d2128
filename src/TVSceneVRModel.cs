/*
 * Turns on stereo VR rendering at Start through the GvrViewer on the same GameObject.
 */
using UnityEngine;

public class TVSceneVRModel : MonoBehaviour {
	
	private GvrViewer _gvrTVSceneVRModel;
	
	
	// Use this for initialization
	void Start () {
		
		_gvrTVSceneVRModel = GetComponent<GvrViewer>();
		_gvrTVSceneVRModel.VRModeEnabled = true;
		
	}
}
