/*
 * Drives a gaze-style menu hall in which three tutorial groups are loaded from prefabs and stacked
 * at fixed positions, and four arrow buttons act when the pointer is held on them. Pointer enter
 * and exit record or clear the hovered object's name. Update fills a camera-child Image for that
 * name and, when it is full, dispatches the button's action through OnSelectedEvent. The up and
 * down actions tween groups between the slots in _showPos and track the centered group in
 * _selectedIndex, while the buttons are shown one at a time in the order up, down, right, left.
 * Page colliders start disabled, and only the left action enables the centered group's pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TutorialSceneHall : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	private string _currentSelectedUiName = string.Empty;
	private Image _publicDampingImage;
	private GameObject _upButtonObj;
	private GameObject _downButtonObj;
	private GameObject _leftButtonObj;
	private GameObject _rightButtonObj;
	private BoxCollider[] _childColliders;
	/// <summary>
	/// Index into videoClass of the group at the center slot; 1 matches ControlLoadUI placing group
	/// 1 at _showPos[1].
	/// </summary>
	private int _selectedIndex = 1; //The initial value is 1
	/// <summary>
	/// Slot 1 is the center; slots 2 and 3 hold the same point, so groups below the center stack
	/// there.
	/// </summary>
	private Vector3[] _showPos = new Vector3[4];
	private List<GameObject> videoClass = new List<GameObject>();
	/// <summary>
	/// Maps each button name to the image whose fillAmount shows hold progress; all four buttons
	/// share one image.
	/// </summary>
	private Dictionary<string,Image> imageDic = new Dictionary<string, Image>();
	private Dictionary<string,GameObject> objDic = new Dictionary<string, GameObject>();
	string[] videoTypeArray = {"HotBroadcast", "Beauty", "Cinema"};
	void Start ()
	{
		//Middle location: (-0.14f,-0.6f,3.5f) first location: (-0.14f,-0.05f,6.47f) second location: (-0.14f,-2.3f,6.47f) third location: (-0.14f,-2.3f,6.47f)

		InitUI();
		// Slots must be set before ControlLoadUI places the groups, and the groups must exist
		// before DisableCollider walks them.
		InitUIPosArray();
		ControlLoadUI();
		DisableCollider();
	}

	void Update ()
	{
		if(_currentSelectedUiName!=string.Empty&&imageDic.ContainsKey(_currentSelectedUiName))
		{
			// At 0.5 per second a hold takes about two seconds; Image clamps fillAmount to 0..1,
			// so the running sum lands on exactly 1.
			imageDic[_currentSelectedUiName].fillAmount += Time.deltaTime*0.5f;
			if (imageDic[_currentSelectedUiName].fillAmount == 1)
			{
				OnSelectedEvent(_currentSelectedUiName);
				// Resetting after the action makes a continued hold start a new two-second cycle
				// instead of firing every frame.
				imageDic[_currentSelectedUiName].fillAmount = 0;
			}
		}
	}

	private void InitUI()
	{
		_upButtonObj = GameObject.Find("LookUpBtn");
		_downButtonObj = GameObject.Find("LookDownBtn");
		_leftButtonObj = GameObject.Find("LeftBtn");
		_rightButtonObj = GameObject.Find("RightBtn");
		_publicDampingImage = Camera.main.GetComponentInChildren<Image> ();
		imageDic.Add(_upButtonObj.name,_publicDampingImage);
		imageDic.Add(_downButtonObj.name,_publicDampingImage);
		imageDic.Add(_leftButtonObj.name,_publicDampingImage);
		imageDic.Add(_rightButtonObj.name,_publicDampingImage);
		objDic.Add(_upButtonObj.name,_upButtonObj);
		objDic.Add(_downButtonObj.name,_downButtonObj);
		objDic.Add(_leftButtonObj.name,_leftButtonObj);
		objDic.Add(_rightButtonObj.name,_rightButtonObj);
		// Only the up button starts visible; each action then reveals the next button in turn.
		SetObjActive (_upButtonObj.name);
	}

	private void InitUIPosArray()
	{
		_showPos [0] = new Vector3 (-0.14f, -0.05f, 6.47f);
		_showPos [1] = new Vector3 (-0.14f, -0.6f, 3.5f);
		_showPos [2] = new Vector3 (-0.14f, -2.3f, 6.47f);
		_showPos [3] = new Vector3 (-0.14f, -2.3f, 6.47f);
	}

	private void SetObjActive(string objName)
	{
		foreach (var kvp in objDic) 
		{
			if (kvp.Key == objName) 
			{
				kvp.Value.gameObject.SetActive (true);
			} 
			else 
			{
				kvp.Value.gameObject.SetActive (false);
			}
		}
	}

	//Control the loading of all columns into the scene
	private void ControlLoadUI()
	{
		for (int i = 0; i < 3; i++) 
		{
			var go = Instantiate (Resources.Load ("Prefabs/TutorialGroup" + i)) as GameObject;
			go.transform.parent = GameObject.Find ("MainPage").GetComponent<Transform> ();
			go.gameObject.GetComponent<TutorialScenePageGroup> ().SetTitleImage (videoTypeArray [i]);
			for (int j = 0; j < go.transform.childCount-1; j++) 
			{
				TutorialScenePage ui =go.transform.GetChild(j).GetComponent<TutorialScenePage>(); 
				if (ui == null) 
				{
					Debug.Log ("ui==null");
				}
				ui.SetPageName (videoTypeArray[i]);
			}
			videoClass.Add (go);
		}

		for (int i = 0; i < videoClass.Count; i++) 
		{
			// Group i starts at slot i: group 0 above, group 1 centered, group 2 below.
			videoClass [i].transform.position = _showPos [i];
		}
	}

	//Control the child columns of the video secondary column can be selected
	private void ControlColliderEnabled()
	{
		for (int i = 0; i < videoClass.Count; i++) 
		{
			// A group counts as centered when it is within 0.1 units of slot 1.
			if ((videoClass [i].transform.position - _showPos [1]).magnitude < 0.1f) 
			{
				_childColliders= videoClass [i].GetComponentsInChildren<BoxCollider> ();
				foreach (var childCollider in _childColliders) 
				{
					childCollider.enabled = true;
				}
				// GetComponentsInChildren includes the group's own BoxCollider, so it is switched
				// back off after the loop, leaving only the pages selectable.
				videoClass[i].transform.GetComponent<BoxCollider>().enabled=false;
			} 
			else 
			{
				_childColliders= videoClass [i].GetComponentsInChildren<BoxCollider> ();
				foreach (var childCollider in _childColliders) 
				{
					childCollider.enabled = false;
				}
				videoClass[i].transform.GetComponent<BoxCollider>().enabled=false;
			} 
		}
	}

	private void DisableCollider()
	{
		for (int i = 0; i < videoClass.Count; i++) 
		{
			_childColliders= videoClass [i].GetComponentsInChildren<BoxCollider> ();
			foreach (var childCollider in _childColliders) 
			{
				childCollider.enabled = false;
			}
			videoClass[i].transform.GetComponent<BoxCollider>().enabled=false;
		}
	}

	private void OnSelectedEvent(string selectedUiName)
	{
		switch (selectedUiName) 
		{
		case "LookUpBtn":
			LookUpBtnClickEvent ();
			break;
		case "LookDownBtn":
			LookDownBtnClickEvent ();
			break;
		case "LeftBtn":
			LeftBtnClickEvent ();
			break;
		case "RightBtn":
			RightBtnClickEvent ();
			break;
		}
	}

	/*Four position:
	 * First position: (-0.14f,-0.05f,6.47f) 
	 * Second position: (-0.14f,-0.6f,3.5f)
	 * Third position: (-0.14f,-2.3f,6.47f) 
	 * Fourth position: (-0.14f,-2.3f,6.47f) 
	 */
	private void LookUpBtnClickEvent()
	{
		// Logs and does nothing once the last group is already centered.
		if ((videoClass [videoClass.Count - 1].transform.position - _showPos [1]).magnitude < 0.1f) 
		{
			Debug.Log ("已经是最后一个元素");
			return;
		}
		if (_selectedIndex + 1 < videoClass.Count) 
		{
			++_selectedIndex;
		}

		// Trace with three groups from index 1: the index becomes 2, both look-ahead moves are
		// skipped, group 1 goes to slot 0 and group 2 to the center, while group 0 stays in slot
		// 0.
		if (_selectedIndex + 2 <= videoClass.Count - 1) {
			iTween.MoveTo (videoClass [_selectedIndex + 2], _showPos [3], 1);
		}
		if (_selectedIndex + 1 < videoClass.Count) {
			iTween.MoveTo (videoClass [_selectedIndex + 1], _showPos [2], 1);
		}
		if (_selectedIndex >= 1) {
			iTween.MoveTo (videoClass [_selectedIndex - 1], _showPos [0], 1);
		}
		iTween.MoveTo (videoClass [_selectedIndex], _showPos [1], 1);

		SetObjActive (_downButtonObj.name);

	}

	private void LookDownBtnClickEvent()
	{
		if ((videoClass [0].transform.position - _showPos [1]).magnitude < 0.1f) 
		{
			Debug.Log ("已经是第一个元素");
			return;
		}

		// Moves use the old index, which is decremented afterwards; from 2, group 0 goes to slot
		// 0, group 1 to the center and group 2 to slot 2, leaving the index at 1.
		if (_selectedIndex-2>=0) {
			iTween.MoveTo (videoClass [_selectedIndex - 2], _showPos [0], 1);
		}
		if (_selectedIndex>= 1) {
			iTween.MoveTo (videoClass [_selectedIndex - 1], _showPos [1], 1);
		}
		if (_selectedIndex + 1 < videoClass.Count) {
			iTween.MoveTo (videoClass [_selectedIndex + 1], _showPos [3], 1);
		}
		iTween.MoveTo (videoClass [_selectedIndex], _showPos [2], 1);
		if (_selectedIndex >= 1) 
		{
			--_selectedIndex;
		}

		SetObjActive (_rightButtonObj.name);
	}
	/* left button: show second group to left selecte banner5
	 */
	private void LeftBtnClickEvent()
	{
		// Retextures the first page of group 1 whichever group is centered, then enables the
		// centered group's page colliders; no further button is shown.
		var page = videoClass [1].transform.GetChild (0).GetComponent<TutorialScenePage> ();
		page.SetVideoScreenShot ("banner5");
		ControlColliderEnabled ();
	}

	/* right button: show second group to right selecte banner6
	 */
	private void RightBtnClickEvent()
	{
		var page = videoClass [1].transform.GetChild (0).GetComponent<TutorialScenePage> ();
		page.SetVideoScreenShot ("banner6");
		SetObjActive (_leftButtonObj.name);
	}

	public void OnPointerEnter(PointerEventData data)
	{
		// GameObject.ToString gives the name followed by a space and the type, so the first token
		// is the name; a name containing spaces would not match imageDic.
		string[] m_names = data.pointerEnter.ToString().Split(' ');
		this._currentSelectedUiName = m_names[0];
		Debug.Log ("_currentSelectedUiName" + _currentSelectedUiName);
	}

	public void OnPointerExit(PointerEventData data)
	{
		string[] m_names = data.pointerEnter.ToString().Split(' ');
		if (imageDic.ContainsKey(_currentSelectedUiName)&&_currentSelectedUiName!=string.Empty)
		{
			// Clearing the fill makes the next hold restart from zero.
			imageDic [_currentSelectedUiName].fillAmount = 0;
		}
		this._currentSelectedUiName=string.Empty;
	}
}
