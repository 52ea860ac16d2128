/*
 * Drives a video control panel for an AVPro MediaPlayer in which controls are chosen by hovering
 * rather than clicking. OnPointerEnter records the hovered object's name. Update then fills a
 * shared damping image for that name, and when the image is full it dispatches through
 * OnSelectedEvent to the play, volume, lightness, seek and resolution handlers. The slider
 * handlers turn the pointer position captured at enter into a 0–1 value and push it to the player
 * or to the screen material. Update also mirrors playback into the seek slider and hides the panel
 * after five seconds without a hover.
 */
using UnityEngine;

using RenderHeads.Media.AVProVideo;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// 所有控件的封装
/// <summary>
/// 所有控件的封装
/// </summary>
public class ThreeDSceneVideoPlayer : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Assigned in the inspector; Awake only wires events, opens the video and reads volume and
    /// play state when it is set.
    /// </summary>
    public MediaPlayer _mediaPlayer;
    /// <summary>
    /// One image shared by every hover-selectable control; its fillAmount is the selection progress
    /// of whichever control is currently hovered.
    /// </summary>
    public Image _publicDampingImage; // publicDampingImage  处理button   imagebackground也需要绑定按钮
    /// <summary>
    /// Material of the 3DVideo/Plane renderer; OnLightnessSlider writes its _Brightness property.
    /// </summary>
    Material _screenMat;
    /// <summary>
    /// Event data captured by OnPointerEnter; the slider handlers read the pointer position and
    /// cameras from it when a hover selection completes.
    /// </summary>
    private PointerEventData _eventData;
    Button _playBtn, _volumeBtn, _resolutionBtn, _biaoqingBtn, _gaoqingBtn, _chaoqingBtn;
    GameObject _relativeParentObj;
    Button _lightnessBtn;
    Slider _lightnessSlider;
    RectTransform _lightnessSliderRect, _lightnessHandleRect;
    Slider _volumeSlider;
    RectTransform _volumeSliderRect;
    RectTransform _volumeHandleRect;
    Slider _videoSeekSlider;
    RectTransform _videoSliderRect;
    RectTransform _videoHandleRect;
    Text _videoCurrentTime;
    Text _videoTotalTime;
    private bool _isPlay;
    private float _setAudioVolumeSliderValue;//记录被设置的音量，为了与当前视频播放音量进行比较，如若不同，则按着这个值进行视频播放，相同则不必进行无效操作
    /// <summary>
    /// Last seek position written by Update, as a 0–1 fraction of the duration; a slider value that
    /// differs from it means the handle was moved by a selection.
    /// </summary>
    private float _setVideoSeekValue;
    /// <summary>
    /// Pointer position inside each handle, in handle-local units, recorded by UpdateOffSet and
    /// subtracted from the cursor x in the matching drag method.
    /// </summary>
    private Vector2 _videoHandleOffset = Vector2.zero;
    private Vector2 _volumeHandleOffset = Vector2.zero;
    private Vector2 _lightnessHandleOffset = Vector2.zero;
    Image _background;
    private int unSelectedUiCount;
    /// <summary>
    /// Seconds since the last hover ended; reaching 5 hides the panel.
    /// </summary>
    private float Timer = 0f;
    /// <summary>
    /// Name of the hovered object, used both as the key into UIStateCenter.UIChildImageDic and as
    /// the OnSelectedEvent case; empty while nothing is hovered.
    /// </summary>
    private string _currentSelectedUiName = string.Empty;
    /// <summary>
    /// True between OnPointerEnter and OnPointerExit; while true the hide timer is held at zero.
    /// </summary>
    private bool isSelected = false;
    MediaPlayer.FileLocation _location;
    void Awake()
    {
        // GameObject.Find only returns active objects, so each lookup below needs its object to be
        // active in the scene when Awake runs.
        _screenMat = GameObject.Find("3DVideo/Plane").GetComponent<MeshRenderer>().material;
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


        // Deactivation comes after all the Find calls; hiding the lightness slider or the
        // resolution group first would make their lookups return null. Volume is the option area
        // shown at start.
        _lightnessSlider.gameObject.SetActive(false);
        _relativeParentObj.gameObject.SetActive(false);
        _volumeSlider.gameObject.SetActive(true);

        // Each control name, and each slider name with "Background" appended, is registered
        // against the same damping image; these keys are what OnPointerEnter must produce for
        // Update to fill and select.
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

        // Applies the volume-mode sprites so the button states match the visible volume slider; it
        // does nothing when no player is assigned.
        OnVolumeButton();
        // High quality is shown as the starting resolution choice.
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingSelected", typeof(Sprite)) as Sprite;
        // Brightness is stored on the material 0.3 above the slider value. A shader value of 0.8
        // puts the slider at 0.5, and OnLightnessSlider adds the 0.3 back.
        _lightnessSlider.value = (_screenMat.GetFloat("_Brightness") - 0.3f);
        if (_mediaPlayer)
        {
            _mediaPlayer.Events.AddListener(OnVideoEvent);//视频Error，Ready等事件的监听者
            // Opens the address that the play button or the host stored before loading this scene.
            OnOpenVideoFile();
            if (_volumeSlider)
            {
                // The slider and the stored value both start from the player's volume, so
                // OnVolumeSlider does not push an unchanged value back.
                float audioVolume = _mediaPlayer.Control.GetVolume();
                _setAudioVolumeSliderValue = audioVolume;
                _volumeSlider.value = audioVolume;
            }
            // Play state is read back from the player; if it is neither playing nor paused,
            // _isPlay stays false and the first play selection calls Play.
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
        // Total time is written here only when the duration is already known; otherwise the
        // ReadyToPlay event in OnVideoEvent writes it.
        if (_mediaPlayer && _mediaPlayer.Info != null && _mediaPlayer.Info.GetDurationMs() > 0f)
        {
            CalculateTime();
        }
    }
    void Update()
    {
        // Each frame mirrors playback position into the seek slider and records it in
        // _setVideoSeekValue, so OnVideoSeekSlider only seeks when a drag moved the slider away
        // from that value.
        if (_mediaPlayer && _mediaPlayer.Info != null && _mediaPlayer.Info.GetDurationMs() > 0f)
        {
            // Example: at 89600 ms, rounding gives 90 s, so min is 1 and second is 30, shown as
            // "1:30"; seconds are not zero-padded, so 65 s shows as "1:5".
            float current = _mediaPlayer.Control.GetCurrentTimeMs();
            // Example: 50000 ms into a 200000 ms video gives a slider position of 0.25.
            float position = current / _mediaPlayer.Info.GetDurationMs();
            int second = (Mathf.RoundToInt(current / 1000.0f) % 60);
            int min = Mathf.RoundToInt(current / 1000.0f) / 60;
            _videoCurrentTime.text = min.ToString() + ":" + second.ToString();
            _setVideoSeekValue = position;
            _videoSeekSlider.value = position;
        }
        // The shared image fills at 0.5 per second, and because Image.fillAmount is clamped to 1
        // the equality test is met after about two seconds of continuous hover. The selection then
        // fires once and the fill restarts from 0, so holding the hover repeats it every two
        // seconds.
        if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
            if (UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1f)
            {
                OnSelectedEvent(_currentSelectedUiName);
                UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
            }
        }
        // Five seconds with nothing hovered deactivates this GameObject, and Update does not run
        // while it is inactive. Timer is reset before hiding, so a panel that is shown again gets
        // a fresh five seconds.
        if (!isSelected)
        {
            Timer += Time.deltaTime;
            if (Timer >= 5)
            {
                Timer = 0f;
                HideCanvas();
            }
        }
        if (isSelected)
        {
            Timer = 0f;
        }
        Debug.Log("isSelected" + isSelected);
        Debug.Log("Timer:" + Timer);
    }
    private void CalculateTime()
    {
        // Minutes and seconds both come from the rounded total.
        int totalSeconds = Mathf.RoundToInt(_mediaPlayer.Info.GetDurationMs() / 1000.0f);
        // Example: a duration of 125400 ms rounds to 125 s, giving min 2 and second 5, shown as
        // "2:5".
        int min = totalSeconds / 60;
        int second = totalSeconds % 60;
        _videoTotalTime.text = min.ToString() + ":" + second.ToString();
    }
    void OnSelectedEvent(string uiname)
    {
        // Cases are the names captured by OnPointerEnter, and a name with no case is ignored. A
        // case fires only if its name is also a key in UIChildImageDic, since Update dispatches
        // only for registered names.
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
            default: break;
        }
    }
    /// <summary>
    /// 显示或隐藏Canvas
    /// </summary>
    /// <param name="active"></param>
    public void SetCanvasActive(bool active)
    {
        // Deactivating stops Update, including the hide timer and the hover fill, until this is
        // called again with true.
        gameObject.SetActive(active);
    }
    /// <summary>
    /// 设置Canvas的位置
    /// </summary>
    /// <param name="newPos"></param>
    public void SetCanvasPos(Vector3 newPos)
    {
        gameObject.transform.position = newPos;
    }
    /// <summary>
    /// 设置Canvas的旋转角度
    /// </summary>
    /// <param name="newRotation"></param>
    public void SetCanvasRotation(Quaternion newRotation)
    {
        gameObject.transform.rotation = newRotation;
    }
    #region VideoEvent视频状态
    void OnVideoEvent(MediaPlayer mp, MediaPlayerEvent.EventType et, ErrorCode errorCode)
    {
        // Only ReadyToPlay acts: it writes the total time once the duration is known, covering the
        // case that Awake could not.
        switch (et)
        {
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
    #endregion
    #region 播放按钮
    private void OnPlayButton()
    {
        if (_mediaPlayer)
        {
            // The play sprite is shown while playing and the pause sprite while paused. _isPlay is
            // this class's own record of the state and is not re-read from the player here.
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
    #endregion
    /// <summary>
    /// Switches the option area to volume: it shows the volume slider, hides lightness and
    /// resolution, and marks only the volume button as selected. OnResolutionBtn, OnLightnessBtn
    /// and OnSelectionBtn follow the same pattern for their own areas.
    /// </summary>
    private void OnVolumeButton()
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
    /// 调整滑动条
    /// </summary>
    private void OnVolumeSlider()
    {
        // Volume is only pushed to the player when the slider differs from the value last given
        // to it.
        if ((_mediaPlayer) && (_volumeSlider) && (_volumeSlider.value != _setAudioVolumeSliderValue))
        {
            _mediaPlayer.Control.SetVolume(_volumeSlider.value);
            _setAudioVolumeSliderValue = _volumeSlider.value;
        }
    }
    /// <summary>
    /// 调整进度条
    /// </summary>
    private void OnVideoSeekSlider()
    {
        // Example: a value of 0.25 on a 200000 ms video seeks to 50000 ms. The inequality skips
        // the seek when the slider still holds the position Update wrote.
        if ((_mediaPlayer) && (_videoSeekSlider) && (_videoSeekSlider.value != _setVideoSeekValue))
        {
            _mediaPlayer.Control.Seek(_videoSeekSlider.value * _mediaPlayer.Info.GetDurationMs());
        }
    }
    /// <summary>
    /// Runs when the hover fill on the seek bar completes. It moves the slider to the pointer,
    /// seeks, and then records the handle offset, so the offset taken now applies to the next drag
    /// calculation, not this one.
    /// </summary>
    private void OnVideoSeekSliderDown()
    {
        VideoSliderUpdateDrag(_eventData);
        OnVideoSeekSlider();
        UpdateOffSet(_eventData);
    }
    /// <summary>
    /// Same order as the seek bar: set the slider value, apply it to the player, then record the
    /// handle offset.
    /// </summary>
    private void OnVolumeSliderDown()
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
        _resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionSelected", typeof(Sprite)) as Sprite;
        _lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessNormal", typeof(Sprite)) as Sprite;
        _volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeNormal", typeof(Sprite)) as Sprite;
    }

    /// <summary>
    /// Clears all three quality highlights without changing the video source.
    /// </summary>
    private void OnLiuChangBtn()
    {
        _biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingNormal", typeof(Sprite)) as Sprite;
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingNormal", typeof(Sprite)) as Sprite;
        _chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingNormal", typeof(Sprite)) as Sprite;
    }
    private void OnBiaoQingBtn()
    {
        _biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingSelected", typeof(Sprite)) as Sprite;
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingNormal", typeof(Sprite)) as Sprite;
        _chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingNormal", typeof(Sprite)) as Sprite;
        // The path comes from Data.Instance, keyed by VideoPlayColumnType and
        // VideoPlayClassifyName and then indexed by VideoPlayPageIndex. A missing key or an
        // out-of-range index throws after the sprites have changed and before the video reopens.
        UIStateCenter.Instance.PlayVideoUrl = Data.Instance.VideoTypeDic[UIStateCenter.Instance.VideoPlayColumnType][UIStateCenter.Instance.VideoPlayClassifyName].videoInfo[UIStateCenter.Instance.VideoPlayPageIndex].biaoQing;
        OnOpenVideoFile();

    }
    private void OnGaoQingBtn()
    {
        _biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingNormal", typeof(Sprite)) as Sprite;
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingSelected", typeof(Sprite)) as Sprite;
        _chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingNormal", typeof(Sprite)) as Sprite;
        // Same lookup as the BiaoQing handler, taking the gaoQing entry.
        UIStateCenter.Instance.PlayVideoUrl = Data.Instance.VideoTypeDic[UIStateCenter.Instance.VideoPlayColumnType][UIStateCenter.Instance.VideoPlayClassifyName].videoInfo[UIStateCenter.Instance.VideoPlayPageIndex].gaoQing;
        OnOpenVideoFile();
    }
    private void OnChaoQingBtn()
    {
        _biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingNormal", typeof(Sprite)) as Sprite;
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingNormal", typeof(Sprite)) as Sprite;
        _chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingSelected", typeof(Sprite)) as Sprite;
        // Same lookup as the BiaoQing handler, taking the chaoQing entry.
        UIStateCenter.Instance.PlayVideoUrl = Data.Instance.VideoTypeDic[UIStateCenter.Instance.VideoPlayColumnType][UIStateCenter.Instance.VideoPlayClassifyName].videoInfo[UIStateCenter.Instance.VideoPlayPageIndex].chaoQing;
        OnOpenVideoFile();
    }
    /// <summary>
    /// Loads the path in UIStateCenter.PlayVideoUrl into the player, and an empty or null path
    /// closes the current video instead. Awake and the three quality handlers call this.
    /// </summary>
    private void OnOpenVideoFile()
    {
        _mediaPlayer.m_VideoPath = UIStateCenter.Instance.PlayVideoUrl;
        if (string.IsNullOrEmpty(_mediaPlayer.m_VideoPath))
        {

            _mediaPlayer.CloseVideo();
        }
        else
        {
            // The true argument asks AVPro to start playback as soon as the video opens.
            _mediaPlayer.OpenVideoFromFile(_location, _mediaPlayer.m_VideoPath, true);
        }
    }
    private void OnLightnessBtn()
    {
        _lightnessSlider.gameObject.SetActive(true);
        _relativeParentObj.gameObject.SetActive(false);
        _volumeSlider.gameObject.SetActive(false);
        _resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionNormal", typeof(Sprite)) as Sprite;
        _lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessSelected", typeof(Sprite)) as Sprite;
        _volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeNormal", typeof(Sprite)) as Sprite;
    }
    private void OnLightnessSlider()
    {
        // Drag values are clamped to 0–1, so _Brightness ends up between 0.3 and 1.3.
        _screenMat.SetFloat("_Brightness", _lightnessSlider.value + 0.3f);
    }
    private void OnLightnessSliderDown()
    {
        // Same order as the seek bar: set the slider value, write the brightness, then record the
        // handle offset.
        LightnessSliderUpdateDrag(_eventData);
        OnLightnessSlider();
        UpdateOffSet(_eventData);
    }
    /// <summary>
    /// Hides every option area and returns all three mode buttons to their normal sprites.
    /// </summary>
    private void OnSelectionBtn()
    {
        _lightnessSlider.gameObject.SetActive(false);
        _relativeParentObj.gameObject.SetActive(false);
        _volumeSlider.gameObject.SetActive(false);
        _resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionNormal", typeof(Sprite)) as Sprite;
        _lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessNormal", typeof(Sprite)) as Sprite;
        _volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeNormal", typeof(Sprite)) as Sprite;
    }
    /// <summary>
    /// Records where the pointer sits inside the handle of the hovered slider, in handle-local
    /// coordinates. Volume and lightness keep their previous offset when the pointer is outside the
    /// handle, and the seek branch sets its offset to zero in every case.
    /// </summary>
    private void UpdateOffSet(PointerEventData eventData)
    {
        if (_currentSelectedUiName == "VideoSeekSliderBackground")
        {
            _videoHandleOffset = Vector2.zero;
            if (_videoHandleRect != null)
            {
                if (RectTransformUtility.RectangleContainsScreenPoint(_videoHandleRect, eventData.position, eventData.enterEventCamera))
                {
                    Vector2 localMousePos;
                    if (RectTransformUtility.ScreenPointToLocalPointInRectangle(_videoHandleRect, eventData.position, eventData.pressEventCamera, out localMousePos))
                    {
                        _videoHandleOffset = new Vector2(0, 0);
                    }
                }
            }
        }
        if (_currentSelectedUiName == "VolumeSliderBackground")
        {
            if (_volumeHandleRect != null)
            {
                if (RectTransformUtility.RectangleContainsScreenPoint(_volumeHandleRect, eventData.position, eventData.enterEventCamera))
                {
                    Vector2 localMousePos;
                    if (RectTransformUtility.ScreenPointToLocalPointInRectangle(_volumeHandleRect, eventData.position, eventData.pressEventCamera, out localMousePos))
                    {
                        _volumeHandleOffset = localMousePos;
                    }
                }
            }
        }
        if (_currentSelectedUiName == "LightnessSliderBackground")
        {
            if (_lightnessHandleRect != null)
            {
                if (RectTransformUtility.RectangleContainsScreenPoint(_lightnessHandleRect, eventData.position, eventData.enterEventCamera))
                {
                    Vector2 localMousePos;
                    if (RectTransformUtility.ScreenPointToLocalPointInRectangle(_lightnessHandleRect, eventData.position, eventData.pressEventCamera, out localMousePos))
                    {
                        _lightnessHandleOffset = localMousePos;
                    }
                }
            }
        }
    }


    /// <summary>
    /// 控制滑动条拖拽
    /// </summary>
    /// <param name="eventData"></param>
    private void VideoSliderUpdateDrag(PointerEventData eventData)
    {
        // The cursor is converted into the slider rect's local space and shifted so that the
        // rect's bottom-left corner is 0, and its x is then divided by the width. Example: with a
        // width of 400 and a cursor 100 units from the left edge, the value is 0.25. Clamp01 holds
        // positions past either end at 0 or 1. A zero width or a failed conversion leaves the
        // slider unchanged.
        if (_videoSliderRect != null)
        {
            if (_videoSliderRect.rect.size[0] > 0)
            {
                Vector2 localCursor;
                if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_videoSliderRect, eventData.position, Camera.main, out localCursor))
                    return;
                localCursor -= _videoSliderRect.rect.position;
                Debug.Log("laterlocalCursor" + localCursor);
                float val = Mathf.Clamp01((localCursor - _videoHandleOffset)[0] / _videoSliderRect.rect.size[0]);
                _videoSeekSlider.value = val;
            }
        }
    }
    private void VolumeSliderUpdateDrag(PointerEventData eventData)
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
                // Values of 0.95 or more snap to full, so 0.96 becomes 1; the lightness slider
                // does the same.
                if (val >= 0.95)
                {
                    val = 1;
                }
                _volumeSlider.value = val;
            }
        }
    }
    private void LightnessSliderUpdateDrag(PointerEventData eventData)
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
                if (val >= 0.95)
                {
                    val = 1;
                }
                _lightnessSlider.value = val;
            }
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        _eventData = eventData; //鼠标位置信息
        // GameObject.ToString has the form "Name (UnityEngine.GameObject)", and splitting on
        // spaces keeps the first word. A name that contains a space therefore matches no key.
        string[] words = eventData.pointerEnter.ToString().Split(' ');
        _currentSelectedUiName = words[0];
        Debug.Log(_currentSelectedUiName);
        isSelected = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        string[] words = eventData.pointerEnter.ToString().Split(' ');
        // Leaving any hovered element resets its partial fill, so the next hover starts from
        // empty. It also clears the selection and restarts the hide countdown.
        if (_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0f;
        }
        _currentSelectedUiName = string.Empty;
        isSelected = false;
    }
    private void HideCanvas()
    {
        SetCanvasActive(false);
    }
}
