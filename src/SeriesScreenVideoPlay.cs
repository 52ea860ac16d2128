/*
 * Runs a hover-to-select control panel for an AVPro MediaPlayer that plays one episode of a
 * series. Awake looks up the panel's widgets by scene path, registers their names with
 * UIStateCenter against one shared fill image, and lays out the episode labels. A pointer enter
 * stores the hovered object's name. Update then fills the shared image while that name stays
 * hovered, and when it is full OnSelectedEvent sends the name to its handler: play, volume,
 * brightness, resolution or episode paging. Update also copies playback time into the seek slider
 * and time labels, and hides the panel after a spell without hover.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;
using UnityEngine.EventSystems;

public class SeriesScreenVideoPlay : MonoBehaviour , IPointerExitHandler,IPointerEnterHandler
{

    /// <summary>
    /// Must be set in the Inspector. Awake and Update check it, but OnOpenVideoFile uses it without
    /// a check, and Awake's episode layout already reaches OnOpenVideoFile.
    /// </summary>
    public MediaPlayer _mediaPlayer;
    /// <summary>
    /// The single fill image registered for every selectable name, so one dwell indicator serves
    /// all controls. Update fills it and OnPointerExit empties it.
    /// </summary>
    public Image _publicDampingImage;

    /// <summary>
    /// Renderer.material gives this plane its own material instance. Its _Brightness float is what
    /// the brightness slider drives.
    /// </summary>
    private Material _screenMat;

    /// <summary>
    /// Pointer position inside a slider's handle. The matching ...UpdateDrag method subtracts it,
    /// and UpdateOffSet refreshes it after each drag step. The video offset is only ever set to
    /// zero.
    /// </summary>
    private Vector2 _videoHandleOffset = Vector2.zero;
    private Vector2 _volumeHandleOffset = Vector2.zero;
    private Vector2 _lightnessHandleOffset = Vector2.zero;

    /// <summary>
    /// The event object saved at the last pointer enter. The slider handlers, called later from
    /// Update, read their pointer position from it.
    /// </summary>
    private PointerEventData _eventData;
    private Button _playBtn;
    private Button _volumeBtn;
    private Button _resolutionBtn;
    private Button _biaoqingBtn;
    private Button _gaoqingBtn;
    private Button _chaoqingBtn;
    private GameObject _relativeParentObj;
    private Button _selectionBtn;
    private GameObject _selectionScrollView;
    private GameObject _selectionGrid;
    private Image _selectionLeftBtn;
    private Image _selectionRightBtn;
    private Button _lightnessBtn;
    private Slider _lightnessSlider;
    private RectTransform _lightnessSliderRect;
    private RectTransform _lightnessHandleRect;
    private Slider _volumeSlider;
    private RectTransform _volumeSliderRect;
    private RectTransform _volumeHandleRect;
    private Slider _videoSeekSlider;
    private RectTransform _videoSliderRect;
    private RectTransform _videoHandleRect;
    private Text _videoCurrentTime;
    private Text _videoTotalTime;

    /// <summary>
    /// Passed to OpenVideoFromFile. It is not assigned in this class, so it keeps the enum's
    /// default value.
    /// </summary>
    private MediaPlayer.FileLocation _location;
    /// <summary>
    /// Play state as this panel tracks it. OnPlayButton flips it together with the play button's
    /// sprite.
    /// </summary>
    private bool _isPlay;

    //音量
    private float _setAudioVolumeSliderValue;
    //Seek
    private float _setVideoSeekValue;
    private bool _wasPlayingOnScrub;
    private Image _background;

    /// <summary>
    /// Name of the object under the pointer, empty when nothing is hovered. Update's dwell fill and
    /// the OnSelectedEvent dispatch both key on it.
    /// </summary>
    private string _currentSelectedUiName = string.Empty;
    /// <summary>
    /// Holds the names added in Awake, each set to false. OnPointerExit counts its false entries
    /// into unSelectedUiCount, and HideCanvas compares that count with the dictionary's size.
    /// </summary>
    private Dictionary<string, bool> uiStateDic = new Dictionary<string, bool>();
    /// <summary>
    /// Index in SeriesIndexTextList of the label sitting at the centre slot x = 205.
    /// OpenSeriesTextRayCast sets it.
    /// </summary>
    private int _currentSelectedSeriesIndex ;
    private List<GameObject> SeriesIndexTextList = new List<GameObject>();

    /// <summary>
    /// Awake replaces this with the episode count of the current series.
    /// </summary>
    private int _seriesCount = 10;

    private int unSelectedUiCount;

    /// <summary>
    /// Seconds spent with nothing hovered. isSelected is true between a pointer enter and exit and
    /// holds Timer at 0.
    /// </summary>
    private float Timer;
    private bool isSelected;

    //列出集数列表。
    //切换视频播放，只需要列出集数列表便能切换。

    private void Awake()
    {
        // GameObject.Find returns only active objects, so every panel looked up here must be
        // active when Awake runs. OnVolumeButton, called after all the lookups, then hides the
        // panels not in use.
        _screenMat = GameObject.Find("2DVideo/Plane").GetComponent<MeshRenderer>().material;
        _background = GameObject.Find("Background").GetComponent<Image>();
        _playBtn = GameObject.Find("PlayBtn").GetComponent<Button>();
        _volumeBtn = GameObject.Find("VolumeBtn").GetComponent<Button>();

        _resolutionBtn = GameObject.Find("ResolutionBtn").GetComponent<Button>();
        _biaoqingBtn = GameObject.Find("ResolutionRelative/BiaoQingBtn").GetComponent<Button>();
        _gaoqingBtn = GameObject.Find("ResolutionRelative/GaoQingBtn").GetComponent<Button>();
        _chaoqingBtn = GameObject.Find("ResolutionRelative/ChaoQingBtn").GetComponent<Button>();
        _relativeParentObj= GameObject.Find("ResolutionRelative");

        _selectionBtn = GameObject.Find("SelectionBtn").GetComponent<Button>();
        _selectionScrollView = GameObject.Find("SelectionScrollView");
        _selectionGrid = GameObject.Find("SelectionScrollView/Viewport/Grid");
        _selectionLeftBtn = GameObject.Find("SelectionScrollView/LeftBtn").GetComponent<Image>();
        _selectionRightBtn = GameObject.Find("SelectionScrollView/RightBtn").GetComponent<Image>();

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

        _seriesCount = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName].Count;

        // These seven names make up the local set whose false entries OnPointerExit counts.
        // AddUiState ignores a name that is already present.
        AddUiState(_playBtn.name, false);
        AddUiState(_volumeBtn.name, false);
        AddUiState(_lightnessBtn.name, false);
        AddUiState(_selectionBtn.name, false);
        AddUiState(_volumeSlider.name + "Background", false);
        AddUiState(_videoSeekSlider.name + "Background", false);
        AddUiState(_background.name, false);

        // Every name maps to the same shared image, so the same indicator fills whichever
        // registered control is hovered. Each name must match a string in OnSelectedEvent's
        // switch, or the default case handles it.
        UIStateCenter.Instance.AddChildImage(_playBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_volumeBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_lightnessBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_selectionBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_selectionLeftBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_selectionRightBtn.name, _publicDampingImage);

        UIStateCenter.Instance.AddChildImage(_resolutionBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_biaoqingBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_gaoqingBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_chaoqingBtn.name, _publicDampingImage);

        UIStateCenter.Instance.AddChildImage(_selectionLeftBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_selectionRightBtn.name, _publicDampingImage);

        UIStateCenter.Instance.AddChildImage(_volumeSlider.name + "Background", _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_videoSeekSlider.name + "Background", _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_lightnessSlider.name + "Background", _publicDampingImage);

        // Runs after all lookups. It hides the resolution, brightness and episode panels, which
        // had to be active to be found, and leaves the volume slider as the first panel shown.
        OnVolumeButton();
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingSelected", typeof(Sprite)) as Sprite;
        // The slider holds brightness minus 0.3, and OnLightnessSlider adds the 0.3 back. For
        // example, a material brightness of 1.0 shows as 0.7 on the slider.
        _lightnessSlider.value = _screenMat.GetFloat("_Brightness")-0.3f;

        // Builds the episode labels. The label that lands on the centre slot opens its gaoQing URL
        // through OnOpenVideoFile.
        LoadSeriesIndexPrefab(_seriesCount);
            

        // Seeds the volume slider and play sprite from the player's current state. Because
        // _setAudioVolumeSliderValue matches the slider, the first OnVolumeSlider call sees no
        // change and issues no SetVolume.
        if (_mediaPlayer)
        {
            _mediaPlayer.Events.AddListener(OnVideoEvent);
            if (_volumeSlider)
            {
                var vol = _mediaPlayer.Control.GetVolume();
                _setAudioVolumeSliderValue = vol;
                _volumeSlider.value = vol;
            }
            if (_mediaPlayer.Control.IsPlaying())
            {
               _playBtn.image.overrideSprite = Resources.Load("UI/Sprite/play", typeof(Sprite)) as Sprite;
                _isPlay = true;
            }
            // If the player reports neither playing nor paused, _isPlay stays false and the button
            // keeps the sprite set in the scene.
            if (_mediaPlayer.Control.IsPaused())
            {
                _playBtn.image.overrideSprite = Resources.Load("UI/Sprite/pause", typeof(Sprite)) as Sprite;
                _isPlay = false;
            }
        }

        
    }
    // Update is called once per frame
    private void Update()
    {
        if (_mediaPlayer)
        {
            if (_mediaPlayer.Info != null)
            {
                // Nothing below runs until the video reports a positive length. This also keeps
                // the seekPos division from dividing by zero.
                var durationMs = _mediaPlayer.Info.GetDurationMs();
                if (durationMs > 0)
                {
                    CalculateTime();
                    var current = _mediaPlayer.Control.GetCurrentTimeMs();
                    //设置时间
                    var seekPos = current / durationMs;
                    // Seconds are not zero-padded. For example, 65,400 ms rounds to 65 s, which
                    // gives 1 minute and 5 seconds, shown as "1:5".
                    int currentSeconds = (Mathf.RoundToInt(current / 1000f) % 60);
                    int currentMinutes = (Mathf.RoundToInt(current / 1000f) / 60);
                    _videoCurrentTime.text = currentMinutes.ToString() + ":" + currentSeconds.ToString();
                    // Storing the same value in _setVideoSeekValue marks it as set by the player.
                    // OnVideoSeekSlider seeks only when a drag moves the slider away from this
                    // value.
                    _setVideoSeekValue = seekPos;
                    _videoSeekSlider.value = seekPos;
                }
            }
        }

        // Dwell selection fills the shared image by 0.5 per second, so it reaches 1 after about
        // two seconds of hover. Image.fillAmount is clamped to 0..1, so the test for exactly 1
        // does hold. The handler then fires and the fill restarts from 0, so a control kept under
        // the pointer fires again every two seconds.
        if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
            if (UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1)
            {
                OnSelectedEvent(_currentSelectedUiName);
                UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
            }
        }

        // After three seconds without hover, Update starts HideCanvas and resets the count to
        // zero. While nothing is hovered, a new coroutine therefore starts every three seconds.
        if (!isSelected)
        {
            Timer += Time.deltaTime;
            if (Timer >= 3f)
            {
                Timer = 0f;
                StartCoroutine(HideCanvas());
            }
        }
        if (isSelected)
        {
            Timer = 0f;
        }
    }

    /// <summary>
    /// A name already present keeps its first state, and later calls for it are ignored.
    /// </summary>
    public void AddUiState( string uiName,bool isSelected)
    {
        if (!uiStateDic.ContainsKey(uiName))
        {
            uiStateDic.Add(uiName, isSelected);
        }
    }
    private void CalculateTime()
    {
        // Minutes and seconds come from the rounded total. For example, 130,000 ms gives 130 s and
        // 2 minutes, so the label reads "2:10".
        int totalSeconds = (Mathf.RoundToInt(_mediaPlayer.Info.GetDurationMs() / 1000f));
        int totalMinutes = totalSeconds / 60;
        int remainingSeconds = totalSeconds - 60 * totalMinutes;
        _videoTotalTime.text = totalMinutes.ToString() + ":" + remainingSeconds.ToString();
    }

    /// <summary>
    /// Maps a dwelled name to its action, so the case strings must equal the GameObject names in
    /// the scene. Any unlisted name falls to the default case, which recolours the episode labels;
    /// an episode label named "3" is one example.
    /// </summary>
    private void OnSelectedEvent(string uiname)
    {
        switch (uiname)
        {
            case "PlayBtn":
                OnPlayButton();
            break;
            case "VolumeBtn":
                OnVolumeButton();
            break;
            case "VideoSeekSliderBackground":
                OnVideoSeekSliderDown();
            break;
            case "VolumeSliderBackground":
                OnVolumeSliderDown();
            break;
            case "LightnessSliderBackground":
                OnLightnessSliderDown();
                break;
            case "ResolutionBtn":
                OnResolutionBtn();
            break;
            case "LiuChangBtn":
                OnLiuChangBtn();            
                break;      
            case "BiaoQingBtn":
                OnBiaoQingBtn();            
                break;    
            case "GaoQingBtn":
                OnGaoQingBtn();
            break;
            case "ChaoQingBtn":
                OnChaoQingBtn();
                break;
            case "LightnessBtn":
                OnLightnessBtn();
                break;
            case "SelectionBtn":
                OnSelectionBtn();
                break;
            case "LeftBtn":
                OnSeriesLeftBtn();
                break;
            case "RightBtn":
                OnSeriesRightBtn();
                break;
            default:
                OnClickSeriesIndexText();
                break;
        }
    }


    /// <summary>
    /// Shows or hides the whole panel object. HideCanvas uses it for the auto-hide.
    /// </summary>
    public void SetCanvasActive(bool active)
    {
        gameObject.SetActive(active);
    }
    public void SetCanvasPos(Vector3 newPos)
    {
        gameObject.transform.position = newPos;
    }

    public void SetCanvasRotation(Quaternion newRotation)
    {
        gameObject.transform.rotation = newRotation;
    }

    /// <summary>
    /// Listener added in Awake. Each event type is logged, and none of them triggers another action
    /// here.
    /// </summary>
    private void OnVideoEvent(MediaPlayer mp, MediaPlayerEvent.EventType et, ErrorCode errorCode)
    {
        switch (et)
        {
            case MediaPlayerEvent.EventType.ReadyToPlay:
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
    /// Toggles on _isPlay rather than asking the player, so it depends on the state seeded in
    /// Awake. The "play" sprite shows while the video plays and the "pause" sprite while it is
    /// paused.
    /// </summary>
    void OnPlayButton()
    {
        if (_mediaPlayer)
        {
            if (_isPlay==false)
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
    /// One of four panel selectors, with OnResolutionBtn, OnLightnessBtn and OnSelectionBtn. Each
    /// shows its own panel, hides the other three, and gives only its own button the Selected
    /// sprite. This one alone does nothing without a media player.
    /// </summary>
    private void OnVolumeButton()
    {
        if (_mediaPlayer)
        {
            _volumeSlider.gameObject.SetActive(true);
            _lightnessSlider.gameObject.SetActive(false);
            _relativeParentObj.gameObject.SetActive(false);
            _selectionScrollView.gameObject.SetActive(false);
            _resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionNormal", typeof(Sprite)) as Sprite;
            _lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessNormal", typeof(Sprite)) as Sprite;
            _volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeSelected", typeof(Sprite)) as Sprite;
            _selectionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/SelectionNormal", typeof(Sprite)) as Sprite;
        }
    }
    void OnVolumeSlider()
    {
        if (_mediaPlayer && _volumeSlider)
        {
            // Only pushes a volume to the player when the slider differs from the last value given
            // to it.
            if (_volumeSlider.value != _setAudioVolumeSliderValue)
            {
                _mediaPlayer.Control.SetVolume(_volumeSlider.value);
                _setAudioVolumeSliderValue = _volumeSlider.value;
            }
        }
    }
    /// <summary>
    /// Seeks to the slider's fraction of the duration, in milliseconds. For example, 0.5 on a
    /// 120,000 ms video seeks to 60,000 ms. It is skipped while the slider still holds the value
    /// Update wrote.
    /// </summary>
    private  void OnVideoSeekSlider()
    {
        if (_mediaPlayer && _videoSeekSlider)
        {
            if (_videoSeekSlider.value != _setVideoSeekValue)
            {
                _mediaPlayer.Control.Seek(_videoSeekSlider.value * _mediaPlayer.Info.GetDurationMs());
            }
        }
    }
    /// <summary>
    /// The three ...SliderDown handlers keep the same order. The drag step uses the offset left by
    /// the previous call, the new value then goes to the player or the material, and only then is
    /// the offset refreshed from the same event.
    /// </summary>
    void OnVideoSeekSliderDown()
    {
        VideoSliderUpdateDrag(_eventData);
        OnVideoSeekSlider();
        UpdateOffSet(_eventData);
    }
    void OnVolumeSliderDown()
    {
        if (_mediaPlayer)
        {
            VolumeSliderUpdateDrag(_eventData);
            OnVolumeSlider();
            UpdateOffSet(_eventData);
        }
    }
    private void OnResolutionBtn()
    {
        _relativeParentObj.gameObject.SetActive(true);
        _volumeSlider.gameObject.SetActive(false);
        _lightnessSlider.gameObject.SetActive(false);
        _selectionScrollView.gameObject.SetActive(false);

        _resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionSelected", typeof(Sprite)) as Sprite;
        _lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessNormal", typeof(Sprite)) as Sprite;
        _volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeNormal", typeof(Sprite)) as Sprite;
        _selectionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/SelectionNormal", typeof(Sprite)) as Sprite;
    }


    /// <summary>
    /// Gives all three quality buttons their Normal sprite and leaves the video URL unchanged.
    /// </summary>
    private void OnLiuChangBtn()
    {
        _biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingNormal", typeof(Sprite)) as Sprite;
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingNormal", typeof(Sprite)) as Sprite;
        _chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingNormal", typeof(Sprite)) as Sprite;
    }

    /// <summary>
    /// Each quality button selects its own sprite, takes its URL from the current series entry at
    /// UIStateCenter.Instance.CurrentSeriesIndex, and reopens the video. No playback position is
    /// carried over here.
    /// </summary>
    private void OnBiaoQingBtn()
    {
        _biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingSelected", typeof(Sprite)) as Sprite;
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingNormal", typeof(Sprite)) as Sprite;
        _chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingNormal", typeof(Sprite)) as Sprite;

        UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.biaoQing;
        OnOpenVideoFile();
    }
 
    private void OnGaoQingBtn()
    {
        _biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingNormal", typeof(Sprite)) as Sprite;
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingSelected", typeof(Sprite)) as Sprite;
        _chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingNormal", typeof(Sprite)) as Sprite;

        UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.gaoQing;
        OnOpenVideoFile();
    }

    private void OnChaoQingBtn()
    {
        _biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingNormal", typeof(Sprite)) as Sprite;
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingNormal", typeof(Sprite)) as Sprite;
        _chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingSelected", typeof(Sprite)) as Sprite;

        UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.chaoQing;
        OnOpenVideoFile();
    }
    /// <summary>
    /// Opens the video file.
    /// </summary>
    private void OnOpenVideoFile()
    {
        // A null or empty URL closes the current video instead of opening one. Otherwise the file
        // opens with the final argument true, AVPro's auto-play flag.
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

    private void OnLightnessBtn()
    {
        _lightnessSlider.gameObject.SetActive(true);
        _relativeParentObj.gameObject.SetActive(false);
        _volumeSlider.gameObject.SetActive(false);
        _selectionScrollView.gameObject.SetActive(false);

        _resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionNormal", typeof(Sprite)) as Sprite;
        _lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessSelected", typeof(Sprite)) as Sprite;
        _volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeNormal", typeof(Sprite)) as Sprite;
        _selectionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/SelectionNormal", typeof(Sprite)) as Sprite;
    }

    /// <summary>
    /// Reverses the Awake mapping, so a slider value of 0.7 restores brightness 1.0. Drag values
    /// are clamped to 0..1, which gives brightness from 0.3 to 1.3.
    /// </summary>
    private void OnLightnessSlider()
    {
        _screenMat.SetFloat("_Brightness", _lightnessSlider.value+0.3f);
    }
    void OnLightnessSliderDown()
    {
        LightnessSliderUpdateDrag(_eventData);
        OnLightnessSlider();
        UpdateOffSet(_eventData);
    }

    private void OnSelectionBtn()
    {
        _selectionScrollView.gameObject.SetActive(true);
        _lightnessSlider.gameObject.SetActive(false);
        _relativeParentObj.gameObject.SetActive(false);
        _volumeSlider.gameObject.SetActive(false);

        _resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionNormal", typeof(Sprite)) as Sprite;
        _lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessNormal", typeof(Sprite)) as Sprite;
        _volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeNormal", typeof(Sprite)) as Sprite;
        _selectionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/SelectionSelected", typeof(Sprite)) as Sprite;
    }

    /// <summary>
    /// Labels sit 55 units apart along x, with the stored CurrentSeriesIndex at 205. For example,
    /// from episode 1, episode 4 (i = 3) starts at 370.
    /// </summary>
    private void LoadSeriesIndexPrefab(int count)
    {
        // Clear only empties the list. Label objects already under the grid are not destroyed.
        SeriesIndexTextList.Clear();
        for (int i = 0; i < count; i++)
        {
            var obj = Resources.Load("Prefabs/SeriesIndex") as GameObject;
            var instancedObj = Instantiate(obj);
            // The position is set after parenting, so it is local to the grid.
            instancedObj.transform.parent = _selectionGrid.transform;
            instancedObj.transform.localPosition = new Vector3(205+55 * (i - UIStateCenter.Instance.CurrentSeriesIndex), -150f, 0f);
            instancedObj.transform.localScale = new Vector3(1f, 1f, 1f);
            instancedObj.transform.localRotation = Quaternion.identity;
            // Labels start out not hittable. OpenSeriesTextRayCast makes only the centred label
            // hittable, so it alone can be hovered.
            instancedObj.GetComponent<Text>().raycastTarget = false;
            instancedObj.GetComponent<Text>().text = (i + 1).ToString();
            instancedObj.name = (i + 1).ToString();
            SeriesIndexTextList.Add(instancedObj);

            // Runs after each label is added, so the centred label is found, and its video opened,
            // as soon as it exists. Each later pass of the loop finds it again.
            OpenSeriesTextRayCast();
        }
    }

    /// <summary>
    /// Shifts every label right by 55, which brings the previous episode to the centre slot.
    /// Nothing moves when the first episode is centred. OpenSeriesTextRayCast then picks the new
    /// centre and opens its video.
    /// </summary>
    private void OnSeriesLeftBtn()
    {
        if (_currentSelectedSeriesIndex > 0)
        {
            for (int i = 0; i < SeriesIndexTextList.Count; i++)
            {
                SeriesIndexTextList[i].transform.localPosition = new Vector3(SeriesIndexTextList[i].transform.localPosition.x + 55, -150f, 0f);
            }
            OpenSeriesTextRayCast();
        }
    }
    /// <summary>
    /// Shifts every label left by one slot. From episode 1, three presses bring episode 4 from 370
    /// to 205. Nothing moves when the last episode is centred.
    /// </summary>
    private void OnSeriesRightBtn()
    {
        if (_currentSelectedSeriesIndex < SeriesIndexTextList.Count - 1)
        {
            for (int i = 0; i < SeriesIndexTextList.Count; i++)
            {
                SeriesIndexTextList[i].transform.localPosition = new Vector3(SeriesIndexTextList[i].transform.localPosition.x - 55, -150f, 0f);
            }
            OpenSeriesTextRayCast();
        }
    }
    /// <summary>
    /// Finds the label within 2 units of x = 205 and makes it current. That label becomes hittable,
    /// gets the shared dwell image, its index goes to UIStateCenter and its gaoQing URL is opened.
    /// Every other label is made unhittable and unregistered. The 2-unit margin absorbs float drift
    /// from repeated 55-unit shifts.
    /// </summary>
    private void OpenSeriesTextRayCast()
    {
        for (int i = 0; i < SeriesIndexTextList.Count; i++)
        {
            if(Mathf.Abs (SeriesIndexTextList[i].transform.localPosition.x-205)<2)
            {
                SeriesIndexTextList[i].GetComponent<Text>().raycastTarget = true;
                UIStateCenter.Instance.AddChildImage(SeriesIndexTextList[i].name, _publicDampingImage);
                _currentSelectedSeriesIndex = i;
                UIStateCenter.Instance.CurrentSeriesIndex = _currentSelectedSeriesIndex;
                UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.gaoQing;
                OnOpenVideoFile();
                Debug.Log("index" + _currentSelectedSeriesIndex);
            }
            else
            {
                SeriesIndexTextList[i].GetComponent<Text>().raycastTarget = false;
                UIStateCenter.Instance.DeleteChildImage(SeriesIndexTextList[i].name);
            }
        }
    }
    /// <summary>
    /// Colours the label at _currentSelectedSeriesIndex teal (0.25, 0.77, 0.82) and all other
    /// labels white. Only the centred label can be hovered, so the dwelled label is also the
    /// current one.
    /// </summary>
    private void OnClickSeriesIndexText()
    {
        Debug.Log("Click" + SeriesIndexTextList[_currentSelectedSeriesIndex].name);
        for (int i = 0; i < SeriesIndexTextList.Count; i++)
        {
            if (i == _currentSelectedSeriesIndex)
            {
                SeriesIndexTextList[i].GetComponent<Text>().color = new Color(0.25f, 0.77f, 0.82f);
            }
            else
            {
                SeriesIndexTextList[i].GetComponent<Text>().color = new Color(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// For the video slider the offset ends up zero on both paths, so seek drags map the cursor
    /// directly. For volume and brightness, the offset becomes the cursor's position inside the
    /// handle when the pointer is over it; otherwise the earlier offset stays.
    /// </summary>
    void UpdateOffSet(PointerEventData eventData)
    {
        if (_currentSelectedUiName == "VideoSeekSliderBackground")
        {
            Vector2 localCursor;
            _videoHandleOffset = Vector2.zero;
            if (_videoHandleRect != null && RectTransformUtility.RectangleContainsScreenPoint(_videoHandleRect, eventData.position, eventData.enterEventCamera)
                && RectTransformUtility.ScreenPointToLocalPointInRectangle(_videoHandleRect, eventData.position, eventData.pressEventCamera, out localCursor))
            {
                _videoHandleOffset = Vector2.zero;
            }
        }

        Vector2 volumeCursor;
        if (_currentSelectedUiName== "VolumeSliderBackground"&&_volumeHandleRect != null && RectTransformUtility.RectangleContainsScreenPoint(_volumeHandleRect, eventData.position, eventData.enterEventCamera)
             && RectTransformUtility.ScreenPointToLocalPointInRectangle(_volumeHandleRect, eventData.position, eventData.pressEventCamera, out volumeCursor))
        {
            _volumeHandleOffset = volumeCursor;
        }       
      
        Vector2 lightnessCursor;
        if (_currentSelectedUiName== "LightnessSliderBackground" && _lightnessHandleRect != null && RectTransformUtility.RectangleContainsScreenPoint(_lightnessHandleRect, eventData.position, eventData.enterEventCamera)
             && RectTransformUtility.ScreenPointToLocalPointInRectangle(_lightnessHandleRect, eventData.position, eventData.pressEventCamera, out lightnessCursor))
        {
            _lightnessHandleOffset = lightnessCursor;
        }      
    }

    /// <summary>
    /// Maps the pointer's x to a value from 0 to 1. rect.position is the rect's lower-left corner,
    /// so subtracting it makes x run from 0 at the left edge to the width at the right edge. For
    /// example, width 400, rect.position.x of -200 and cursor x of 100 give 300 / 400 = 0.75. The
    /// conversion uses Camera.main, and when it fails the slider is left unchanged.
    /// </summary>
    void VideoSliderUpdateDrag(PointerEventData eventData)
    {
        if (_videoSliderRect != null)
        {
            if (_videoSliderRect.rect.size[0] > 0)
            {
                Vector2 localCursor;
                if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_videoSliderRect, eventData.position, Camera.main, out localCursor))
                    return;
                localCursor -= _videoSliderRect.rect.position;
                Debug.Log("laterlocalCursor" + localCursor);
                Debug.Log(" _videoHandleOffset" + _videoHandleOffset);
                float val = Mathf.Clamp01((localCursor - _videoHandleOffset)[0] / _videoSliderRect.rect.size[0]);
                _videoSeekSlider.value = val;
            }
        }
    }
    /// <summary>
    /// Uses the same x mapping as VideoSliderUpdateDrag, with the stored volume handle offset
    /// subtracted.
    /// </summary>
    void VolumeSliderUpdateDrag(PointerEventData eventData)
    {
        if (_volumeSliderRect != null)
        {
            if (_volumeSliderRect.rect.size[1] > 0)
            {
                Vector2 localCursor;
                if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_volumeSliderRect, eventData.position, Camera.main, out localCursor))
                    return;
                localCursor -= _volumeSliderRect.rect.position;
                float val = Mathf.Clamp01((localCursor - _volumeHandleOffset)[0] / _volumeSliderRect.rect.size[0]);
                _volumeSlider.value = val;
            }
        }
    }
    /// <summary>
    /// Writes a value from 0 to 1, which OnLightnessSlider then turns into brightness from 0.3 to
    /// 1.3.
    /// </summary>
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
                float val = Mathf.Clamp01((localCursor - _lightnessHandleOffset)[0] / _lightnessSliderRect.rect.size[0]);
                _lightnessSlider.value = val;
            }
        }
    }

    /// <summary>
    /// Saves the event for the slider handlers and records the hovered name. It sets isSelected to
    /// hold off auto-hide, and marks the name as selected in UIStateCenter's dictionary when that
    /// dictionary has an entry for it.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        _eventData = eventData;

        // GameObject.ToString gives the name followed by a space and the type in brackets, so the
        // first token is the object's name. A name that contains a space would be cut at the
        // space.
        string[] uiName = eventData.pointerEnter.ToString().Split(' ');
        _currentSelectedUiName = uiName[0];
        Debug.Log(uiName[0]);
        isSelected = true;

        if (UIStateCenter.Instance.uiStateDic.ContainsKey(uiName[0]))
        {
            UIStateCenter.Instance.uiStateDic[uiName[0]] = true;
        }
    }

    /// <summary>
    /// Empties the shared fill so the next hover starts its dwell from zero. It also clears the
    /// hovered name so Update stops filling, and lets the auto-hide timer run again.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        string[] uiName = eventData.pointerEnter.ToString().Split(' ');
        if (_currentSelectedUiName != string.Empty)
        {
            if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
            {
                UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
            }
        }

        _currentSelectedUiName = string.Empty;
        isSelected = false;
        if (UIStateCenter.Instance.uiStateDic.ContainsKey(uiName[0]))
        {
            UIStateCenter.Instance.uiStateDic[uiName[0]] = false;
        }

        // Adds the local dictionary's false entries to unSelectedUiCount, dropping it to 0
        // whenever it reaches the dictionary's size. With the seven all-false entries from Awake
        // and a start at 0, the count hits 7 at the seventh entry and drops to 0, so each exit
        // ends at 0.
        foreach (KeyValuePair<string, bool> kv in uiStateDic)
        {
            if (kv.Value == false)
            {
                unSelectedUiCount++;
            }
            if (unSelectedUiCount >= uiStateDic.Count)
            {
                unSelectedUiCount = 0;
            }
        }
    }

    //使ui隐藏与显示
    IEnumerator HideCanvas()
    {
        // Shows the panel while unSelectedUiCount is below the local dictionary's size, then hides
        // it five seconds later. SetActive(false) on this object also stops its Update and its
        // coroutines, so the panel stays hidden until SetCanvasActive(true) is called from
        // elsewhere.
        if (unSelectedUiCount < uiStateDic.Count)
        {
            SetCanvasActive(true);
        }
        yield return new WaitForSeconds(5);
        SetCanvasActive(false);
    }
}
