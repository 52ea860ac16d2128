/*
 * Runs a dwell-to-click control panel for a 360 video player, where holding the pointer over a
 * control for about two seconds triggers it. Start finds the scene controls by name, registers
 * each control name with UIStateCenter against one shared image, opens the URL stored in
 * UIStateCenter.PlayVideoUrl, and syncs the volume slider and play sprite from the player. Each
 * frame, Update refreshes the elapsed time and seek slider from the player, advances the fill of
 * the hovered control's image, and fires that control once the fill reaches 1. OnPointerEnter and
 * OnPointerExit set and clear the hovered name that Update uses. The panel hides itself after five
 * seconds with nothing hovered.
 */
using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;
using System;
using DG.Tweening;
using UnityEngine.EventSystems;

public class FullScreenVideoPlay : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{


    /// <summary>
    /// Start and Update skip all player work when this is unassigned.
    /// </summary>
    public MediaPlayer _mediaPlayer;
    /// <summary>
    /// Registered in Start under every control name; Update grows the fill of the image looked up
    /// under the hovered name, so this image shows dwell progress for any control.
    /// </summary>
    public Image _publicDampingImage;
    Material _screenMat;

    /// <summary>
    /// Last pointer-enter event; the slider handlers read its position and cameras when a dwell
    /// completes, not when the pointer entered.
    /// </summary>
    private PointerEventData _eventData;

    Button _playBtn;
    Button _volumeBtn;

    Button _resolutionBtn;
    Button _biaoqingBtn;
    Button _gaoqingBtn;
    Button _chaoqingBtn;
    GameObject _relativeParentObj;

    Button _lightnessBtn;

    Slider _lightnessSlider;
    RectTransform _lightnessSliderRect;
    RectTransform _lightnessHandleRect;

    Slider _volumeSlider;
    RectTransform _volumeSliderRect;
    RectTransform _volumeHandleRect;

    Slider _videoSeekSlider;
    RectTransform _videoSliderRect;
    RectTransform _videoHandleRect;

    Text _videoCurrentTime;
    Text _videoTotalTime;

    /// <summary>
    /// Tracks the panel's own play toggle; OnPlayButton decides between play and pause from this
    /// flag, not by querying the player.
    /// </summary>
    bool _isPlay = false;

    /// <summary>
    /// Values last written to or read from the player, used to tell a user change on a slider from
    /// the value the code set itself.
    /// </summary>
    float _setAudioVolumeSliderValue = 0.0f;
    float _setVideoSeekValue = 0.0f;


    Image _background;




    private int unSelectedUiCount = 0;

    /// <summary>
    /// Seconds spent with nothing hovered; Update resets it while hovering and after hiding the
    /// panel.
    /// </summary>
    private float Timer;
    private bool isSelected = false;

    private MediaPlayer.FileLocation _location;

    /// <summary>
    /// Offsets subtracted from the cursor in the drag methods; UpdateOffSet sets them after each
    /// slider selection.
    /// </summary>
    private Vector2 _videoHandleOffset = Vector2.zero;
    private Vector2 _volumeHandleOffset = Vector2.zero;
    private Vector2 _lightnessHandleOffset = Vector2.zero;

    /// <summary>
    /// Key into UIStateCenter.UIChildImageDic for the hovered control; empty while nothing is
    /// hovered.
    /// </summary>
    string _currentSelectedUiName = string.Empty;

