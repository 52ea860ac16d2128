/*
 * Swaps the texture on a background mesh once the pointer has stayed on the change-background
 * button for about two seconds. Awake finds the button and the camera's child Image, and Start
 * registers that Image in UIStateCenter under the button's name. Pointer events record which
 * object is hovered, and Update fills the Image until it is full, then fires the swap.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TwoDSceneChangeBg : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    GameObject m_Bg;

    GameObject m_changeBgBtn;

    UnityEngine.UI.Image m_publicDampingImage;

    /// <summary>
    /// Name parsed in OnPointerEnter; empty means nothing is hovered, and both Update and
    /// OnPointerExit check for that before using the dictionary.
    /// </summary>
    string m_currentSelectedUiName = string.Empty;

    bool homeBg = true;

    private void Awake()
    {
        m_changeBgBtn = GameObject.Find("ChangeTwoDBgBtn");

        m_publicDampingImage = Camera.main.GetComponentInChildren<Image>();
    }

    void Start()
    {
        UIStateCenter.Instance.AddChildImage(m_changeBgBtn.name, m_publicDampingImage);
    }

    void Update()
    {

        if (m_currentSelectedUiName != string.Empty)
        {
            if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(m_currentSelectedUiName))
            {
                //time out 
                UIStateCenter.Instance.UIChildImageDic[m_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;

                // Unity clamps fillAmount to 0..1, so this exact comparison is reached; at 0.5 per
                // second an empty image fills in two seconds, e.g. 60 frames of 1/30 s each.
                if (UIStateCenter.Instance.UIChildImageDic[m_currentSelectedUiName].fillAmount == 1)
                {
                    OnSelectedEvent(m_currentSelectedUiName);

                    // Resetting after firing means continued hovering starts a new two-second fill
                    // and toggles the background again.
                    UIStateCenter.Instance.UIChildImageDic[m_currentSelectedUiName].fillAmount = 0;
                }
            }
        }
    }

    void OnSelectedEvent(string selectedUiName)
    {
        switch (selectedUiName)
        {
            case "ChangeTwoDBgBtn":
                {
                    OnChangeBgEvent();
                }
                break;
            default:
                break;
        }
    }

    void OnChangeBgEvent()
    {
        // homeBg starts true, so the first selection loads the Bar texture and later ones
        // alternate with Home.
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
        // A GameObject's ToString gives its name, a space and the type in parentheses, so the
        // first token is the name; a name that contains spaces is cut at its first word and then
        // matches no dictionary key.
        string[] array = data.pointerEnter.ToString().Split(' ');

        m_currentSelectedUiName = array[0];
        print(m_currentSelectedUiName);
    }

    public void OnPointerExit(PointerEventData data)
    {
        string[] array = data.pointerEnter.ToString().Split(' ');

        // Clearing the fill on exit makes an interrupted hover start again from zero.
        if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(m_currentSelectedUiName) && m_currentSelectedUiName != string.Empty)
        {
            UIStateCenter.Instance.UIChildImageDic[m_currentSelectedUiName].fillAmount = 0;
        }


        m_currentSelectedUiName = string.Empty;
       
    }
}
