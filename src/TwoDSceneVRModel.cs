/*
 * Turns on stereo VR rendering at Start through the GvrViewer on the same GameObject.
 */
using UnityEngine;

public class TwoDSceneVRModel : MonoBehaviour {
	
	private GvrViewer _gvrTwoDVRModel;
	
	
	// Use this for initialization
	void Start () {
		
		_gvrTwoDVRModel = GetComponent<GvrViewer>();
		_gvrTwoDVRModel.VRModeEnabled = true;
		
	}
}
