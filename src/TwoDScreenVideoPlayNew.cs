/*
 * Runs a hover-driven 2D video control panel, where holding the pointer on a control fills that
 * control's shared damping image and fires its action once the fill completes. OnPointerEnter
 * stores the hovered object's name and event data, Update advances the fill and calls
 * OnSelectedEvent, and OnPointerExit resets the fill and clears the name. The actions switch
 * between the volume, brightness and resolution sub-panels, toggle play and pause, set sliders
 * from the stored pointer position, or reopen the player with another URL taken from UIStateCenter
 * and Data. Update also copies the playback position into the seek slider and time text every
 * frame, and hides the whole panel after five seconds with nothing hovered.
 */
using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class TwoDScreenVideoPlayNew : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

	public MediaPlayer _mediaPlayer;
	public Image _publicDampingImage;

	/// <summary>
	/// Material of the screen plane; only its "_Brightness" float is read and written here.
	/// </summary>
	private Material _screenMat;


	/// <summary>
	/// Last pointer event from OnPointerEnter, reused later by the slider handlers that run from
	/// Update rather than from a pointer callback.
	/// </summary>
	private PointerEventData _eventData;
	/// <summary>
	/// Ui
	/// </summary>

	private Button _playBtn;
	private Button _volumeBtn;
	/// <summary>
	/// 分辨率
	/// </summary>
	private Button _resolutionBtn;
	private Button _biaoqingBtn;
	private Button _gaoqingBtn;
	private Button _chaoqingBtn;
	private GameObject _relativeParentObj;
	/// <summary>
	/// 亮度
	/// </summary>
	private Button _lightnessBtn;
	private Slider _lightnessSlider;
	private RectTransform _lightnessSliderRect;
	private RectTransform _lightnessHandleRect;
	/// <summary>
	/// 音量条
	/// </summary>
	private Slider _volumeSlider;
	private RectTransform _volumeSliderRect;
	private RectTransform _volumeHandleRect;

	/// <summary>
	/// 进度条
	/// </summary>
	private Slider _videoSeekSlider;
	private RectTransform _videoSliderRect;
	private RectTransform _videoHandleRect;

	private Text _videoCurrentTime;
	private Text _videoTotalTime;

	/// <summary>
	/// Tracks whether playback was last started by this panel; OnPlayButton flips it and picks the
	/// sprite from it.
	/// </summary>
	private bool _isPlay = false;
	/// <summary>
	/// Volume last sent to the player, so OnVolumeSlider can skip SetVolume when the slider has not
	/// moved.
	/// </summary>
	private float _setAudioVolumeSliderValue;
	/// <summary>
	/// Seek fraction last written by Update, so OnVideoSeekSlider seeks only when the slider
	/// differs from the playback position.
	/// </summary>
	private float _setVideoSeekValue;

	/// <summary>
	/// Pointer positions inside each handle's local space, recorded by UpdateOffSet and subtracted
	/// in the matching drag method.
	/// </summary>
	private Vector2 _videoHandleOffset = Vector2.zero;
	private Vector2 _volumeHandleOffset = Vector2.zero;
	private Vector2 _lightnessHandleOffset = Vector2.zero;


	/// <summary>
	/// Name of the hovered object, or empty when nothing is hovered; it is both the UIChildImageDic
	/// key and the OnSelectedEvent case label.
	/// </summary>
	private string _currentSelectedUiName = string.Empty;

	private Image _background;

	/// <summary>
	/// 没有被选择的UI数量
	/// </summary>
	private int unSelectedUiCount = 0;

	#region 超时自动关闭视频界面
	/// <summary>
	/// Seconds spent with nothing hovered; Update resets it while isSelected is true.
	/// </summary>
	private float Timer = 0.0f;
	bool isSelected = false;
	#endregion
	private MediaPlayer.FileLocation _location;
	/// <summary>
	/// All lookups run before any SetActive(false), because GameObject.Find does not return
	/// inactive objects.
	/// </summary>
	void Awake()
	{
		//通过视频模型上的MeshRender组件，找到视频播放球幕上的材质球(将其中的纹理赋予了meshRender)
		_screenMat = GameObject.Find("2DVideo/Plane").GetComponent<MeshRenderer>().material;
		_background = GameObject.Find("Background").GetComponent<Image>();
		_playBtn = GameObject.Find("PlayBtn").GetComponent<Button>();
		_volumeBtn = GameObject.Find("VolumeBtn").GetComponent<Button>();
		_resolutionBtn = GameObject.Find("ResolutionBtn").GetComponent<Button>();
		_biaoqingBtn = GameObject.Find("ResolutionRelative/BiaoQingBtn").GetComponent<Button>();
		_gaoqingBtn = GameObject.Find("ResolutionRelative/GaoQingBtn").GetComponent<Button>();
		_chaoqingBtn = GameObject.Find("ResolutionRelative/ChaoQingBtn").GetComponent<Button>();
		_relativeParentObj = GameObject.Find("ResolutionRelative");
		_lightnessBtn = GameObject.Find("LightnessBtn").GetComponent<Button>();
		_lightnessSlider = GameObject.Find("LightnessSlider").GetComponent<Slider>();
		_lightnessSliderRect = GameObject.Find("LightnessSlider").GetComponent<RectTransform>();
		_lightnessHandleRect = GameObject.Find("LightnessSlider/HandleSlideArea/Handle").GetComponent<RectTransform>();
		_volumeSlider = GameObject.Find("VolumeSlider").GetComponent<Slider>();
		_volumeSliderRect = GameObject.Find("VolumeSlider").GetComponent<RectTransform>();
		_volumeHandleRect = GameObject.Find("VolumeSlider/HandleSlideArea/Handle").GetComponent<RectTransform>();
		_videoSeekSlider = GameObject.Find("VideoSeekSlider").GetComponent<Slider>();
		_videoSliderRect = GameObject.Find("VideoSeekSlider").GetComponent<RectTransform>();
		_videoHandleRect = GameObject.Find("VideoSeekSlider/HandleSlideArea/Handle").GetComponent<RectTransform>();
		_videoCurrentTime = GameObject.Find("VideoCurrentTime").GetComponent<Text>();
		_videoTotalTime = GameObject.Find("VideoTotalTime").GetComponent<Text>();

		_lightnessSlider.gameObject.SetActive(false);
		_relativeParentObj.gameObject.SetActive(false);
		_volumeSlider.gameObject.SetActive(true);


		// These keys are exactly the strings that Update looks up in UIChildImageDic and that
		// OnSelectedEvent matches; slider keys carry a "Background" suffix, so hovering a slider's
		// background object triggers its handler.
		UIStateCenter.Instance.AddChildImage(_playBtn.name, _publicDampingImage);
		UIStateCenter.Instance.AddChildImage(_volumeBtn.name, _publicDampingImage);
		UIStateCenter.Instance.AddChildImage(_lightnessBtn.name, _publicDampingImage);
		UIStateCenter.Instance.AddChildImage(_resolutionBtn.name, _publicDampingImage);
		UIStateCenter.Instance.AddChildImage(_biaoqingBtn.name, _publicDampingImage);
		UIStateCenter.Instance.AddChildImage(_gaoqingBtn.name, _publicDampingImage);
		UIStateCenter.Instance.AddChildImage(_chaoqingBtn.name, _publicDampingImage);
		UIStateCenter.Instance.AddChildImage(_volumeSlider.name + "Background", _publicDampingImage);
		UIStateCenter.Instance.AddChildImage(_videoSeekSlider.name + "Background", _publicDampingImage);
		UIStateCenter.Instance.AddChildImage(_lightnessSlider.name + "Background", _publicDampingImage);

		//播放时，默认跳转到音量UI显示界面
		OnVolumeButton();
		// Marks the middle resolution as the current choice at start, with no URL change.
		_gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingSelected", typeof(Sprite)) as Sprite;
		// The slider holds brightness minus 0.3, and OnLightnessSlider adds the 0.3 back. A
		// _Brightness of 0.8 shows as 0.5, so change both offsets together.
		_lightnessSlider.value = _screenMat.GetFloat("_Brightness") - 0.3f;
		if (_mediaPlayer)
		{ 
			_mediaPlayer.Events.AddListener(OnVideoEvent);
			// Opens the address that the play button or the host stored before loading this scene.
			OnOpenVideoFile();
			// Syncing _setAudioVolumeSliderValue with the slider stops OnVolumeSlider from calling
			// SetVolume again with the same value.
			if (_volumeSlider)
			{
				float volume = _mediaPlayer.Control.GetVolume();
				_setAudioVolumeSliderValue = volume;
				_volumeSlider.value = volume;
			}

			if (_mediaPlayer.Control.IsPlaying())
			{
				_playBtn.image.overrideSprite = Resources.Load("UI/Sprite/play", typeof(Sprite)) as Sprite;
				_isPlay = true;
			}

			if (_mediaPlayer.Control.IsPaused())
			{
				_playBtn.image.overrideSprite = Resources.Load("UI/Sprite/pause", typeof(Sprite)) as Sprite;
				_isPlay = false;
			}
		}

		// Duration may still be zero right after opening; the ReadyToPlay event in OnVideoEvent
		// fills in the total time in that case.
		if (_mediaPlayer && _mediaPlayer.Info != null && _mediaPlayer.Info.GetDurationMs() > 0f)
		{
			CalculateTime();
		}
	}

	void Update()
	{
		// The duration check keeps the division below away from zero; 30,000 ms into a 120,000 ms
		// video gives a slider value of 0.25.
		if (_mediaPlayer && _mediaPlayer.Info != null && _mediaPlayer.Info.GetDurationMs() > 0f)
		{
			float currentTime = _mediaPlayer.Control.GetCurrentTimeMs();
			float offSetValue = currentTime / _mediaPlayer.Info.GetDurationMs();

			// Seconds are not zero-padded, so 65,400 ms rounds to 65 s and shows "1:5".
			int second = (Mathf.RoundToInt(currentTime / 1000.0f) % 60);
			int minute = (Mathf.RoundToInt(currentTime / 1000.0f) / 60);
			_videoCurrentTime.text = minute.ToString() + ":" + second.ToString();
			_setVideoSeekValue = offSetValue;
			_videoSeekSlider.value = offSetValue;

		}

		// Image.fillAmount is clamped to 0..1, so adding half a second per second reaches exactly
		// 1 after about two seconds of continuous hover; the fill is then reset so the action
		// repeats only after another two seconds.
		if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
		{
			UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
			if (UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1)
			{
				OnSelectedEvent(_currentSelectedUiName);
				UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
			}
		}

		#region 超时自动隐藏二维视频UI界面
		// When the timer hides the panel, Update stops running because the object is inactive, so
		// the timer stays at zero until SetCanvasActive(true) is called from outside.
		if (!isSelected)
		{
			Timer += Time.deltaTime;
			if (Timer >= 5)
			{
				Timer = 0;
				HideCanvas();
			}
		}
		if (isSelected)
		{
			Timer = 0;
		}
		Debug.Log("isSelected" + isSelected);
		Debug.Log("Timer:" + Timer);
		#endregion
	}

	void CalculateTime()
	{
		// Minutes and seconds both come from the rounded total, so 125,000 ms shows "2:5".
		int time = Mathf.RoundToInt(_mediaPlayer.Info.GetDurationMs() / 1000.0f);
		int minute = time / 60;
		int second = time % 60;
		_videoTotalTime.text = minute.ToString() + ":" + second.ToString();
	}

	#region 射线检测选中UI回调
	/// <summary>
	/// Maps a hovered object name to its action; names with no matching case do nothing.
	/// </summary>
	void OnSelectedEvent(string uiname)
	{
		switch (uiname)
		{
			//播放继续按钮选中
			case "PlayBtn":
				OnPlayButton();
				break;
			//音量按钮选中
			case "VolumeBtn":
				OnVolumeButton();
				break;
			//进度条选中
			case "VideoSeekSliderBackground":
				OnVideoSeekSliderDown();
				break;
			//音量条收起
			case "VolumeSliderBackground":
				OnVolumeSliderDown();
				break;
			//亮度条收起
			case "LightnessSliderBackground":
				OnLightnessSliderDown();
				break;
			//分辨率
			case "ResolutionBtn":
				OnResolutionBtn();
				break;
			//流畅
			case "LiuChangBtn":
				OnLiuChangBtn();
				break;
			//标清
			case "BiaoQingBtn":
				OnBiaoQingBtn();
				break;
			//高清
			case "GaoQingBtn":
				OnGaoQingBtn();
				break;
			//超清
			case "ChaoQingBtn":
				OnChaoQingBtn();
				break;
			//亮度
			case "LightnessBtn":
				OnLightnessBtn();
				break;
			//选择按钮被选中
			case "SelectionBtn":
				OnSelectionBtn();
				break;
		}
	}
	#endregion


	#region 播放相关界面控制
	/// <summary>
	/// These methods act on the panel's own GameObject, letting outside code show, place and turn
	/// the whole panel.
	/// </summary>
	public void SetCanvasActive(bool active)
	{
		this.gameObject.SetActive(active);
	}

	public void SetCanvasPos(Vector3 newPos)
	{
		this.gameObject.transform.position = newPos;
	}

	public void SetCanvasRotation(Quaternion newRotation)
	{
		this.gameObject.transform.rotation = newRotation;
	}
	#endregion

	#region

	//具体视频播放状态更新
	void OnVideoEvent(MediaPlayer mp, MediaPlayerEvent.EventType et, ErrorCode errorCode)
	{
		switch (et)
		{
			// Duration is known once the player is ready, so the total time label is filled in
			// here.
			case MediaPlayerEvent.EventType.ReadyToPlay:
				CalculateTime();
				break;
			case MediaPlayerEvent.EventType.Started:
				break;
			case MediaPlayerEvent.EventType.FirstFrameReady:
				break;
			case MediaPlayerEvent.EventType.FinishedPlaying:
				break;
		}

		Debug.Log("Event: " + et.ToString());
	}

	/// <summary>
	/// Each confirmed selection alternates between Play and Pause based on _isPlay, not on the
	/// player's reported state.
	/// </summary>
	void OnPlayButton()
	{
		if (_mediaPlayer)
		{
			if (!_isPlay)
			{
				Debug.Log("视频正在播放");
				_isPlay = true;
				_playBtn.image.overrideSprite = Resources.Load("UI/Sprite/play", typeof(Sprite)) as Sprite;
				_mediaPlayer.Control.Play();
			}
			else
			{
				Debug.Log("视频暂停");
				_isPlay = false;
				_playBtn.image.overrideSprite = Resources.Load("UI/Sprite/pause", typeof(Sprite)) as Sprite;
				_mediaPlayer.Control.Pause();
			}
		}
	}

	/// <summary>
	/// Shows only the volume sub-panel and sets the three tab sprites to match; the same pattern
	/// repeats in OnResolutionBtn, OnLightnessBtn and OnSelectionBtn.
	/// </summary>
	void OnVolumeButton()
	{
		if (_mediaPlayer)
		{
			_volumeSlider.gameObject.SetActive(true);
			_lightnessSlider.gameObject.SetActive(false);
			_relativeParentObj.gameObject.SetActive(false);
			_resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionNormal", typeof(Sprite)) as Sprite;
			_lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessNormal", typeof(Sprite)) as Sprite;
			_volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeSelected", typeof(Sprite)) as Sprite;
		}
	}

	/// <summary>
	/// 音量条改变调用事件
	/// </summary>
	void OnVolumeSlider()
	{
		// SetVolume runs only when the slider differs from the volume last given to the player.
		if (_mediaPlayer && _volumeSlider && (_volumeSlider.value != _setAudioVolumeSliderValue))
		{
			_mediaPlayer.Control.SetVolume(_volumeSlider.value);
			_setAudioVolumeSliderValue = _volumeSlider.value;
		}
	}

	//进度条改变触发事件
	void OnVideoSeekSlider()
	{
		if (_mediaPlayer && _videoSeekSlider && (_videoSeekSlider.value != _setVideoSeekValue))
		{
			// Seek takes milliseconds, so a slider value of 0.5 on a 120,000 ms video seeks to
			// 60,000 ms.
			_mediaPlayer.Control.Seek(_videoSeekSlider.value * _mediaPlayer.Info.GetDurationMs());
		}
	}

	//选中进度条
	void OnVideoSeekSliderDown()
	{
		VideoSliderUpdateDrag(_eventData);
		OnVideoSeekSlider();
		UpdateOffSet(_eventData);
	}

	//选中音量条
	void OnVolumeSliderDown()
	{
		if (_mediaPlayer)
		{
			VolumeSliderUpdateDrag(_eventData);
			OnVolumeSlider();
			UpdateOffSet(_eventData);
		}
	}

	void OnResolutionBtn()
	{
		_relativeParentObj.gameObject.SetActive(true);
		_volumeSlider.gameObject.SetActive(false);
		_lightnessSlider.gameObject.SetActive(false);
		_resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionSelected", typeof(Sprite)) as Sprite;
		_lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessNormal", typeof(Sprite)) as Sprite;
		_volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeNormal", typeof(Sprite)) as Sprite;
	}
	/// <summary>
	/// Sets all three quality sprites to their normal state and leaves the video URL unchanged.
	/// </summary>
	void OnLiuChangBtn()
	{
		_biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingNormal", typeof(Sprite)) as Sprite;
		_gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingNormal", typeof(Sprite)) as Sprite;
		_chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingNormal", typeof(Sprite)) as Sprite;
	}
	void OnBiaoQingBtn()
	{
		_biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingSelected", typeof(Sprite)) as Sprite;
		_gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingNormal", typeof(Sprite)) as Sprite;
		_chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingNormal", typeof(Sprite)) as Sprite;
		// The URL comes from the entry selected by column type, classify name and page index in
		// UIStateCenter, and OnOpenVideoFile then reopens the player with it.
		UIStateCenter.Instance.PlayVideoUrl = Data.Instance.VideoTypeDic[UIStateCenter.Instance.VideoPlayColumnType][UIStateCenter.Instance.VideoPlayClassifyName].videoInfo[UIStateCenter.Instance.VideoPlayPageIndex].biaoQing;
		OnOpenVideoFile();
	}
	void OnGaoQingBtn()
	{
		_biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingNormal", typeof(Sprite)) as Sprite;
		_gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingSelected", typeof(Sprite)) as Sprite;
		_chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingNormal", typeof(Sprite)) as Sprite;
		UIStateCenter.Instance.PlayVideoUrl = Data.Instance.VideoTypeDic[UIStateCenter.Instance.VideoPlayColumnType][UIStateCenter.Instance.VideoPlayClassifyName].videoInfo[UIStateCenter.Instance.VideoPlayPageIndex].gaoQing;
		OnOpenVideoFile();
	}
	void OnChaoQingBtn()
	{
		_biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingNormal", typeof(Sprite)) as Sprite;
		_gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingNormal", typeof(Sprite)) as Sprite;
		_chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingSelected", typeof(Sprite)) as Sprite;
		UIStateCenter.Instance.PlayVideoUrl = Data.Instance.VideoTypeDic[UIStateCenter.Instance.VideoPlayColumnType][UIStateCenter.Instance.VideoPlayClassifyName].videoInfo[UIStateCenter.Instance.VideoPlayPageIndex].chaoQing;
		OnOpenVideoFile();
	}
	/// <summary>
	/// An empty or null URL closes the current video; any other URL is opened with autoplay.
	/// </summary>
	void OnOpenVideoFile()
	{
		_mediaPlayer.m_VideoPath = UIStateCenter.Instance.PlayVideoUrl;

		if (string.IsNullOrEmpty(_mediaPlayer.m_VideoPath))
		{
			_mediaPlayer.CloseVideo();
		}
		else
		{
			_mediaPlayer.OpenVideoFromFile(_location, _mediaPlayer.m_VideoPath, true);
		}
	}
	#endregion
	#region 亮度控制
	void OnLightnessBtn()
	{
		_lightnessSlider.gameObject.SetActive(true);
		_relativeParentObj.gameObject.SetActive(false);
		_volumeSlider.gameObject.SetActive(false);
		_resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionNormal", typeof(Sprite)) as Sprite;
		_lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessSelected", typeof(Sprite)) as Sprite;
		_volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeNormal", typeof(Sprite)) as Sprite;
	}
	/// <summary>
	/// A slider value of 1 sets _Brightness to 1.3, and a value of 0 sets it to 0.3.
	/// </summary>
	void OnLightnessSlider()
	{
		_screenMat.SetFloat("_Brightness", _lightnessSlider.value + 0.3f);
	}
	void OnLightnessSliderDown()
	{
		LightnessSliderUpdateDrag(_eventData);
		OnLightnessSlider();
		UpdateOffSet(_eventData);
	}
	/// <summary>
	/// Hides every sub-panel and resets every tab sprite to normal, leaving no tab selected.
	/// </summary>
	void OnSelectionBtn()
	{
		_lightnessSlider.gameObject.SetActive(false);
		_relativeParentObj.gameObject.SetActive(false);
		_volumeSlider.gameObject.SetActive(false);
		_resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionNormal", typeof(Sprite)) as Sprite;
		_lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessNormal", typeof(Sprite)) as Sprite;
		_volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeNormal", typeof(Sprite)) as Sprite;
	}
	#endregion

	#region 条形进度条控制
	/// <summary>
	/// 故意滑动滑块前的计算偏移值
	/// </summary>
	/// <param name="eventData"></param>
	void UpdateOffSet(PointerEventData eventData)
	{
		if (_currentSelectedUiName == "VideoSeekSliderBackground")
		{
			_videoHandleOffset = Vector2.zero;

			if (_videoHandleRect != null && RectTransformUtility.RectangleContainsScreenPoint(_videoHandleRect, eventData.position, eventData.enterEventCamera))
			{
				Vector2 localMousePos;
				if (RectTransformUtility.ScreenPointToLocalPointInRectangle(_videoHandleRect, eventData.position, eventData.pressEventCamera, out localMousePos))
				{
					_videoHandleOffset = Vector2.zero;
				}
			}
		}
		if (_currentSelectedUiName == "VolumeSliderBackground")
		{
			if (_volumeHandleRect != null && RectTransformUtility.RectangleContainsScreenPoint(_volumeHandleRect, eventData.position, eventData.enterEventCamera))
			{
				Vector2 localMousePos;
				if (RectTransformUtility.ScreenPointToLocalPointInRectangle(_volumeHandleRect, eventData.position, eventData.pressEventCamera, out localMousePos))
				{
					_volumeHandleOffset = localMousePos;
				}
			}
		}
		if (_currentSelectedUiName == "LightnessSliderBackground")
		{
			if (_lightnessHandleRect != null && RectTransformUtility.RectangleContainsScreenPoint(_lightnessHandleRect, eventData.position, eventData.enterEventCamera))
			{
				Vector2 localMousePos;
				if (RectTransformUtility.ScreenPointToLocalPointInRectangle(_lightnessHandleRect, eventData.position, eventData.pressEventCamera, out localMousePos))
				{
					_lightnessHandleOffset = localMousePos;
				}
			}
		}
	}
	/// <summary>
	/// 视频播放进度条滑块
	/// </summary>
	/// <param name="eventData"></param>
	void VideoSliderUpdateDrag(PointerEventData eventData)
	{
		if (_videoSliderRect != null)
		{
			if (_videoSliderRect.rect.size[0] > 0)
			{
				Vector2 localCursor;
				if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_videoSliderRect, eventData.position, Camera.main, out localCursor))
				{
					return;
				}
				// Subtracting rect.position, the rectangle's lower-left corner, measures x from
				// the left edge: a cursor 100 units in on a 400-unit-wide slider gives 0.25.
				localCursor -= _videoSliderRect.rect.position;
				Debug.Log("laterlocalCursor" + localCursor);
				float val = Mathf.Clamp01(((localCursor - _videoHandleOffset)[0] / _videoSliderRect.rect.size[0]));
				_videoSeekSlider.value = val;
			}
		}
	}

	/// <summary>
	/// 音量滑块
	/// </summary>
	/// <param name="eventData"></param>
	void VolumeSliderUpdateDrag(PointerEventData eventData)
	{
		if (_volumeSliderRect != null)
		{
			if (_volumeSliderRect.rect.size[1] > 0)
			{
				Vector2 localCursor;
				// Uses Camera.main for the conversion, while UpdateOffSet uses the event's own
				// cameras.
				if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_volumeSliderRect, eventData.position, Camera.main, out localCursor))
					return;

				localCursor -= _volumeSliderRect.rect.position;

				// Values of 0.95 or more snap to 1, so full volume can be reached without hitting
				// the very end of the bar.
				float val = Mathf.Clamp01((localCursor - _volumeHandleOffset)[0] / _volumeSliderRect.rect.size[0]);
				if (val >= 0.95)
				{
					val = 1.0f;
				}
				_volumeSlider.value = val;
			}
		}
	}
	void LightnessSliderUpdateDrag(PointerEventData eventData)
	{
		if (_lightnessSliderRect != null)
		{
			if (_lightnessSliderRect.rect.size[0] > 0)
			{
				Vector2 localCursor;
				if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_lightnessSliderRect, eventData.position, Camera.main, out localCursor))
					return;

				localCursor -= _lightnessSliderRect.rect.position;

				// Same snap as volume, so a value of 0.95 or more becomes 1 and gives _Brightness
				// 1.3 through OnLightnessSlider.
				float val = Mathf.Clamp01((localCursor - _lightnessHandleOffset)[0] / _lightnessSliderRect.rect.size[0]);
				if (val >= 0.95)
				{
					val = 1.0f;
				}
				_lightnessSlider.value = val;
			}
		}
	}
	#endregion

	#region 指针进入UI
	public void OnPointerEnter(PointerEventData eventData)
	{
		_eventData = eventData;
		// GameObject.ToString returns the name followed by the type in parentheses, so splitting
		// on spaces keeps the name; a name containing a space is cut at its first space.
		string[] uiname = eventData.pointerEnter.ToString().Split(' ');
		_currentSelectedUiName = uiname[0];
		Debug.Log(_currentSelectedUiName);
		isSelected = true;
	}
	#endregion

	#region 指针退出UI
	public void OnPointerExit(PointerEventData eventData)
	{
		string[] uiname = eventData.pointerEnter.ToString().Split(' ');
		// Clears the partial fill so the next hover on this control starts from zero.
		if (_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
		{
			UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
		}
		_currentSelectedUiName = string.Empty;
		isSelected = false;
	}
	#endregion
	#region 超时隐藏自动隐藏整个界面
	void HideCanvas()
	{
		SetCanvasActive(false);
	}
	#endregion
}
