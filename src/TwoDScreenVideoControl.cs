/*
 * Drives a hover-to-select control panel for a video screen whose configure and return buttons
 * appear only while the main camera is tilted down 10 to 40 degrees. Awake looks up the buttons
 * and images by scene name and registers both button names in UIStateCenter against the one shared
 * damping Image, so a single fill serves whichever button is hovered. Pointer enter and exit keep
 * the hovered name and its UIStateCenter flag in step, and Update grows the fill and dispatches by
 * name when it is full. The handlers either open the video canvas or leave the scene, and on
 * Android the Escape key also calls the activity's BackToMenu.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class TwoDScreenVideoControl : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    Button _configueBtn;
    Button _returnBtn;

    Image _configImage;
    Image _returnImage;

    bool _isActive = false;
    bool _isSelected = false;

    Vector3 _offset;

    [SerializeField]
    public GameObject _mainVideoPlayScript;

    [SerializeField]
    public Image _publicDampingImage;

    string _currentSelectedUiName = string.Empty;

    private void Awake()
    {
        _configueBtn = GameObject.Find("ConfigueBtn").GetComponent<Button>();

        _returnBtn = GameObject.Find("ReturnBtn").GetComponent<Button>();

        _configImage = GameObject.Find("ConfigueBtnImage").GetComponent<Image>();

        _returnImage = GameObject.Find("ReturnBtnImage").GetComponent<Image>();

        UIStateCenter.Instance.AddUiState(_configueBtn.name, false);
        UIStateCenter.Instance.AddUiState(_returnBtn.name, false);

        UIStateCenter.Instance.AddChildImage(_configueBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_returnBtn.name, _publicDampingImage);
    }

    // Use this for initialization
    void Start()
    {
        _offset = this.transform.position - _mainVideoPlayScript.gameObject.transform.position;

    }

    // Update is called once per frame
    void Update()
    {


        // Escape is how the Android back button reaches Unity; the activity is reached through
        // UnityPlayer.currentActivity, and the using blocks dispose both Java handles.
        if (Application.platform == RuntimePlatform.Android)
        {
           
            if(Input.GetKeyDown(KeyCode.Escape))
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


        // eulerAngles.x runs from 0 to 360, and positive values mean looking down, so the buttons
        // show only at a 10 to 40 degree downward tilt; looking slightly up reads near 350 and
        // hides them.
        if (Camera.main.transform.rotation.eulerAngles.x >= 10 && Camera.main.transform.rotation.eulerAngles.x <= 40)
        {
            SetConfigueCanvasActive(true);
        }
        else
        {
            SetConfigueCanvasActive(false);
        }

        if (_currentSelectedUiName != string.Empty)
        {
            if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
            {
                //time out 
                UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;

                // Unity clamps fillAmount to 1, so this test passes once the 0.5-per-second growth
                // saturates, after about two seconds of hovering.
                if (UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1)
                {
                    OnSelectedEvent(_currentSelectedUiName);

                    UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
                }
            }
        }


    }

    void LateUpdate()
    {
    }

    /// <summary>
    /// Runs every frame from Update; both buttons are always shown or hidden together.
    /// </summary>
    void SetConfigueCanvasActive(bool active)
    {
        _configueBtn.gameObject.SetActive(active);

        _returnBtn.gameObject.SetActive(active);
    }


    public void OnPointerEnter(PointerEventData data)
    {

        // The first space-separated token of the GameObject's ToString is its name, and a name
        // containing spaces keeps only its first word.
        string[] array = data.pointerEnter.ToString().Split(' ');

        _currentSelectedUiName = array[0];

        // Only names registered in Awake get a hover flag; any other hovered object still becomes
        // the current name but falls through OnSelectedEvent's default case.
        if (UIStateCenter.Instance.uiStateDic.ContainsKey(array[0]))
        {
            UIStateCenter.Instance.uiStateDic[array[0]] = true;
        }

    }

    public void OnPointerExit(PointerEventData data)
    {
        string[] array = data.pointerEnter.ToString().Split(' ');


        // Resetting the shared fill on exit makes an interrupted hover start again from zero on
        // the next button.
        if (_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
        }
        _currentSelectedUiName = string.Empty;


        if (UIStateCenter.Instance.uiStateDic.ContainsKey(array[0]))
        {
            UIStateCenter.Instance.uiStateDic[array[0]] = false;
        }
    }

    void OnSelectedEvent(string parentName)
    {
        switch (parentName)
        {
            case "ConfigueBtn":
                {
                    OnConfigueBtn();
                }
                break;
            case "ReturnBtn":
                {
                    OnReturnBtn();
                }
                break;
            default:
                break;
        }
    }

    void OnConfigueBtn()
    {
        // Shows the video canvas and sets its rotation to this object's rotation.
        _mainVideoPlayScript.GetComponent<TwoDScreenVideoPlayNew>().SetCanvasActive(true);

        _mainVideoPlayScript.GetComponent<TwoDScreenVideoPlayNew>().SetCanvasRotation(gameObject.transform.rotation);

        _isActive = true;
    }

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void _BackMainScene();

    public void OnReturnBtn()
    {
        // With UIStateCenter's AndroidBackToMainScene set, MainScene loads asynchronously;
        // otherwise control returns to the Android activity through the same BackToMenu call that
        // the Escape key uses.
        if (UIStateCenter.Instance.AndroidBackToMainScene)
        {
            SceneManager.LoadSceneAsync("MainScene");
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
