/*
 * Adds dwell-select controls to a video screen, with one button that opens the video canvas and
 * one that leaves the scene. Awake finds the buttons and registers their hover flags and one
 * shared fill image in UIStateCenter. Each frame, Update shows the buttons only while the camera's
 * pitch is in a set band. It also advances the fill for the hovered name and fires that button's
 * action once the fill is full. The pointer handlers set and clear the hovered name and the
 * button's hover flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// 系列屏的视频播放控制
/// </summary>
public class SeriesScreenVideoControl : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// 视频播放按钮
    /// </summary>
    private Button _configueBtn;
    /// <summary>
    /// 返回按钮
    /// </summary>
    private Button _returnBtn;
    /// <summary>
    /// 配置按钮图片
    /// </summary>
    private Image _configImage;
    /// <summary>
    /// 返回按钮图片
    /// </summary>
    private Image _returnImage;
    /// <summary>
    /// 视频是否是激活状态
    /// </summary>
    private bool _isActive;
    /// <summary>
    /// 是否选择了返回
    /// </summary>
    private bool _isSelected = false;
    /// <summary>
    /// Position of this object relative to the video player object, captured once in Start.
    /// </summary>
    private Vector3 _offset;
    /// <summary>
    /// 视频播放控制脚本
    /// </summary>
    public GameObject _mainVideoPlayScript;
    /// <summary>
    /// 其他按钮阻尼特效
    /// </summary>
    public Image _publicDampingImage;
    /// <summary>
    /// 当前选择物体的名称
    /// </summary>
    private string _currentSelectedUiName = string.Empty;
    private void Awake()
    {
        // GameObject.Find only returns active objects, so these must be active when Awake runs;
        // Update hides them afterwards.
        _configueBtn = GameObject.Find("ConfigueBtn").GetComponent<Button>();
        _returnBtn = GameObject.Find("ReturnBtn").GetComponent<Button>();
        _configImage = GameObject.Find("ConfigueBtnImage").GetComponent<Image>();
        _returnImage = GameObject.Find("ReturnBtnImage").GetComponent<Image>();
        //添加按钮状态
        UIStateCenter.Instance.AddUiState(_configueBtn.name, false);
        UIStateCenter.Instance.AddUiState(_returnBtn.name, false);
        //添加按钮阻尼特效
        UIStateCenter.Instance.AddChildImage(_configueBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_returnBtn.name, _publicDampingImage);
    }
    // Use this for initialization
    void Start()
    {
        // Captured in Start, after every Awake has run, so the video object's initial placement
        // fixes the offset.
        _offset = transform.position - _mainVideoPlayScript.gameObject.transform.position;
    }
    // Update is called once per frame
    void Update()
    {
        // eulerAngles.x is in 0..360. Looking 30° downward gives 30 and shows the buttons. Looking
        // slightly upward gives about 340 and hides them.
        if (Camera.main.transform.rotation.eulerAngles.x >= 20 && Camera.main.transform.rotation.eulerAngles.x <= 40)
        {
            SetConfigueCanvasActive(true);
        }
        else
        {
            SetConfigueCanvasActive(false);
        }
        if (_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            // Same timing as the reset button: about two seconds of continuous hover to fill from
            // 0 to 1.
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
            if (UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1)
            {
                OnSelectedEvent(_currentSelectedUiName);
                // Reset after the action, so staying on the button fires it again every two
                // seconds.
                UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
            }
        }
    }

    private void LateUpdate()
    {
    }
    /// <summary>
    /// 鼠标进入事件
    /// </summary>
    /// <param name="data"></param>
    public void OnPointerEnter(PointerEventData data)
    {
        string[] str = data.pointerEnter.ToString().Split(' ');
        _currentSelectedUiName = str[0];

        // Only names registered in Awake get a hover flag; other hovered objects still get a dwell
        // name but no flag.
        if (UIStateCenter.Instance.uiStateDic.ContainsKey(str[0]))
        {
            UIStateCenter.Instance.uiStateDic[str[0]] = true;
        }
    }
    /// <summary>
    /// 鼠标退出事件
    /// </summary>
    /// <param name="data"></param>
    public void OnPointerExit(PointerEventData data)
    {
        string[] str = data.pointerEnter.ToString().Split(' ');
        if (_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
        }
        _currentSelectedUiName = string.Empty;
        // The flag is keyed on the pointer target at exit time, which can differ from the name
        // stored on enter.
        if (UIStateCenter.Instance.uiStateDic.ContainsKey(str[0]))
        {
            UIStateCenter.Instance.uiStateDic[str[0]] = false;
        }
    }
    /// <summary>
    /// 子类选中事件
    /// </summary>
    /// <param name="parentName"></param>
    private void OnSelectedEvent(string parentName)
    {
        switch (parentName)
        {
            case "ConfigueBtn":
                OnConfigueBtn();
                break;
            case "ReturnBtn":
                OnReturnBtn();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 配置按钮事件
    /// </summary>
    void OnConfigueBtn()
    {
        _mainVideoPlayScript.GetComponent<SeriesScreenVideoPlay>().SetCanvasActive(true);
        // Example: this object at (0,0,5) and the player at (0,0,3) give an offset of (0,0,2). If
        // this object later sits at (1,0,6), the canvas is placed at (1,0,4), keeping the original
        // spacing.
        _mainVideoPlayScript.GetComponent<SeriesScreenVideoPlay>().SetCanvasPos(this.gameObject.transform.position - _offset);
        _mainVideoPlayScript.GetComponent<SeriesScreenVideoPlay>().SetCanvasRotation(this.gameObject.transform.rotation);
        _isActive = true;
    }
    /// <summary>
    /// 返回按钮事件
    /// </summary>
    public void OnReturnBtn()
    {
        // The scene loads in the background. The returned operation is not kept, so nothing here
        // waits for or tracks its completion.
        SceneManager.LoadSceneAsync("TVScene");
    }
    /// <summary>
    /// 设置配置按钮的激活状态
    /// </summary>
    /// <param name="active"></param>
    private void SetConfigueCanvasActive(bool active)
    {
        // Both buttons are toggled together, so the return button follows the same pitch band as
        // the configure button.
        _configueBtn.gameObject.SetActive(active);
        _returnBtn.gameObject.SetActive(active);
    }
}
