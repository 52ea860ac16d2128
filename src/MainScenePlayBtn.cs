/*
 * A dwell-to-select play button. While the pointer rests on it, Update fills the image registered
 * under the hovered object's name; at full it loads a scene chosen by source type and resets the
 * fill. MainScenePage pushes the URL and category info in before the pointer enters. Before
 * loading, CommandMethod copies these values into UIStateCenter for the next scene and keeps
 * DownloadManager alive across the load.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class MainScenePlayBtn : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler {
	private Image _publicDampingImage;
	private string _videoUrl;
	private string _columnName;
	private string _classifyName;
	private int _pageIndex;
	private int _sourceType;
	private string _seriesName;

	private GameObject _downloadManagerObj;
	private string _currentSelectedUiName = string.Empty;

	void Awake(){
		_publicDampingImage = Camera.main.GetComponentInChildren<Image> ();
		_downloadManagerObj = GameObject.Find ("DownloadManager").gameObject;
	}

	void Update(){
		if (_currentSelectedUiName!=string.Empty&&UIStateCenter.Instance.MainScenePageChildImageDic.ContainsKey (_currentSelectedUiName)) {
			// At 0.5 per second the fill takes about two seconds from 0. Image clamps fillAmount
			// at 1, which is why the exact equality test can be met.
			UIStateCenter.Instance.MainScenePageChildImageDic [_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
			if (UIStateCenter.Instance.MainScenePageChildImageDic [_currentSelectedUiName].fillAmount == 1) {
				OnSelectedEvent ();
				// Resetting to 0 restarts the countdown if the pointer stays on the button.
				UIStateCenter.Instance.MainScenePageChildImageDic [_currentSelectedUiName].fillAmount = 0;
			}
		}
	}

	public void SetVideoUrl(string url){
		this._videoUrl = url;
	}

	public void SetSeriesName(string name){
		this._seriesName = name;
	}

	public void SetVideoInfo(string columnName,string classifyName,int pageIndex,int sourceType){
		this._columnName = columnName;
		this._classifyName = classifyName;
		this._pageIndex = pageIndex;
		this._sourceType = sourceType;
	}

	private void OnSelectedEvent(){
		// Types 1 and 3 both open Video2DScene. Any value other than 1 to 4 loads nothing, and the
		// fill simply restarts.
		switch(_sourceType){
		case 1 :
			CommandMethod ("Video2DScene");
			break;
		case 2 :
			CommandMethod ("Video3DScene");
			break;
		case 3 :
			CommandMethod ("Video2DScene");
			break;
		case 4 :
			CommandMethod ("FullScreenScene");
			break;
		}
	}

	private void CommandMethod(string sceneName){
		if (_videoUrl == null) {
			// Flags a missing URL for the target scene; the null URL is still copied below.
			UIStateCenter.Instance.IsVideoNull = true;
		} else {
			UIStateCenter.Instance.IsVideoNull = false;
		}
		UIStateCenter.Instance.PlayVideoUrl = _videoUrl;
		UIStateCenter.Instance.VideoPlayColumnType = _columnName;
		UIStateCenter.Instance.VideoPlayClassifyName = _classifyName;
		UIStateCenter.Instance.VideoPlayPageIndex = _pageIndex;
		SceneManager.LoadSceneAsync (sceneName);
		// Keeps the DownloadManager object through the scene change that starts on the previous
		// line.
		GameObject.DontDestroyOnLoad (_downloadManagerObj);
	}

	public void OnPointerEnter(PointerEventData eventData){
		// GameObject.ToString gives "name (UnityEngine.GameObject)", so the first space-separated
		// token is the name. For example, "Hot.Page.PlayBtn (UnityEngine.GameObject)" yields
		// "Hot.Page.PlayBtn".
		string[] names = eventData.pointerEnter.ToString ().Split (' ');
		_currentSelectedUiName = names[0];
	}

	public void OnPointerExit(PointerEventData eventData){
		string[] names = eventData.pointerEnter.ToString ().Split (' ');
		// Clears a partial fill so the next hover starts again from zero.
		if (UIStateCenter.Instance.MainScenePageChildImageDic.ContainsKey (_currentSelectedUiName)&&_currentSelectedUiName!=string.Empty) {
			UIStateCenter.Instance.MainScenePageChildImageDic[_currentSelectedUiName].fillAmount = 0;
		}
		_currentSelectedUiName = string.Empty;
	}

}
