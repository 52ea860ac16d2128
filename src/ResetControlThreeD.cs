/*
 * Keeps a pointer-dwell reset button floating in front of the main camera and runs a reset once
 * the pointer has rested on it long enough. Pointer enter records the hovered object's name.
 * Update then grows the progress Image that UIStateCenter holds under that name, and when it is
 * full it dispatches the action and empties it. Pointer exit empties it and clears the name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ResetControlThreeD : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private Image _publicDampingImage;

    private GameObject _resetBtnThreeD;

    private string _currentSelectedUiName = string.Empty;
    
    public GameObject Root;
    public float _Distance;

    void Awake()
    {
        _resetBtnThreeD = GameObject.Find("ResetBtnThreeD");

        // The first Image under the main camera is the dwell indicator; Start registers it under
        // the button's name, and other gaze scripts register the same Image.
        _publicDampingImage = Camera.main.GetComponentInChildren<Image>();
    }

    void Start()
    {
        UIStateCenter.Instance.AddChildImage(_resetBtnThreeD.name, _publicDampingImage);
    }

    void Update()
    {
			
        if (_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            // At 0.5 per second the indicator fills after about two seconds of continuous hover;
            // leaving earlier resets it through OnPointerExit.
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
            if (UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1)
            {
                OnSelectedEvent(_currentSelectedUiName);
                UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
            }
        }
    }

    void LateUpdate()
    {
        FollowCamera();
    }

    void OnSelectedEvent(string selectedUiName)
    {
        switch (selectedUiName)
        {
            case "ResetBtnThreeD":
                ResetBtnClickEvent();
                break;
        }
    }

    private void FollowCamera()
    {
        // Places the object _Distance behind the camera along its view direction but keeps its own
        // height, e.g. camera at (0,1,0) facing +z with _Distance 2 gives x 0, z -2; only yaw is
        // copied, so it stays upright.
        Vector3 targetPos = Camera.main.transform.position - Camera.main.transform.forward * _Distance;
        transform.position = new Vector3(targetPos.x, transform.position.y, targetPos.z);
        transform.eulerAngles = new Vector3(0, Camera.main.transform.eulerAngles.y, 0);
    }

    private void ResetBtnClickEvent()
    {
        // Turns Root to the camera's horizontal heading, dropping pitch and roll.
        Root.transform.eulerAngles = new Vector3(0, Camera.main.transform.eulerAngles.y, 0);
    }
  
    public void OnPointerEnter(PointerEventData data)
    {
        // GameObject.ToString gives the name followed by the type in parentheses, so the first
        // space-separated token is the name; a name containing spaces is cut at its first space.
        string[] str = data.pointerEnter.ToString().Split(' ');
		_currentSelectedUiName = str[0];
		print (_currentSelectedUiName);
    }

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
