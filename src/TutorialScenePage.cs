/*
 * Makes one tutorial page show its frame and play button while the pointer is on it. Awake finds
 * both children, and SetPageName and the handlers depend on that. SetPageName gives the play
 * button a dotted name and registers it in UIStateCenter with the camera's image for
 * TutorialScenePlayBtn.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TutorialScenePage : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	private GameObject _playBtn;
	private GameObject _frame;
	private Image _publicDampingImage;
	void Awake()
	{
		_frame = transform.FindChild ("Frame").gameObject; 
		_playBtn = transform.FindChild ("PlayBtn").gameObject;
		_publicDampingImage = Camera.main.GetComponentInChildren<Image> ();
	}


	public void SetPageName(string  type)
	{
		gameObject.name = type+"."+gameObject.name;
		_playBtn.name = gameObject.name + "." + _playBtn.name;
		// Dictionary.Add throws on a duplicate key, so each page name must be distinct and this
		// must run only once per page.
		UIStateCenter.Instance.TutorialScenePageChildImageDic.Add (_playBtn.gameObject.name, _publicDampingImage);
	}

	public void SetVideoScreenShot(string textureName)
	{
		gameObject.GetComponent<MeshRenderer> ().material.mainTexture = Resources.Load ("UI/Texture/" + textureName) as Texture;
	}

	public void OnPointerEnter(PointerEventData data)
	{
		_playBtn.gameObject.SetActive (true);
		_frame.gameObject.SetActive (true);
	}

	public void OnPointerExit(PointerEventData data)
	{
		_playBtn.gameObject.SetActive (false);
		_frame.gameObject.SetActive (false);
	}
}
