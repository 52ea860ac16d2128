/*
 * Drives a gaze menu in the full-screen video scene: configure and return buttons that show when
 * the head tilts down, stay in front of the camera and fire after a steady gaze. Pointer handlers
 * record the gazed button and flag it in the UIStateCenter singleton, and Update grows a shared
 * fill image and, once it is full, dispatches that button's action. Configure moves the
 * FullScreenVideoPlay canvas to the menu, while return leaves for the main scene or the Android
 * activity.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Runtime.InteropServices;

public class FullScreenVideoControl : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    [DllImport("__Internal")]
    private static extern void _BackMainScene();

	private Button _configueBtn;
	private Button  _returnBtn;

	private string _currentSelectedUiName = string.Empty;
	private bool _isActive;
	private bool _isSelected;
	/// <summary>
	/// Horizontal distance kept between the camera and the menu.
	/// </summary>
	private float _distance = 17;
	private Vector3 _offset;
	

	public GameObject _fullScreenScript;
	public Image _publicDampingImage;

	void Awake()
	{
		_configueBtn = GameObject.Find ("ConfigueBtn").GetComponent<Button> ();
		_returnBtn = GameObject.Find ("ReturnBtn").GetComponent<Button> ();
		
		SetConfigueCanvasActive (false);

		UIStateCenter.Instance.AddUiState (_configueBtn.name,false);
		UIStateCenter.Instance.AddUiState (_returnBtn.name,false);
		// Both buttons share one fill image, so gaze on either one drives the same bar.
		UIStateCenter.Instance.AddChildImage (_configueBtn.name,_publicDampingImage);
		UIStateCenter.Instance.AddChildImage (_returnBtn.name,_publicDampingImage);

    }
	
	void Start () {
		// Taken once so OnConfigueBtn can place the canvas at this starting offset from wherever
		// the menu has since moved.
		_offset = transform.position - _fullScreenScript.gameObject.transform.position;
	}
	
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{

				using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						
						jo.Call("BackToMenu", "msg");
					}
				}
			}
		}

		// Pitch grows as the camera looks down, so the buttons show only for a downward tilt of 20
		// to 40 degrees.
		if(Camera.main.transform.rotation.eulerAngles.x >= 20 && Camera.main.transform.rotation.eulerAngles.x <= 40)
		{
			SetConfigueCanvasActive(true);
			
		} else {
			
			SetConfigueCanvasActive (false);
		}
        
		if(_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
		{
			UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
			// fillAmount clamps at 1, so at 0.5 per second a steady gaze reaches exactly 1 after
			// two seconds, fires once and resets.
			if(UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1)
			{
				OnSelectedEvent(_currentSelectedUiName);
				UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
			}
		}
    }
	
	void LateUpdate()
	{
		
		Vector3 mainPos = Camera.main.transform.position + (Camera.main.transform.forward * _distance);
		
		// Keeps the menu's own height; running in LateUpdate means it follows the camera's pose
		// for this frame.
		this.transform.position = new Vector3(mainPos.x, transform.position.y, mainPos.z);
		
		this.transform.eulerAngles = new Vector3(0, Camera.main.transform.eulerAngles.y, 0);
		
	}
	
	public void OnPointerEnter(PointerEventData data)
	{
		// GameObject.ToString yields the name, a space and the type, so the first token is the
		// name; a name containing spaces keeps only its first word.
		string[] names = data.pointerEnter.ToString().Split(' ');
		_currentSelectedUiName = names [0];
		if(UIStateCenter.Instance.uiStateDic.ContainsKey(names[0]))
		{
			UIStateCenter.Instance.uiStateDic[names[0]] = true;
		}
	}
	
	public void OnPointerExit(PointerEventData data)
	{
		
		string[] names = data.pointerEnter.ToString().Split(' ');
		// Clearing the bar on exit means a broken gaze starts again from zero.
		if(UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName) && _currentSelectedUiName != string.Empty)
		{
			UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
		}
		
		
		
		_currentSelectedUiName = string.Empty;
		
		if(UIStateCenter.Instance.uiStateDic.ContainsKey(names[0]))
		{
			UIStateCenter.Instance.uiStateDic[names[0]] = false;
		}
	}
	
	private void OnSelectedEvent(string parentName)
	{
		switch(parentName)
		{
		case "ConfigueBtn":
			OnConfigueBtn();
			break;
		case "ReturnBtn":
			OnReturnBtn();
			break;
		}
		
	}

	private void OnConfigueBtn()
	{
		_fullScreenScript.GetComponent<FullScreenVideoPlay> ().SetCanvasActive (true);
		_fullScreenScript.GetComponent<FullScreenVideoPlay> ().SetCanvasPos (gameObject.transform.position - _offset);
		_fullScreenScript.GetComponent<FullScreenVideoPlay> ().SetCanvasRotation (gameObject.transform.rotation);
		_isActive = true;
	}

	
	private void SetConfigueCanvasActive(bool active)
	{
		_configueBtn.gameObject.SetActive (active);
		_returnBtn.gameObject.SetActive (active);
		
	}
	
	public void OnReturnBtn()
	{
        if (UIStateCenter.Instance.AndroidBackToMainScene)
        {
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("MainScene");
        }
        else
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {

                    jo.Call("BackToMenu", "msg");
                }
            }
        }
		
	}
}
