/*
 * Starts the video scene when the pointer is held on a play button. Enter stores the hovered
 * object's name, which must match a key registered by TutorialScenePage.SetPageName in
 * UIStateCenter. Update fills that image at 0.5 per second, and on reaching 1, after about two
 * seconds, it clears PlayVideoUrl, begins loading Video2DScene asynchronously and resets the fill.
 * Exit resets the fill and clears the name, so leaving early cancels.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TutorialScenePlayBtn : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler {

	private Image _publicDampingImage;
	private string _currentSelectedUiName=string.Empty;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_currentSelectedUiName!=string.Empty&&UIStateCenter.Instance.TutorialScenePageChildImageDic.ContainsKey(_currentSelectedUiName))
		{
			UIStateCenter.Instance.TutorialScenePageChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime*0.5f;
			if (UIStateCenter.Instance.TutorialScenePageChildImageDic[_currentSelectedUiName].fillAmount == 1)
			{
				UIStateCenter.Instance.PlayVideoUrl=string.Empty;
				SceneManager.LoadSceneAsync ("Video2DScene");
				UIStateCenter.Instance.TutorialScenePageChildImageDic[_currentSelectedUiName].fillAmount = 0;
			}
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		string[] m_names = eventData.pointerEnter.ToString().Split(' ');
		_currentSelectedUiName = m_names[0];
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		string[] m_names = eventData.pointerEnter.ToString().Split(' ');
		if(UIStateCenter.Instance.TutorialScenePageChildImageDic.ContainsKey(_currentSelectedUiName)&&_currentSelectedUiName!=string.Empty)
		{
			UIStateCenter.Instance.TutorialScenePageChildImageDic[_currentSelectedUiName].fillAmount = 0;
		}
		this._currentSelectedUiName=string.Empty;
	}
}
