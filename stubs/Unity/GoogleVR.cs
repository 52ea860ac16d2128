// Stand-in for the Google VR plug-in's GvrViewer: it only holds the VR mode switch.
using UnityEngine;

public class GvrViewer : MonoBehaviour
{
    public bool VRModeEnabled { get; set; }
}
