/*
 * Turns a world-space reset button into a gaze or hover control that follows the camera. When the
 * pointer enters an object, its name is stored. Each frame, the fill image registered for that
 * name in UIStateCenter grows. When the fill completes, the object's action runs and the fill
 * resets. Leaving the object clears the fill and the stored name. The reset action turns Root to
 * face the camera's heading.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// 复位按钮控制
/// </summary>
public class ResetControl : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// 其他按钮阻尼特效
    /// </summary>
    private Image _publicDampingImage;
    /// <summary>
    /// 二维按钮
    /// </summary>
    private GameObject _resetBtnTwoD;
    /// <summary>
    /// 当前选择的UI名称
    /// </summary>
    private string _currentSelectedUiName = string.Empty;
    /// <summary>
    /// Object whose yaw is realigned to the camera's yaw when the reset fires; only its rotation is
    /// changed.
    /// </summary>
    public GameObject Root;
    /// <summary>
    /// 与相机的距离
    /// </summary>
    public float _Distance;
    private void Awake()
    {
        _resetBtnTwoD = GameObject.Find("ResetButton");
        // The first Image found under the main camera is used as the dwell-progress fill.
        _publicDampingImage = Camera.main.GetComponentInChildren<Image>();
    }
    // Use this for initialization
    void Start()
    {
        // Registered in Start, so it runs after Awake has resolved both references.
        UIStateCenter.Instance.AddChildImage(_resetBtnTwoD.name, _publicDampingImage);
    }

    // Update is called once per frame
    void Update()
    {
        if (_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            // At 0.5 per second, an uninterrupted hover fills from 0 to 1 in about two seconds.
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
            // Unity's Image clamps fillAmount to 0..1, so the running sum lands exactly on 1 and
            // this equality test can pass.
            if (UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1)
            {
                OnSelectedEvent(_currentSelectedUiName);
                UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
            }
        }
    }


    private void LateUpdate()
    {
        FollowCamera();
    }

    /// <summary>
    /// 选择控制策略
    /// </summary>
    /// <param name="selectedUiName"></param>
    private void OnSelectedEvent(string selectedUiName)
    {
        switch (selectedUiName)
        {
            case "ResetButton":
                ResetBtnClickEvent();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 跟随相机
    /// </summary>
    void FollowCamera()
    {
        // Example: camera at (0,1,0) facing +z with _Distance 2 gives (0,1,-2); only x and z are
        // used, so the object keeps its own height.
        Vector3 pos = Camera.main.transform.position - (Camera.main.transform.forward * _Distance);
        transform.position = new Vector3(pos.x, transform.position.y, pos.z);
        // Only the camera's yaw is copied, so the object stays upright when the camera pitches or
        // rolls.
        transform.eulerAngles = new Vector3(0, Camera.main.transform.eulerAngles.y, 0);
    }
    /// <summary>
    /// 复位按钮点击事件
    /// </summary>
    void ResetBtnClickEvent()
    {
        Root.transform.eulerAngles = new Vector3(0, Camera.main.transform.eulerAngles.y, 0);
    }
    /// <summary>
    /// 鼠标进入事件
    /// </summary>
    /// <param name="data"></param>
    public void OnPointerEnter(PointerEventData data)
    {
        // GameObject.ToString() yields "Name (UnityEngine.GameObject)", so the first
        // space-separated token is the name; anything after a space in the name is lost.
        string[] str = data.pointerEnter.ToString().Split(' ');
        _currentSelectedUiName = str[0];

        print(_currentSelectedUiName);
    }
    /// <summary>
    /// 鼠标退出事件
    /// </summary>
    /// <param name="data"></param>
    public void OnPointerExit(PointerEventData data)
    {
        string[] str = data.pointerEnter.ToString().Split(' ');

        if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName) && _currentSelectedUiName != string.Empty)
        {
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
        }
        _currentSelectedUiName = string.Empty;
    }
}
