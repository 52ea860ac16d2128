/*
 * Toggles the texture of a background mesh between two Resources textures when the pointer dwells
 * on a change-background button. It uses the same dwell pattern as the other gaze scripts. Pointer
 * enter records the hovered name, and Update grows the camera-child progress Image registered for
 * that name. A full fill runs the action and resets the fill.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class ThreeDChangeBg : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]GameObject m_Bg;
    private GameObject m_changeBgBtn;
    private Image m_publicDampingImage;

    private string m_currentSelectedUiName = string.Empty;
    /// <summary>
    /// True while the Home texture is taken to be shown, so the first activation switches to the
    /// Bar texture.
    /// </summary>
    bool homeBg = true;

    void Awake()
    {
        m_changeBgBtn = GameObject.Find("ChangeThreeDBgBtn");
        m_publicDampingImage = Camera.main.GetComponentInChildren<Image>();
    }

    void Start()
    {
        UIStateCenter.Instance.AddChildImage(m_changeBgBtn.name, m_publicDampingImage);
    }

    void Update()
    {
        if (m_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(m_currentSelectedUiName))
        {
            // At 0.5 per second each toggle needs about two seconds of hover, and holding on
            // longer toggles again.
            UIStateCenter.Instance.UIChildImageDic[m_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
            if (UIStateCenter.Instance.UIChildImageDic[m_currentSelectedUiName].fillAmount == 1)
            {
                OnSelectedEvent(m_currentSelectedUiName);
                UIStateCenter.Instance.UIChildImageDic[m_currentSelectedUiName].fillAmount = 0;
            }
        }
    }

    void OnSelectedEvent(string selectedUiName)
    {
        switch (selectedUiName)
        {
            // Only the registered button's name triggers a change; any other hovered name is
            // ignored.
            case "ChangeThreeDBgBtn":
                OnChangeBgEvent();
                break;
        }
    }

    void OnChangeBgEvent()
    {
        if (homeBg)
        {
            homeBg = false;
            m_Bg.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("UI/Texture/Bar") as Texture;
        }
        else
        {
            homeBg = true;
            m_Bg.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("UI/Texture/Home") as Texture;

        }
    }
    public void OnPointerEnter(PointerEventData data)
    {
        string[] str = data.pointerEnter.ToString().Split(' ');
        m_currentSelectedUiName = str[0];
		print (m_currentSelectedUiName);
    }

    public void OnPointerExit(PointerEventData data)
    {
        string[] str = data.pointerEnter.ToString().Split(' ');

        // Exiting resets the fill so a partial dwell never carries over to the next hover.
        if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(m_currentSelectedUiName) && m_currentSelectedUiName != string.Empty)
        {
            UIStateCenter.Instance.UIChildImageDic[m_currentSelectedUiName].fillAmount = 0;
        }

        m_currentSelectedUiName = string.Empty;
    }
}
