/*
 * Drives a gaze-operated pair of 3D buttons (configure and return) over a video scene. Update
 * shows the buttons only while the camera pitch is between 10 and 40 degrees and grows a fill
 * image while the pointer rests on a button. The pointer handlers record which button is hovered
 * and set its flag in UIStateCenter. When the fill completes, OnSelectedEvent dispatches by object
 * name to open the player's canvas or to leave the scene. Awake must register both buttons with
 * UIStateCenter before any of this runs.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ThreeDSceneVideoControl : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// IOS方法_BackMainScene
    /// </summary>
    [DllImport("__Internal")] private static extern void _BackMainScene();

    Button _configueBtn;
    Button _returnBtn;

    Image _configImage;
    Image _returnImage;

    bool _isActive = false;
    bool _isSelected = false;

    Vector3 _offset;

    public GameObject _mainVideoPlayScript;

    string _currentSelectedUiName = string.Empty;

    //用于画面变暗的子组件集
    public Image _publicDampingImage;

    void Awake()
    {
        // GameObject.Find only returns active objects, so these buttons and images must be active
        // when Awake runs, or GetComponent is called on null.
        _configueBtn = GameObject.Find("ConfigueBtn3D").GetComponent<Button>();
        _returnBtn = GameObject.Find("ReturnBtn3D").GetComponent<Button>();

        _configImage = GameObject.Find("ConfigueBtnImage").GetComponent<Image>();
        _returnImage = GameObject.Find("ReturnBtnImage").GetComponent<Image>();

        UIStateCenter.Instance.AddUiState(_configueBtn.name, false);
        UIStateCenter.Instance.AddUiState(_returnBtn.name, false);

        // Both buttons share the same damping image, so the fill progress always shows on that one
        // image, whichever button is hovered.
        UIStateCenter.Instance.AddChildImage(_configueBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_returnBtn.name, _publicDampingImage);
    }

    // Use this for initialization
    void Start()
    {
        _offset = transform.position - _mainVideoPlayScript.gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the Escape (back) key skips OnReturnBtn's scene check and always hands
            // control back to the Java activity.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    // 获取Android里面的当前活动Activity（切记：这里是MainActivity而不是Main2Activity，否则会报错）
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("BackToMenu", "msg");
                    }
                }
            }
        }

        // Buttons are toggled every frame. For example, a pitch of 25 degrees shows them, and a
        // pitch of 0 or 350 (looking up) hides them.
        if (Camera.main.transform.rotation.eulerAngles.x >= 10.0f && Camera.main.transform.rotation.eulerAngles.x <= 40.0f)
        {
            SetConfigueCanvasActive(true);
        }
        else
        {
            SetConfigueCanvasActive(false);
        }

        if (_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            // The fill grows by 0.5 per second, so a button needs about two seconds of continuous
            // gaze to fire.
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;

            // Image.fillAmount is clamped to 1, so the exact comparison is eventually met.
            // Resetting to 0 afterwards lets a held gaze fire again two seconds later.
            if (UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1.0f)
            {
                OnSelectedEvent(_currentSelectedUiName);
                UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0.0f;
            }
        }
    }

    void LateUpdate()
    {
    }

    #region Target
    public void OnPointerEnter(UnityEngine.EventSystems.PointerEventData data)
    {
        // GameObject.ToString yields "Name (UnityEngine.GameObject)", so the first space-separated
        // token is the object name, e.g. "ReturnBtn3D".
        string[] result = data.pointerEnter.ToString().Split(' ');
        _currentSelectedUiName = result[0];

        if (UIStateCenter.Instance.uiStateDic.ContainsKey(result[0]))
        {
            UIStateCenter.Instance.uiStateDic[result[0]] = true;
        }

    }

    public void OnPointerExit(UnityEngine.EventSystems.PointerEventData data)
    {
        string[] result = data.pointerEnter.ToString().Split(' ');

        // Clearing the fill here means a gaze that leaves early loses all progress.
        if (_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0.0f;
        }
        _currentSelectedUiName = string.Empty;

        if (UIStateCenter.Instance.uiStateDic.ContainsKey(result[0]))
        {
            UIStateCenter.Instance.uiStateDic[result[0]] = false;
        }
    }

    void OnSelectedEvent(string parentName)
    {
        switch (parentName)
        {
            // These names must match the objects found in Awake, because the keys were registered
            // from their names.
            case "ConfigueBtn3D":
                OnConfigueBtn();
                break;
            case "ReturnBtn3D":
                OnReturnBtn();
                break;
            default:
                break;
        }
    }
    #endregion

    void OnConfigueBtn()
    {
        _mainVideoPlayScript.GetComponent<ThreeDSceneVideoPlayer>().SetCanvasActive(true);
        // The player canvas takes this control's rotation, so it appears facing the same way as
        // the buttons.
        _mainVideoPlayScript.GetComponent<ThreeDSceneVideoPlayer>().SetCanvasRotation(gameObject.transform.rotation);

        _isActive = true;
    }

    public void OnReturnBtn()
    {
        // When the flag is set, the app stays in Unity and loads MainScene. Otherwise it calls the
        // Android activity's BackToMenu.
        if (UIStateCenter.Instance.AndroidBackToMainScene)
        {
            SceneManager.LoadSceneAsync("MainScene");
        }
        else
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                //获取Android里面的当前活动Activity（切记：这里是MainActivity而不是Main2Activity，否则会报错）
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("BackToMenu", "msg");
                }
            }
        }
    }

    void SetConfigueCanvasActive(bool active)
    {
        _configueBtn.gameObject.SetActive(active);
        _returnBtn.gameObject.SetActive(active);
    }
}