    void Start()
    {
        // GameObject.Find only finds active objects, so every lookup runs before the sliders and
        // resolution group are deactivated below.
        _screenMat = GameObject.Find("360SphereVideo/Sphere").GetComponent<MeshRenderer>().material;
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

        // The panel starts on the volume tab, with the lightness slider and resolution choices
        // hidden.
        _lightnessSlider.gameObject.SetActive(false);
        _relativeParentObj.gameObject.SetActive(false);
        _volumeSlider.gameObject.SetActive(true);


        UIStateCenter.Instance.AddChildImage(_playBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_volumeBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_lightnessBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_resolutionBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_biaoqingBtn.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_gaoqingBtn.name, _publicDampingImage);

        UIStateCenter.Instance.AddChildImage(_chaoqingBtn.name, _publicDampingImage);
        // Slider entries are keyed by the slider name plus "Background", e.g. "VolumeSlider"
        // becomes "VolumeSliderBackground", which matches the cases in OnSelectedEvent.
        UIStateCenter.Instance.AddChildImage(_volumeSlider.name + "Background", _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_videoSeekSlider.name + "Background", _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_lightnessSlider.name + "Background", _publicDampingImage);


        // Applies the volume tab's sprites; it does nothing if no player is assigned.
        OnVolumeButton();


        // Only the sprite marks GaoQing as chosen; the URL is still whatever was stored in
        // UIStateCenter.
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingSelected", typeof(Sprite)) as Sprite;
        // The slider holds brightness minus 0.3 and OnLightnessSlider adds it back, so slider
        // values 0 to 1 map to brightness 0.3 to 1.3.
        _lightnessSlider.value = _screenMat.GetFloat("_Brightness") - 0.3f;
        if (_mediaPlayer)
        {
            _mediaPlayer.Events.AddListener(OnVideoEvent);
            // Opens the address that the play button or the host stored before loading this scene.
            OnOpenVideoFile();
            if (_volumeSlider)
            {
                // Seeding _setAudioVolumeSliderValue with the player's volume keeps OnVolumeSlider
                // from re-sending that value.
                float volume = _mediaPlayer.Control.GetVolume();
                _setAudioVolumeSliderValue = volume;

                _volumeSlider.value = volume;
            }
            // The "play" sprite is shown while playing and "pause" while paused, the same pairing
            // OnPlayButton uses.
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

        // The duration is often still zero right after opening; in that case the ReadyToPlay event
        // fills in the total time later.
        if (_mediaPlayer && _mediaPlayer.Info != null && _mediaPlayer.Info.GetDurationMs() > 0f)
        {
            CalculateTime();
        }

    }

    void Update()
    {
        if (_mediaPlayer && _mediaPlayer.Info != null && _mediaPlayer.Info.GetDurationMs() > 0f)
        {

            float timeMs = _mediaPlayer.Control.GetCurrentTimeMs();
            float timeNormalized = timeMs / _mediaPlayer.Info.GetDurationMs();

            // Both parts come from the rounded whole seconds: 75400 ms rounds to 75 s and shows
            // "1:15". Seconds are not zero-padded, so 65000 ms shows "1:5".
            int seconds = (Mathf.RoundToInt(timeMs / 1000f) % 60);
            int minutes = (Mathf.RoundToInt(timeMs / 1000f) / 60);
            _videoCurrentTime.text = minutes.ToString() + ":" + seconds.ToString();

            // Stored before the slider is set, so OnVideoSeekSlider treats this value as unchanged
            // and does not seek.
            _setVideoSeekValue = timeNormalized;
            _videoSeekSlider.value = timeNormalized;
        }

        // Dwell fill grows by half a unit per second, so a control fires after about two seconds
        // of hovering.
        if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
            // Image.fillAmount is clamped to 1, so the exact comparison is eventually met.
            if (UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1)
            {
                OnSelectedEvent(_currentSelectedUiName);
                // Resetting the fill makes a control that stays hovered fire again every two
                // seconds.
                UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0f;

            }
        }

        if (!isSelected)
        {
            Timer += Time.deltaTime;
            if (Timer >= 5.0f)
            {
                Timer = 0;
                // Timer is reset first; deactivating this GameObject stops Update, so the
                // countdown starts from zero when it is shown again.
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
        // For example, 119700 ms rounds to 120 total seconds.
        int totalSeconds = (Mathf.RoundToInt(_mediaPlayer.Info.GetDurationMs() / 1000f));
        // Minutes come from the same rounded total as the seconds below, so a 119700 ms video
        // shows "2:0".
        int minutes = totalSeconds / 60;
        int remainingSeconds = (Mathf.RoundToInt(_mediaPlayer.Info.GetDurationMs() / 1000f) % 60);

        _videoTotalTime.text = minutes.ToString() + ":" + remainingSeconds.ToString();

    }


    /// <summary>
    /// The name comes from OnPointerEnter's parse of the hovered object; a name with no case does
    /// nothing.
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
        }
    }

