/*
 * A video thumbnail tile on the main scene. Setters store the video URL, series name and category
 * info. When the pointer enters, the tile shows its play button and frame and passes those values
 * to the button's MainScenePlayBtn; when the pointer leaves, it hides them again. Awake must run
 * before SetPageName, which renames the tile and its button and registers the button with
 * UIStateCenter together with a shared Image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MainScenePage : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler {
	private Image _publicDampingImage;
	private GameObject _playBtn;
	private GameObject _frame;
	private string _videoUrl;
	private string _columnName;
	private string _classifyName;
	private int _pageIndex;
	private string _seriesName;
	private int _sourceType;
	private string _currentSelectedUiName = string.Empty;

	void Awake(){
		_frame = this.transform.FindChild ("Frame").gameObject;
		_playBtn = this.transform.FindChild ("PlayBtn").gameObject;
		// Takes the first Image under the main camera, so every tile registers the same image and
		// all buttons share one fill display.
		_publicDampingImage = Camera.main.GetComponentInChildren<Image> ();
	}

	public void SetPageName(string type){
		// With type "Hot", objects named "Page" and "PlayBtn" become "Hot.Page" and
		// "Hot.Page.PlayBtn". The play button later looks up its image by the hovered object's
		// name, so the registered key must match the button's final name.
		this.gameObject.name = type + "." + this.gameObject.name;
		_playBtn.name = this.gameObject.name + "." + _playBtn.name;
		UIStateCenter.Instance.AddUiState(_playBtn.name, false);
		UIStateCenter.Instance.MainSceneAddChildImage(_playBtn.gameObject.name, _publicDampingImage);
	}

	public void SetVideoScreenShot(Texture tex){
		this.gameObject.GetComponent<MeshRenderer> ().material.mainTexture = tex;
	}

	public void SetVideoScreenShotDefault(){
		this.gameObject.GetComponent<MeshRenderer> ().material.mainTexture = Resources.Load ("UI/TitleTexture/Default") as Texture;
	}

	public void SetVideoUrl(string url){
		_videoUrl = url;
	}

	public void SetVideoInfo(string columnName,string classifyName,int pageIndex,int sourceType){
		this._columnName = columnName;
		this._classifyName = classifyName;
		this._pageIndex = pageIndex;
		this._sourceType = sourceType;
	}

	public void SetSeriesName(string name){
		this._seriesName = name;
	}

	public void OnPointerEnter(PointerEventData data){
		_playBtn.gameObject.SetActive (true);
		_frame.gameObject.SetActive (true);
		// Values are copied only on enter, so setter calls made while the pointer is already on
		// the tile reach the button at the next enter.
		_playBtn.GetComponent<MainScenePlayBtn> ().SetVideoUrl (_videoUrl);
		_playBtn.GetComponent<MainScenePlayBtn> ().SetSeriesName (_seriesName);
		_playBtn.GetComponent<MainScenePlayBtn> ().SetVideoInfo (_columnName,_classifyName,_pageIndex,_sourceType);
	}

	public void OnPointerExit(PointerEventData data){
		_playBtn.gameObject.SetActive (false);
		_frame.gameObject.SetActive (false);
	}

	public void SetGameobjActive(bool active){
		this.gameObject.SetActive(active);
	}

}