    /// <summary>
    /// These act on this component's own GameObject. Deactivating it stops Update, which freezes
    /// the hide timer and the dwell fill.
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
    /// Logs the event; a video ready to play also gets its total time shown.
    /// </summary>
    void OnVideoEvent(MediaPlayer mp, MediaPlayerEvent.EventType et, ErrorCode errorCode)
    {
        switch (et)
        {
            // Recomputes the total time once the player reports it is ready, when the duration
            // should be known.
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
    /// Flips between play and pause using _isPlay and swaps the button sprite to match.
    /// </summary>
    private void OnPlayButton()
    {
        if (_mediaPlayer)
        {
            if (_isPlay == false)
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
    /// Volume, lightness and resolution act as tabs. Each tab handler shows only its own panel and
    /// resets the other tab buttons to their normal sprites.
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
    private void OnVolumeSlider()
    {
        if (_mediaPlayer && _volumeSlider)
        {
            // Equal to the value last given to the player means nothing was changed, so no
            // SetVolume call is made.
            if (_volumeSlider.value != _setAudioVolumeSliderValue)
            {
                _mediaPlayer.Control.SetVolume(_volumeSlider.value);
                _setAudioVolumeSliderValue = _volumeSlider.value;
            }
        }
    }
    private void OnVideoSeekSlider()
    {
        if (_mediaPlayer && _videoSeekSlider)
        {
            // _setVideoSeekValue tracks the playback position each frame, so only a slider value
            // set away from it causes a seek.
            if (_videoSeekSlider.value != _setVideoSeekValue)
            {
                // The normalized value is scaled to milliseconds: 0.25 of a 240000 ms video seeks
                // to 60000 ms.
                _mediaPlayer.Control.Seek(_videoSeekSlider.value * _mediaPlayer.Info.GetDurationMs());
            }
        }
    }

    /// <summary>
    /// The slider is moved from the pointer position first, then applied to the player; the handle
    /// offset is refreshed last, so it only affects the next selection.
    /// </summary>
    private void OnVideoSeekSliderDown()
    {
        VideoSliderUpdateDrag(_eventData);
        OnVideoSeekSlider();
        UpdateOffSet(_eventData);

    }

    private void OnVolumeSliderDown()
    {
        if (_mediaPlayer)
        {
            VolumeSliderUpdateDrag(_eventData);
            OnVolumeSlider();
            UpdateOffSet(_eventData);
        }
    }

    /// <summary>
    /// Shows the quality choices and hides both sliders.
    /// </summary>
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
    /// Only resets the three quality sprites; it neither picks a URL nor reopens the video.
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

        // Picks this quality's URL from Data using the column, category and page index stored in
        // UIStateCenter, then reopens the player with it.
        UIStateCenter.Instance.PlayVideoUrl = Data.Instance.VideoTypeDic[UIStateCenter.Instance.VideoPlayColumnType][UIStateCenter.Instance.VideoPlayClassifyName].videoInfo[UIStateCenter.Instance.VideoPlayPageIndex].biaoQing;
        OnOpenVideoFile();

    }
    private void OnGaoQingBtn()
    {
        _biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingNormal", typeof(Sprite)) as Sprite;
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingSelected", typeof(Sprite)) as Sprite;
        _chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingNormal", typeof(Sprite)) as Sprite;

        UIStateCenter.Instance.PlayVideoUrl = Data.Instance.VideoTypeDic[UIStateCenter.Instance.VideoPlayColumnType][UIStateCenter.Instance.VideoPlayClassifyName].videoInfo[UIStateCenter.Instance.VideoPlayPageIndex].gaoQing;
        OnOpenVideoFile();
    }
    private void OnChaoQingBtn()
    {
        _biaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/BiaoQingNormal", typeof(Sprite)) as Sprite;
        _gaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/GaoQingNormal", typeof(Sprite)) as Sprite;
        _chaoqingBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ChaoQingSelected", typeof(Sprite)) as Sprite;

        UIStateCenter.Instance.PlayVideoUrl = Data.Instance.VideoTypeDic[UIStateCenter.Instance.VideoPlayColumnType][UIStateCenter.Instance.VideoPlayClassifyName].videoInfo[UIStateCenter.Instance.VideoPlayPageIndex].chaoQing;
        OnOpenVideoFile();
    }

    private void OnOpenVideoFile()
    {
        _mediaPlayer.m_VideoPath = UIStateCenter.Instance.PlayVideoUrl;
        // An empty or null URL closes the current video instead of opening one.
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

        _resolutionBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/ResolutionNormal", typeof(Sprite)) as Sprite;
        _lightnessBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/LightnessSelected", typeof(Sprite)) as Sprite;
        _volumeBtn.image.overrideSprite = Resources.Load("UI/VideoPlayPanel/VolumeNormal", typeof(Sprite)) as Sprite;
    }
    /// <summary>
    /// Adds back the 0.3 that Start subtracted when seeding the slider.
    /// </summary>
    private void OnLightnessSlider()
    {
        _screenMat.SetFloat("_Brightness", _lightnessSlider.value + 0.3f);
    }

    private void OnLightnessSliderDown()
    {
        LightnessSliderUpdateDrag(_eventData);
        OnLightnessSlider();
        UpdateOffSet(_eventData);

    }

    /// <summary>
    /// Hides all three tab panels and resets every tab button to its normal sprite.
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
    /// Records where the pointer sits inside a slider handle, for the next drag calculation on that
    /// slider.
    /// </summary>
    private void UpdateOffSet(PointerEventData eventData)
    {
        if (_currentSelectedUiName == "VideoSeekSliderBackground")
        {
            // The seek offset ends up zero on both paths, so seek drags always use the raw cursor.
            _videoHandleOffset = Vector2.zero;
            Vector2 localMousePos;
            if (_videoHandleRect != null &&
               RectTransformUtility.RectangleContainsScreenPoint(_videoHandleRect, eventData.position, eventData.enterEventCamera) &&
               RectTransformUtility.ScreenPointToLocalPointInRectangle(_videoHandleRect, eventData.position, eventData.pressEventCamera, out localMousePos))
            {
                _videoHandleOffset = Vector2.zero;
            }
        }

        Vector2 volumeCursor;
        if (_currentSelectedUiName == "VolumeSliderBackground" &&
        _volumeHandleRect != null &&
        RectTransformUtility.RectangleContainsScreenPoint(_volumeHandleRect, eventData.position, eventData.enterEventCamera) &&
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_volumeHandleRect, eventData.position, eventData.pressEventCamera, out volumeCursor))
        {
            // Set only when the pointer is inside the handle; otherwise the previous offset is
            // kept.
            _volumeHandleOffset = volumeCursor;
        }


        Vector2 lightnessCursor;
        if (_currentSelectedUiName == "LightnessSliderBackground" &&
        _lightnessHandleRect != null &&
        RectTransformUtility.RectangleContainsScreenPoint(_lightnessHandleRect, eventData.position, eventData.enterEventCamera) &&
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_lightnessHandleRect, eventData.position, eventData.pressEventCamera, out lightnessCursor))
        {
            _lightnessHandleOffset = lightnessCursor;
        }
    }

    /// <summary>
    /// Turns the pointer's x position across the slider rect into a 0 to 1 value. Nothing happens
    /// if the rect has no width or the point cannot be projected.
    /// </summary>
    private void VideoSliderUpdateDrag(PointerEventData eventData)
    {
        if (_videoSliderRect != null)
        {
            if (_videoSliderRect.rect.size[0] > 0)
            {

                Vector2 localCursor;
                if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_videoSliderRect, eventData.position, Camera.main, out localCursor))
                    return;
                // rect.position is the lower-left corner, so after this step x is measured from
                // the slider's left edge.
                localCursor -= _videoSliderRect.rect.position;

                Debug.Log("laterlocalCursor" + localCursor);
                // With width 400 and rect.position at x -200, a cursor at local x 100 becomes 300
                // and gives a value of 0.75.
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
                // Values within 5% of the right end snap to full.
                if (val >= 0.95)
                    val = 1;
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
                    val = 1;
                _lightnessSlider.value = val;
            }
        }

    }

    //当鼠标进入到UI所在区域
    public void OnPointerEnter(PointerEventData eventData)
    {
        _eventData = eventData;
        // GameObject.ToString gives "Name (UnityEngine.GameObject)", so the first space-separated
        // token is the name, e.g. "PlayBtn". A name containing a space is cut at the space.
        string[] names = eventData.pointerEnter.ToString().Split(' ');
        _currentSelectedUiName = names[0];
        Debug.Log(_currentSelectedUiName);
        isSelected = true;
    }

    //当鼠标离开到UI所在区域
    public void OnPointerExit(PointerEventData eventData)
    {
        string[] names = eventData.pointerEnter.ToString().Split(' ');

        // Clearing the fill makes the next hover start from zero instead of resuming.
        if (_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
        {
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
        }
        _currentSelectedUiName = string.Empty;
        // Nothing is hovered now, so Update starts counting toward hiding the panel.
        isSelected = false;
    }


    void HideCanvas()
    {
        SetCanvasActive(false);
    }
}
