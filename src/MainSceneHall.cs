/*
 * Drives a gaze-selected 3D video hall. Pointer events record which named object is being looked
 * at, Update fills a shared countdown Image, and when the fill is full OnSelectedEvent dispatches
 * by object name to column, arrow, paging or background handlers. A column click either starts a
 * JSON download, which Update then completes, or goes straight to UniversalColumnClickEvent. That
 * method builds one group per child type from Group prefabs, stacks the groups in a four-slot
 * vertical carousel, and loads thumbnails four per page through DownloadManager. Layout, page
 * numbers, textures and the played column are kept in the UIStateCenter singleton, so returning to
 * the same column can restore the previous view.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using System.Runtime.InteropServices;

/// <summary>
/// Receives pointer enter and exit from the EventSystem and identifies targets only by the
/// GameObject name taken from the event, so every handled object must keep the name used in InitUI
/// and OnSelectedEvent.
/// </summary>
public class MainSceneHall : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    /// <summary>
    /// Name of the object now under the pointer; Update advances the countdown only while this is
    /// non-empty, and OnPointerExit resets it to empty.
    /// </summary>
    private string _currentSelectedUiName = string.Empty; //当前选中的UI名称
    /// <summary>
    /// One Image is registered for every selectable name, so all countdowns share a single fill
    /// value that is reset on each pointer exit.
    /// </summary>
    private Image _publicDampingImage = null; //公用倒计时遮罩
    /// <summary>
    /// Groups in creation order; index i matches prefab Group i, the key i in
    /// UIStateCenter.VideoClassObjPos and the group index in Data.VideoTypeToIntDic.
    /// </summary>
    private List<GameObject> videoClass = new List<GameObject>(); //需要控制创建的GameObject列表
    /// <summary>
    /// Number of child types in the selected video type; ControlLoadUI creates exactly this many
    /// groups.
    /// </summary>
    private int _videoTypeCount = 0; //存储视频类别的数量
    /// <summary>
    /// Carousel slots: 0 holds the previous group, 1 the selected group, 2 the next one and 3 every
    /// group beyond it; set in InitUIPosArray.
    /// </summary>
    private Vector3[] _showPos = new Vector3[4]; 

    private GameObject _upButtonObj; //上键按钮
    private GameObject _downButtonObj; //下键按钮
    private GameObject _leftButtonObj; //左键按钮
    private GameObject _rightButtonObj; //右键按钮
    private GameObject _returnButtonObj; //返回键按钮
    private GameObject _SportsColumnObj; //体育栏目
    private GameObject _BeautyColumnObj; //颜值栏目
    private GameObject _VipColumnObj; // VIP栏目
    private GameObject _ShowsObj; //综艺VIP栏目
    private GameObject _TourColumnObj; //旅游栏目
    private GameObject _CinemaColumnObj; //电影栏目
    /// <summary>
    /// Scratch array overwritten by each collider method; it holds no state between calls.
    /// </summary>
    private BoxCollider[] _childColliders;  //获取类别物体下所有的有boxCollider组件的子物体的数组

    private GameObject _sceneChange;
    private GameObject _day;
    private GameObject _night;
    private GameObject _resetBtn;  //三个切换背景按钮 分别为白天，黑夜和切换按钮
    public GameObject BG;   //整个背景
    public GameObject Root; //父节点

    /// <summary>
    /// Index into videoClass of the group at slot 1, or -1 before any column has been loaded.
    /// </summary>
    private int _selectedIndex = -1; //当前页类别索引
    private string _selectedVideoType = string.Empty; //当前选中的类型
    private string _selectedVideoChildType = string.Empty; //当前选中的子类型
    private string _selectedColumnUIName = string.Empty; //当前选中的栏目UI名称
    /// <summary>
    /// Pages of four items: 10 screenshot URLs give 3 pages with 2 on the last; 8 give 2 pages with
    /// lastPageItemCount 4.
    /// </summary>
    private int maxPageCount = 0; //当前选中类别的最大页数
    private int lastPageItemCount = 0; //最后一页剩余项数
    /// <summary>
    /// How far behind the camera FollowCamera keeps the reset button.
    /// </summary>
    public float _Distance = 0.5f;
    /// <summary>
    /// True when no cached layout exists; ControlLoadUI then places groups at default slots and
    /// records them, SetUITexture registers fresh texture lists.
    /// </summary>
    private bool isFirstLoad = true;

    //描述当前选中类别下视频信息类
    private Dictionary<string, Data.VideoData> myVideoDic; 
    //描述系列剧的类
    private Data.SeriesList mySeriesList;

    //描述每一个类型对应的索引
    private Dictionary<string, int> pageIndexDic = new Dictionary<string, int>();
    //描述每一个栏目对应的3Dobj
    private Dictionary<string, GameObject> columnObjDic = new Dictionary<string, GameObject>();

    /// <summary>
    /// Visibility of the Day and Night buttons, flipped by each ChangeBgBtn selection.
    /// </summary>
    bool showBtn=false;

    /// <summary>
    /// Native function linked into the iOS player; ReturnBtnClickEvent calls it instead of the
    /// Android route.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _returntoios();

    /// <summary>
    /// InitUI must run first: the column handlers called next need the found objects and the name
    /// mappings it registers; ChangeBG then reapplies the stored day or night material.
    /// </summary>
    void Start()
    {
        InitUI();
        InitUIPosArray();
        SelectedColumnClickEvent();

        ChangeBG();

    }

    /// <summary>
    /// 根据选中栏目，设置跳转进来的栏目后的具体内容
    /// </summary>
    private void SelectedColumnClickEvent()
    {
        // VideoPlayColumnType holds the VideoType name that the play button stored.
        switch (UIStateCenter.Instance.VideoPlayColumnType)
        {
            // If the stored value matches none of these six names, nothing is loaded until a
            // column is gazed at.
            case "Vip":
                VipColumnClickEvent();
                break;
            case "Cinema":
                CinemaColumnClickEvent();
                break;
            case "Beauty":
                BeautyColumnClickEvent();
                break;
            case "Shows":
                ShowsColumnClickEvent();
                break;
            case "Tour":
                TourColumnClickEvent();
                break;
            case "Sports":
                SportsColumnClickEvent();
                break;
        }
    }

    /// <summary>
    /// 初始化UI
    /// </summary>
    private void InitUI()
    {
        //查找子节点
        _sceneChange = GameObject.Find("ChangeBgBtn");
        _day = GameObject.Find("Day");
        _night = GameObject.Find("Night");
        // GameObject.Find returns only active objects, so each of these must be active in the
        // scene at Start; a missing one leaves null and the later .name access throws.
        _upButtonObj = GameObject.Find("LookUpBtn");
        _downButtonObj = GameObject.Find("LookDownBtn");
        _leftButtonObj = GameObject.Find("LeftBtn");
        _rightButtonObj = GameObject.Find("RightBtn");
        _returnButtonObj = GameObject.Find("MainReturnBtn");
        _resetBtn = GameObject.Find("ResetBtn");

        _BeautyColumnObj = GameObject.Find("BeautyColumn");
        _VipColumnObj = GameObject.Find("VipColumn");
        _ShowsObj = GameObject.Find("ShowsColumn");
        _TourColumnObj = GameObject.Find("TourColumn");
        _SportsColumnObj = GameObject.Find("SportsColumn");
        _CinemaColumnObj = GameObject.Find("CinemaColumn");

        // GetComponentInChildren returns the first active Image under the main camera; it becomes
        // the countdown for every registered name.
        _publicDampingImage = Camera.main.GetComponentInChildren<Image>();

        //增加视频类别和3Dobj的对象键值对
        columnObjDic.Add(_CinemaColumnObj.name, _CinemaColumnObj);
        // Keys are GameObject names, which SetColumnImage also uses to build texture paths such as
        // UI/Pic/VipColumnNormal.
        columnObjDic.Add(_BeautyColumnObj.name, _BeautyColumnObj);
        columnObjDic.Add(_VipColumnObj.name, _VipColumnObj);
        columnObjDic.Add(_ShowsObj.name, _ShowsObj);
        columnObjDic.Add(_TourColumnObj.name, _TourColumnObj);
        columnObjDic.Add(_SportsColumnObj.name, _SportsColumnObj);

        // 注册事件状态
        UIStateCenter.Instance.AddUiState(_upButtonObj.name, false);
        // Each name starts as not hovered; OnPointerEnter and OnPointerExit set these flags to
        // true and false.
        UIStateCenter.Instance.AddUiState(_downButtonObj.name, false);
        UIStateCenter.Instance.AddUiState(_leftButtonObj.name, false);
        UIStateCenter.Instance.AddUiState(_rightButtonObj.name, false);
        UIStateCenter.Instance.AddUiState(_returnButtonObj.name, false);
        UIStateCenter.Instance.AddUiState(_BeautyColumnObj.name, false);
        UIStateCenter.Instance.AddUiState(_VipColumnObj.name, false);
        UIStateCenter.Instance.AddUiState(_ShowsObj.name, false);
        UIStateCenter.Instance.AddUiState(_TourColumnObj.name, false);
        UIStateCenter.Instance.AddUiState(_SportsColumnObj.name, false);
        UIStateCenter.Instance.AddUiState(_CinemaColumnObj.name, false);

        // Registration here is what makes a name selectable: Update fills and fires
        // OnSelectedEvent only for names present in UIChildImageDic.
        UIStateCenter.Instance.AddChildImage( _sceneChange.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage( _day.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage( _night.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage( _resetBtn.name, _publicDampingImage);

        UIStateCenter.Instance.AddChildImage(_upButtonObj.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_downButtonObj.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_leftButtonObj.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_rightButtonObj.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_returnButtonObj.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_BeautyColumnObj.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_VipColumnObj.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_ShowsObj.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_TourColumnObj.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_SportsColumnObj.name, _publicDampingImage);
        UIStateCenter.Instance.AddChildImage(_CinemaColumnObj.name, _publicDampingImage);

        // GetLoadVideoInfo reads this enum back with ToString to key Data.VideoTypeDic, and Update
        // and OnPointerEnter use it to ignore the column already shown.
        UIStateCenter.Instance.AddVideoType(_CinemaColumnObj.name, Data.VideoType.Cinema);
        UIStateCenter.Instance.AddVideoType(_ShowsObj.name, Data.VideoType.Shows);
        UIStateCenter.Instance.AddVideoType(_TourColumnObj.name, Data.VideoType.Tour);
        UIStateCenter.Instance.AddVideoType(_BeautyColumnObj.name, Data.VideoType.Beauty);
        UIStateCenter.Instance.AddVideoType(_VipColumnObj.name, Data.VideoType.Vip);
        UIStateCenter.Instance.AddVideoType(_SportsColumnObj.name, Data.VideoType.Sports);

        //初始化换背景按钮状态
        _day.SetActive(false);
        // Day and Night stay hidden until ChangeBgBtn toggles them on.
        _night.SetActive(false);

    }

    /// <summary>
    /// 初始化UI几个位置
    /// </summary>
    private void InitUIPosArray()
    {
        // Slot 0 is 0.6 above and 3 units further back than slot 1, which sits closest at height
        // 0.
        _showPos[0] = new Vector3(-0.14f, 0.6f, -6.5f);
        _showPos[1] = new Vector3(0.25f, 0f, -3.5f);
        _showPos[2] = new Vector3(-0.14f, -1.65f, -6.5f);
        // Slot 3 equals slot 2, so every group past the next one sits at the same position as the
        // next group.
        _showPos[3] = new Vector3(-0.14f, -1.65f, -6.5f);
    }

    /// <summary>
    /// 判断是否是第一次加载
    /// 全部加载物体的位置属性都存储到include里，每次重新创建的时候，先判断当前VideoClassObjPos是否为空
    ///为空代表刚进入大栏目需要重新创建物体，不使用缓存,VideoClassObjPos添加对应的键值
    ///不空代表退出大栏目，需使用缓存，当前小栏目按钮之前已经创建过，直接根据缓存字典创建物体，无需重新创建
    /// </summary>
    private void JudgeIsFirstLoad()
    {
        // CommandMethod clears this cache whenever a fresh layout is needed, so an empty cache
        // means new layout and a filled one means restore.
        if (UIStateCenter.Instance.VideoClassObjPos.Count == 0)
        {
            isFirstLoad = true;
        }
        else
        {
            isFirstLoad = false;
        }
    }

    /// <summary>
    /// 判断选中的index用于控制操作物体后显示的序列
    /// </summary>
    public void JudgeSelectedIndex()
    {
        // Used after restoring a cached layout to find which group ended up in the centre slot.
        if (UIStateCenter.Instance.VideoClassObjPos.Count > 0)
        {
            foreach (var item in UIStateCenter.Instance.VideoClassObjPos)
            {
                // A match is any cached position within 0.1 units of slot 1; if several match the
                // last enumerated wins, and if none match _selectedIndex keeps its old value.
                if ((item.Value - _showPos[1]).magnitude < 0.1f)
                {
                    _selectedIndex = item.Key;
                }
            }
        }
    }

    /// <summary>
    /// 根据当前类别加载相应页面，并赋值视频截图
    /// </summary>
    private void ControlLoadUI()
    {
        //判断是否是第一次加载
        JudgeIsFirstLoad();
        //根据视频类别人为创建页面
        for (int i = 0; i < _videoTypeCount; i++)
        {
            //获取视频子节点
            GetVideoType(i);
            // A child type starts on page 1 the first time it is seen; an existing entry keeps its
            // remembered page.
            if (!pageIndexDic.ContainsKey(_selectedVideoChildType))
            {
                pageIndexDic.Add(_selectedVideoChildType, 1);
            }

            // A prefab Prefabs/Group{i} must exist for every i below _videoTypeCount; otherwise
            // Resources.Load returns null and Instantiate throws.
            GameObject group = Instantiate(Resources.Load("Prefabs/Group" + i)) as GameObject;
            // Assigning transform.parent keeps the world position; the local position is set
            // explicitly below.
            group.transform.parent = GameObject.Find("MainPage").GetComponent<Transform>();
            // Child type keys have the form Type.Sub; the title image name joins the type with the
            // part after the first dot, so Vip with Vip.SoapOpera gives VipSoapOpera. A key with
            // no dot makes str[1] throw.
            string[] str = _selectedVideoChildType.Split('.');
            group.GetComponent<MainScenePageGroup>().SetTitleImage(_selectedVideoType + str[1]);
            group.GetComponent<MainScenePageGroup>().SetTitleName(_selectedVideoChildType);
            // The last child of a group is skipped; every earlier child is expected to carry a
            // MainScenePage.
            for (int j = 0; j < group.transform.childCount - 1; j++)
            {
                //获取子节点下的ui
                var ui = group.transform.GetChild(j).GetComponent<MainScenePage>();
                if ( ui == null)
                {
                    // Only logs; the next line still dereferences ui and throws.
                    Debug.Log("ui==null");
                }
                ui.SetPageName(_selectedVideoChildType);
                ui.SetVideoScreenShotDefault();
            }
            // videoClass[i] below refers to this group only because CommandMethod emptied the list
            // through ControlUnloadUI before this loop.
            videoClass.Add(group);
            //根据是否第一次加载，来判断是否需要弹出动画,true代表第一次加载需要弹出动画
            if (isFirstLoad)
            {
                // Groups 0, 1 and 2 take slots 0, 1 and 2 and all later groups share slot 3, so
                // group 1 is centred, matching _selectedIndex = 1 after the loop.
                if (i < 3)
                {
                    videoClass[i].transform.localPosition = _showPos[i];
                    videoClass[i].transform.localRotation = Quaternion.Euler(-90f, -180f, -180f);
                    //添加到全局缓存
                    UIStateCenter.Instance.VideoClassObjPos.Add(i, videoClass[i].transform.localPosition);
                }
                else
                {
                    // Add needs key i to be absent; isFirstLoad is true only when the cache was
                    // empty, so each key is new.
                    videoClass[i].transform.localPosition = _showPos[3];
                    videoClass[i].transform.localRotation = Quaternion.Euler(-90f, -180f, -180f);
                    //添加到全局缓存
                    UIStateCenter.Instance.VideoClassObjPos.Add(i, videoClass[i].transform.localPosition);
                }
            }
            else
            {
                //根据缓存的位置来赋值位置，无需动画
                videoClass[i].transform.localPosition = UIStateCenter.Instance.VideoClassObjPos[i];
                // The cached dictionary must contain an entry for every index up to
                // _videoTypeCount - 1, which holds when the column has the same child type count
                // as when it was recorded.
                videoClass[i].transform.localRotation = Quaternion.Euler(-90f, -180f, -180f);
            }
        }
        //确定当前选中的index
        if (isFirstLoad)
        {
            // On a fresh layout the selected group is the one placed at slot 1 above.
            _selectedIndex = 1;
        }
        else
        {
            JudgeSelectedIndex();
        }
    }


    /// <summary>
    /// Update
    /// </summary>
    void Update()
    {
        // On Android the hardware back key calls BackToMenu on the host activity, the same call
        // ReturnBtnClickEvent makes.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("BackToMenu", "msg");
                    }
                }
            }
        }

        // Runs once per column: afterwards the column is marked downloaded, so
        // IsColumnJsonHasDownload is true and later clicks go straight to
        // UniversalColumnClickEvent.
        if (UIStateCenter.Instance.DownloadJsonFinished)
        {
            if (!IsColumnJsonHasDownload())
            {
                UniversalColumnClickEvent(_selectedColumnUIName);
                //去掉当前资产包下载
                UIStateCenter.Instance.DownloadJsonFinished = false;
                //设置当前栏目下资产包已下载
                Data.Instance.ColumnJsonHasDownloadDic[UIStateCenter.Instance.CurrentSelectedColumnName] = true;
            }
        }

        // Columns that need both the SD and HD JSON wait for both flags before building the page.
        if (UIStateCenter.Instance.DownloadLiveSDJsonFinished && UIStateCenter.Instance.DownloadLiveHDJsonFinished)
        {
            //当不存在该Json包的时候才执行 比如运动栏目 点击之后两个Json都下载了 这时候不再跳转
            if (!IsColumnJsonHasDownload())
            {
                UniversalColumnClickEvent(_selectedColumnUIName);
                UIStateCenter.Instance.DownloadLiveSDJsonFinished = false;
                UIStateCenter.Instance.DownloadLiveHDJsonFinished = false;
                //设置当前栏目下资产包已下载
                Data.Instance.ColumnJsonHasDownloadDic[UIStateCenter.Instance.CurrentSelectedColumnName] = true;
            }
        }

        // Thumbnails for a column are ready: textures are applied, the centred group becomes
        // clickable, the loading animation stops and the column buttons disabled in
        // UniversalColumnClickEvent are re-enabled.
        if (DownloadManager.Instance.DownloadTextureFinished)
        {
            SetUITexture();
            EnableCollider();
            DownloadManager.Instance.DownloadTextureFinished = false;
            UIStateCenter.Instance.PlayLoadingAnimation = false;
            ControlColumnBtnColliderActive(true);
        }

        // A page turn's textures are ready; only the centred group is refreshed.
        if (DownloadManager.Instance.UpdateTextureFinished)
        {
            UpdateUITexture();
            DownloadManager.Instance.UpdateTextureFinished = false;
        }

        //检查当前选中的UI
        if (_currentSelectedUiName!=string.Empty)
        {
            //选中栏目滑动带来的图片更新并不会触发OnSelectChild事件 
            if (UIStateCenter.Instance.VideoTypeWithUIDic.ContainsKey(_currentSelectedUiName))
            {
                // Looking at the column already displayed never fills the countdown; returning
                // skips the rest of this frame.
                if (UIStateCenter.Instance.VideoTypeWithUIDic[_currentSelectedUiName].ToString() == _selectedVideoType)
                {
                    return;
                }
            }

            if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
            {
                // Fill rises by 0.5 per second, so about two seconds of steady gaze select an
                // object.
                UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
                // Image.fillAmount is clamped to 0..1, so overshooting lands on exactly 1 and the
                // equality holds; the reset to 0 lets a continued gaze fire again after another
                // two seconds.
                if (UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1f)
                {
                    OnSelectedEvent(_currentSelectedUiName);
                    UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0f;
                }
            }
        }
    }

    private void LateUpdate()
    {
        // Run in LateUpdate so the reset button follows the camera pose after all Update movement
        // this frame.
        FollowCamera();
    }

    /// <summary>
    /// 设置整个Ui图片
    /// </summary>
    private void SetUITexture()
    {
        //多个类别
        for (int i = 0; i < videoClass.Count; i++)
        {
            //存储每个类型第一次加载或者更新时对应的图片
            List<Texture> textures = new List<Texture>();

            // Sets _selectedVideoChildType for group i, using the current _selectedVideoType as
            // the match pattern.
            GetVideoType(i);

            //多个页面
            for (int j = 0; j < videoClass[i].transform.childCount - 1; j++)
            {
                //获取子节点下的ui
                var uiControl = videoClass[i].transform.GetChild(j).GetComponent<MainScenePage>();
                if (uiControl == null)
                {
                    Debug.Log("ui==null");
                }

                // Slot j maps directly to item j, i.e. page 1; slots without an item get a default
                // URL and no video info.
                if (Data.Instance.VideoTypeDic[_selectedVideoType].ContainsKey(_selectedVideoChildType)
                    && Data.Instance.VideoTypeDic[_selectedVideoType][_selectedVideoChildType].videoInfo.Count > j)
                {
                    uiControl.SetVideoUrl(ReturnVideoUrl(Data.Instance.VideoTypeDic[_selectedVideoType][_selectedVideoChildType].videoInfo[j]));
                    uiControl.SetVideoInfo(_selectedVideoType,_selectedVideoChildType,j,Data.Instance.VideoTypeDic[_selectedVideoType][_selectedVideoChildType].videoSourceType[j]);
                }
                else
                {
                    uiControl.SetVideoUrl("http://vod.example/default/f0.f30.mp4");
                }

                // Slots without a downloaded screenshot keep the default image set in
                // ControlLoadUI.
                if (DownloadManager.Instance.TextureResourceDic.ContainsKey(_selectedVideoChildType))
                {
                    if (DownloadManager.Instance.TextureResourceDic[_selectedVideoChildType].Count > j)
                    {
                        uiControl.SetVideoScreenShot(DownloadManager.Instance.TextureResourceDic[_selectedVideoChildType][j]);
                        textures.Add(DownloadManager.Instance.TextureResourceDic[_selectedVideoChildType][j]);
                    }
                }
            }

            // On a fresh layout each child type's page-1 textures are registered; otherwise they
            // replace the cache, except for the child type being played, whose cache keeps the
            // page it showed.
            if (isFirstLoad)
            {
                //添加当前视频截图键值对，每次下载资源都更新指定类型下所有Texture,成绩量保持最新的下载资源
                UIStateCenter.Instance.AddCurrentVideoTexture(_selectedVideoChildType, textures);
            }
            else
            {
                //重新赋值，防止多处同时刷新导致加载错误
                if (UIStateCenter.Instance.VideoPlayClassifyName!= _selectedVideoChildType)
                {
                    // The indexer requires an existing entry, which the fresh-layout branch
                    // created on an earlier load.
                    UIStateCenter.Instance.CurrentVideoTextureDic[_selectedVideoChildType].Clear();
                    UIStateCenter.Instance.CurrentVideoTextureDic[_selectedVideoChildType].AddRange(textures);
                }
            }
        }
        // The loop left the child type of the last group selected; it is reset to the centred
        // group before pages are counted.
        GetVideoType(_selectedIndex);
        CalculatePageCount();
    }

    /// <summary>
    /// 更新UI图片，只是后两页
    /// </summary>
    private void UpdateUITexture()
    {
        //多个页面
        for (int j = 0; j < videoClass[_selectedIndex].transform.childCount - 1; j++)
        {
            //获取子节点下的ui
            var uiControl = videoClass[_selectedIndex].transform.GetChild(j).GetComponent<MainScenePage>();
            // Only the first TextureLoadCount slots get content; on a last page with 2 items slots
            // 0 and 1 show and slots 2 and 3 are hidden.
            if (DownloadManager.Instance.TextureLoadCount > j)
            {
                //首先激活gameobj
                uiControl.SetGameobjActive(true);
                uiControl.SetVideoScreenShot(DownloadManager.Instance.TextureList_one[j]);
                //根据页来描述对应的id
                int currentCount = j+(pageIndexDic[_selectedVideoChildType] - 1) *4;
                //更新对应视频的URL
                uiControl.SetVideoUrl(ReturnVideoUrl(Data.Instance.VideoTypeDic[_selectedVideoType][_selectedVideoChildType].videoInfo[currentCount]));
                // currentCount is the item index across pages: on page 3, slot j = 1 maps to 1 + 2
                // × 4 = 9.
                uiControl.SetVideoInfo(_selectedVideoType, _selectedVideoChildType, currentCount, Data.Instance.VideoTypeDic[_selectedVideoType][_selectedVideoChildType].videoSourceType[currentCount]);
            }
            else
            {
                uiControl.SetGameobjActive(false);
            }

        }

        //刷新ui在内存中的截图
        for (int i = 0; i < DownloadManager.Instance.TextureLoadCount; i++)
        {
            // Overwrites the first TextureLoadCount cached textures so a later restore shows this
            // page; the cached list must already hold that many entries.
            UIStateCenter.Instance.CurrentVideoTextureDic[_selectedVideoChildType][i] = DownloadManager.Instance.TextureList_one[i];
        }
    }

    /// <summary>
    /// 根据已有视频截图，给对应页面赋值截图，更新URL操作
    /// </summary>
    private void UpdateUITextureByCurrentVideoTexture()
    {
        //多个页面
        for (int j = 0; j < UIStateCenter.Instance.CurrentVideoTextureDic[_selectedVideoChildType].Count; j++)
        {
            //获取子节点下的ui
            var uiControl = videoClass[_selectedIndex].transform.GetChild(j).GetComponent<MainScenePage>();
            // Loops over the cached texture count, not the group's children, so that count must
            // not exceed the number of child objects.
            uiControl.SetVideoScreenShot(UIStateCenter.Instance.CurrentVideoTextureDic[_selectedVideoChildType][j]);
            //根据页来描述对应的id
            int currentCount = j + (pageIndexDic[_selectedVideoChildType] - 1) * 4;

            // Item indices past the end of the list hide their slot, as on a short last page.
            if (currentCount < Data.Instance.VideoTypeDic[_selectedVideoType][_selectedVideoChildType].videoInfo.Count)
            {
                //更新对应视频的URL
                uiControl.SetVideoUrl(ReturnVideoUrl(Data.Instance.VideoTypeDic[_selectedVideoType][_selectedVideoChildType].videoInfo[currentCount]));
                uiControl.SetVideoInfo(_selectedVideoType, _selectedVideoChildType, currentCount, Data.Instance.VideoTypeDic[_selectedVideoType][_selectedVideoChildType].videoSourceType[currentCount]);
            }
            else
            {
                uiControl.SetGameobjActive(false);
            }
        }
    }

    /// <summary>
    /// 返回视频播放URL
    /// </summary>
    /// <param name="videoInfo"></param>
    /// <returns></returns>
    private string ReturnVideoUrl(Data.VideoInfo videoInfo)
    {
        //超清
        if (videoInfo.chaoQing != null)
        {
            // Quality falls back from chaoQing to gaoQing to biaoQing; the first non-null value
            // wins, and null is returned when all three are null.
            return videoInfo.chaoQing;
        }

        //高清
        if (videoInfo.gaoQing != null)
        {
            return videoInfo.gaoQing;
        }

        //标清
        if (videoInfo.biaoQing != null)
        {
            return videoInfo.biaoQing;
        }

        return null;
    }

    /// <summary>
    /// 根据index获取视频子类型集合
    /// </summary>
    /// <param name="index"></param>
    private void GetVideoType(int index)
    {
        //先找到对应index的所有视频类型
        var childTypes = Data.Instance.VideoTypeToIntDic.Where(q => q.Value == index).Select(q => q.Key).ToList();
        //逐一匹配视频类型
        foreach (var item in childTypes)
        {
            // Several child types can share index i across video types; the unanchored regex picks
            // the one containing the selected type name, the last match wins, and with no match
            // the previous value stays.
            if (Regex.IsMatch(item, _selectedVideoType))
            {
                //取出对应子类型
                _selectedVideoChildType = item;
            }
        }
    }

    /// <summary>
    /// 计算当前选中类别下视频对应的页数
    /// </summary>
    private void CalculatePageCount()
    {
        // If the key is missing, the previous counts stay and are still published. With 0 URLs the
        // result is 0 pages and lastPageItemCount 4.
        if (myVideoDic.ContainsKey(_selectedVideoChildType))
        {
            //计算出当前类型下有多少页
            if (myVideoDic[_selectedVideoChildType].videoScreenShootURL.Count % 4 != 0)
            {
                maxPageCount = myVideoDic[_selectedVideoChildType].videoScreenShootURL.Count / 4 + 1;
                lastPageItemCount = myVideoDic[_selectedVideoChildType].videoScreenShootURL.Count % 4;
            }
            else
            {
                maxPageCount = myVideoDic[_selectedVideoChildType].videoScreenShootURL.Count / 4;
                lastPageItemCount = 4;
            }
        }
        UIStateCenter.Instance.MainSceneTotalPageCount = maxPageCount;
    }

    /// <summary>
    /// 删除ui页面
    /// </summary>
    private void ControlUnloadUI()
    {
        foreach (var item in videoClass)
        {
            if (item != null)
            {
                // Skips destroyed entries, then empties the list so ControlLoadUI can index new
                // groups from 0.
                item.GetComponent<MainScenePageGroup>().Destroy();
            }
        }
        videoClass.Clear();
    }

    /// <summary>
    /// 加载选中对应视频信息
    /// </summary>
    /// <param name="selectedUIName"></param>
    private void GetLoadVideoInfo(string selectedUIName)
    {
        // Both are cleared first; for an unknown UI name the type stays empty while myVideoDic and
        // _videoTypeCount keep their previous values.
        _selectedVideoType = string.Empty;
        _selectedVideoChildType = string.Empty;
        //获取当前视频类别
        if (UIStateCenter.Instance.VideoTypeWithUIDic.ContainsKey(selectedUIName))
        {
            _selectedVideoType = UIStateCenter.Instance.VideoTypeWithUIDic[selectedUIName].ToString();
            UIStateCenter.Instance.CurrentSelectedVideoType = _selectedVideoType;
            //获取当前视频类别对应的视频数量（类别）
            if (Data.Instance.VideoTypeDic.ContainsKey(_selectedVideoType))
            {
                //当前视频类别对应的视频信息
                myVideoDic = Data.Instance.VideoTypeDic[_selectedVideoType];
                _videoTypeCount = myVideoDic.Count;
            }
        }
    }

    /// <summary>
    /// 确定的时候事件分发
    /// </summary>
    /// <param name="selectedUiName"></param>
    private void OnSelectedEvent(string selectedUiName)
    {
        // Cases are the GameObject names registered in InitUI; any other name does nothing.
        switch (selectedUiName)
        {
            case "LookUpBtn":
                LookUpBtnClickEvent();
                break;
            case "LookDownBtn":
                LookDownBtnClickEvent();
                break;
            case "LeftBtn":
                LeftBtnClickEvent();
                break;
            case "RightBtn":
                RightBtnClickEvent();
                break;
            case "MainReturnBtn":
                ReturnBtnClickEvent();
                break;
            case "VipColumn":
                VipColumnClickEvent();
                break;
            case "CinemaColumn":
                CinemaColumnClickEvent();
                break;
            case "BeautyColumn":
                BeautyColumnClickEvent();
                break;
            case "ShowsColumn":
                ShowsColumnClickEvent();
                break;
            case "TourColumn":
                TourColumnClickEvent();
                break;
            case "SportsColumn":
                SportsColumnClickEvent();
                break;
            case "SearchBtn":
                SearchClickEvent();
                break;
            case "ChangeBgBtn":
                SceneChangeClickEvent();
                break;
            case "Day":
                DayClickEvent();
                break;
            case "Night":
                NightClickEvent();
                break;
            case "ResetBtn":
                ResetBtnClickEvent();
                break;

        }
    }

    /// <summary>
    /// 场景切换点击事件
    /// </summary>
    private void SceneChangeClickEvent()
    {
        // Each ChangeBgBtn selection flips the Day and Night buttons between shown and hidden.
        if (!showBtn)
        {
            showBtn = true;
            ShowChangeBG(showBtn);
        }
        else
        {
            showBtn = false;
            ShowChangeBG(showBtn);
        }
    }

    //显示白天晚上切换按钮
    private void ShowChangeBG(bool active)
    {
        _day.SetActive(active);
        _night.SetActive(active);
    }

    private void DayClickEvent()
    {
        // IsNight lives in the singleton, so ChangeBG reapplies the same material when this scene
        // starts again.
        BG.GetComponent<MeshRenderer>().material = Resources.Load("Material/day")as Material;
        UIStateCenter.Instance.IsNight = false;
    }

    private void NightClickEvent()
    {
        BG.GetComponent<MeshRenderer>().material = Resources.Load("Material/night") as Material;
        UIStateCenter.Instance.IsNight = true;
    }

    private void ChangeBG()
    {
        if (UIStateCenter.Instance.IsNight)
        {
            NightClickEvent();
        }
        else
        {
            DayClickEvent();
        }
    }

    /// <summary>
    /// 切换栏目按钮颜色
    /// </summary>
    /// <param name="currentColumn"></param>
    private void SetColumnImage(string currentColumn)
    {
        foreach (var key in columnObjDic)
        {
            if (key.Key!=currentColumn)
            {
                // Every column but the current one gets its Normal texture and the current one its
                // Enter texture, e.g. UI/Pic/VipColumnEnter.
                key.Value.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("UI/Pic/"+ key.Key + "Normal") as Texture;
            }
            else
            {
                key.Value.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("UI/Pic/" + key.Key + "Enter") as Texture;
            }
        }
    }

    /// <summary>
    /// 延迟设置balcollider可用,以及保存最新位置
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitControlCollider()
    {
        //DO动画时间
        yield return new WaitForSeconds(1.1f);
        // 1.1 seconds outlasts the 1 second tweens, so colliders are set and positions stored
        // after groups have arrived; the dictionary indexer adds keys that are missing.
        ControlColliderEnabled();
        for (int i = 0; i < videoClass.Count; i++)
        {
            UIStateCenter.Instance.VideoClassObjPos[i] = videoClass[i].transform.localPosition;
        }
    }

    /// <summary>
    /// 延迟控制上下键的显示隐藏
    /// </summary>
    IEnumerator ControlUpBtnAndDownBtnActive()
    {
        //DO动画时间
        yield return new WaitForSeconds(1.1f);
        // Up is hidden when the last group is centred and down when the first is; both read
        // positions after the tweens finish.
        if ((videoClass[videoClass.Count - 1].transform.localPosition - _showPos[1]).magnitude < 0.1f)
        {
            _upButtonObj.SetActive(false);
        }
        else
        {
            _upButtonObj.SetActive(true);
        }

        if ((videoClass[0].transform.localPosition - _showPos[1]).magnitude < 0.1f)
        {
            _downButtonObj.SetActive(false);
        }
        else
        {
            _downButtonObj.SetActive(true);
        }
    }

    /// <summary>
    /// 控制类别物体中的碰撞体是否能够启动
    /// </summary>
    private void ControlColliderEnabled()
    {
        for (int i = 0; i < videoClass.Count; i++)
        {
            // The centred group's child colliders are enabled and its own collider, which
            // GetComponentsInChildren also returns, is switched back off; every other group has
            // all colliders disabled.
            if ((videoClass[i].transform.localPosition - _showPos[1]).magnitude < 0.1f)
            {
                //获取当前类别下的所有可用子节点
                _childColliders = videoClass[i].GetComponentsInChildren<BoxCollider>();
                //遍历设置可用状态
                foreach (var col in _childColliders)
                {
                    col.enabled = true;
                }

                //开关某一个子物体碰撞体的写法
                videoClass[i].transform.GetComponent<BoxCollider>().enabled = false;
                continue;
            }

            //到达显示区域之外的帧物体全部设置不可用
            _childColliders = videoClass[i].GetComponentsInChildren<BoxCollider>();
            foreach (var col in _childColliders)
            {
                col.enabled = false;
            }
            videoClass[i].transform.GetComponent<BoxCollider>().enabled = false;
        }
    }

    private void DisableCollider()
    {
        for (int i = 0; i < videoClass.Count; i++)
        {
            // Only the centred group is switched off here, and all four arrows are hidden while
            // content loads.
            if ((videoClass[i].transform.localPosition - _showPos[1]).magnitude < 0.1f)
            {
                //获取当前类别下的所有可用子节点
                _childColliders = videoClass[i].GetComponentsInChildren<BoxCollider>();
                //遍历设置可用状态
                foreach (var col in _childColliders)
                {
                    col.enabled = false;
                }

                //开关某一个子物体碰撞体的写法
                videoClass[i].transform.GetComponent<BoxCollider>().enabled = false;
                continue;
            }
        }
        _upButtonObj.gameObject.SetActive(false);
        _downButtonObj.gameObject.SetActive(false);
        _leftButtonObj.gameObject.SetActive(false);
        _rightButtonObj.gameObject.SetActive(false);
    }

    private void EnableCollider()
    {
        for (int i = 0; i < videoClass.Count; i++)
        {
            // The centred group becomes clickable again, left and right appear at once and up and
            // down wait for the coroutine.
            if ((videoClass[i].transform.localPosition - _showPos[1]).magnitude < 0.1f)
            {
                //获取当前类别下的所有可用子节点
                _childColliders = videoClass[i].GetComponentsInChildren<BoxCollider>();
                //遍历设置可用状态
                foreach (var col in _childColliders)
                {
                    col.enabled = true;
                }

                //开关某一个子物体碰撞体的写法
                videoClass[i].transform.GetComponent<BoxCollider>().enabled = false;
                continue;
            }
        }
        StartCoroutine(ControlUpBtnAndDownBtnActive());
        _leftButtonObj.gameObject.SetActive(true);
        _rightButtonObj.gameObject.SetActive(true);
    }

    /// <summary>
    /// 上键按钮点击事件
    /// </summary>
    private void LookUpBtnClickEvent()
    {
        // Nothing happens when the last group is already centred.
        if ((videoClass[videoClass.Count - 1].transform.localPosition - _showPos[1]).magnitude < 0.1f)
        {
            Debug.Log("已经是最后一个元素");
            return;
        }

        if (_selectedIndex + 1 < videoClass.Count)
        {
            _selectedIndex += 1;
        }

        //向上移动
        if (_selectedIndex + 2 <= videoClass.Count - 1)
        {
            // Trace from index 1 moving to 2: group 4 goes to slot 3, group 3 to slot 2, group 1
            // to slot 0 and group 2 to slot 1.
            videoClass[_selectedIndex + 2].transform.DOLocalMove(_showPos[3], 1f);
        }
        if (_selectedIndex + 1 < videoClass.Count)
        {
            videoClass[_selectedIndex + 1].transform.DOLocalMove(_showPos[2], 1f);
        }
        if (_selectedIndex >= 1)
        {
            videoClass[_selectedIndex - 1].transform.DOLocalMove(_showPos[0], 1f);
        }
        videoClass[_selectedIndex].transform.DOLocalMove(_showPos[1], 1f);

        // Both coroutines wait out the one second tween before reading positions.
        StartCoroutine(ControlUpBtnAndDownBtnActive());
        StartCoroutine(WaitControlCollider());

        GetVideoType(_selectedIndex);
        CalculatePageCount();

        // pageIndexDic must already hold the new child type, which ControlLoadUI added for every
        // group.
        UIStateCenter.Instance.MainSceneCurrentPageIndex = pageIndexDic[_selectedVideoChildType];
    }

    /// <summary>
    /// 下键按钮点击事件
    /// </summary>
    private void LookDownBtnClickEvent()
    {
        // Nothing happens when the first group is already centred.
        if ((videoClass[0].transform.localPosition - _showPos[1]).magnitude < 0.1f)
        {
            Debug.Log("已经是第一个元素");
            return;
        }

        if (_selectedIndex - 2 >= 0)
        {
            // Trace from index 2: group 0 goes to slot 0, group 1 to slot 1, group 3 to slot 3,
            // group 2 to slot 2, and the index becomes 1.
            videoClass[_selectedIndex - 2].transform.DOLocalMove(_showPos[0], 1f);
        }
        if (_selectedIndex >= 1)
        {
            videoClass[_selectedIndex - 1].transform.DOLocalMove(_showPos[1], 1f);
        }
        if (_selectedIndex + 1 < videoClass.Count)
        {
            videoClass[_selectedIndex + 1].transform.DOLocalMove(_showPos[3], 1f);
        }
        videoClass[_selectedIndex].transform.DOLocalMove(_showPos[2], 1f);

        if (_selectedIndex >= 1)
        {
            _selectedIndex -= 1;
        }
        Debug.Log(_selectedIndex);

        StartCoroutine(WaitControlCollider());
        StartCoroutine(ControlUpBtnAndDownBtnActive());

        GetVideoType(_selectedIndex);
        CalculatePageCount();

        UIStateCenter.Instance.MainSceneCurrentPageIndex = pageIndexDic[_selectedVideoChildType];
    }

    /// <summary>
    /// 左键按钮点击事件
    /// </summary>
    private void LeftBtnClickEvent()
    {
        // Paging back stops at page 1. The series child types go through DownloadSeries; the
        // others request the page from DownloadManager with four items per page, and Update
        // applies the result once UpdateTextureFinished is set.
        if (pageIndexDic[_selectedVideoChildType] > 1)
        {
            pageIndexDic[_selectedVideoChildType] = pageIndexDic[_selectedVideoChildType] - 1;
            //更新全局页数
            UIStateCenter.Instance.MainSceneCurrentPageIndex = pageIndexDic[_selectedVideoChildType];
            if (_selectedVideoChildType == "HD.SoapOpera" || _selectedVideoChildType == "Vip.SoapOpera")
            {
                DownloadSeries.Instance.UpdateSeriesPoster(pageIndexDic[_selectedVideoChildType], maxPageCount, lastPageItemCount, mySeriesList);
            }
            else
            {
                DownloadManager.Instance.DownloadResource(pageIndexDic[_selectedVideoChildType], maxPageCount, lastPageItemCount, 4, myVideoDic[_selectedVideoChildType].videoScreenShootURL, true);
            }
        }
    }

    /// <summary>
    /// 右键按钮点击事件
    /// </summary>
    private void RightBtnClickEvent()
    {
        // Paging forward stops at maxPageCount from CalculatePageCount; the request follows the
        // same two routes as paging back.
        if (pageIndexDic[_selectedVideoChildType] < maxPageCount)
        {
            pageIndexDic[_selectedVideoChildType] = pageIndexDic[_selectedVideoChildType] + 1;
            //更新全局页数
            UIStateCenter.Instance.MainSceneCurrentPageIndex = pageIndexDic[_selectedVideoChildType];
            if (_selectedVideoChildType == "HD.SoapOpera" || _selectedVideoChildType == "Vip.SoapOpera")
            {
                DownloadSeries.Instance.UpdateSeriesPoster(pageIndexDic[_selectedVideoChildType], maxPageCount, lastPageItemCount, mySeriesList);
            }
            else
            {
                DownloadManager.Instance.DownloadResource(pageIndexDic[_selectedVideoChildType], maxPageCount, lastPageItemCount, 4, myVideoDic[_selectedVideoChildType].videoScreenShootURL, true);
            }
        }
    }

    private void FollowCamera()
    {
        // With _Distance 0.5 the button sits 0.5 units behind the camera along its view direction,
        // keeps its own height and turns only with the camera's yaw.
        Vector3 backDirectionPos = Camera.main.transform.position - Camera.main.transform.forward * _Distance;
        _resetBtn.transform.position = new Vector3(backDirectionPos.x, _resetBtn.transform.position.y, backDirectionPos.z);
        _resetBtn.transform.eulerAngles = new Vector3(0, Camera.main.transform.eulerAngles.y, 0);
    }

    //reset点击事件
    private void ResetBtnClickEvent()
    {
        // Turns the whole hall to the camera's current yaw so the content faces where the user is
        // looking.
        Root.transform.eulerAngles = new Vector3(0, Camera.main.transform.eulerAngles.y, 0);
    }


    /// <summary>
    /// 返回按 按钮事件
    /// </summary>
    private void ReturnBtnClickEvent()
    {
        // On iOS the native return is used; the Android host is reached on every other platform.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _returntoios();
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("BackToMenu", "msg");
            }
        }
    }



    /// <summary>
    /// VIP栏目点击事件
    /// </summary>
    private void VipColumnClickEvent()
    {
        // The column name is stored before CommandMethod, which compares it, and
        // _selectedColumnUIName is kept so Update can finish the load after the JSON arrives.
        UIStateCenter.Instance.CurrentSelectedColumnName = Data.VideoType.Vip.ToString();
        _selectedColumnUIName = _VipColumnObj.name;
        //重复执行代码太多，抽取并判断是否重复本身栏目点击
        CommandMethod(_VipColumnObj.name);
        if (!IsColumnJsonHasDownload())
        {
            // Until the JSON arrives nothing is built; Update calls UniversalColumnClickEvent once
            // the download flag is set.
            DownloadAssetJson.Instance.DownloadJsonData("ff8080815e99cb57015e9a114500000a");
        }
        else
        {
            //当存在已经有数据的时候已经重复点击的事件 执行的Universal方法
            UniversalColumnClickEvent(_VipColumnObj.name);
        }
    }
    /// <summary>
    /// 电影栏目点击事件
    /// </summary>
    private void CinemaColumnClickEvent()
    {
        // Same sequence as the VIP column, with this column's name, object and JSON id.
        UIStateCenter.Instance.CurrentSelectedColumnName = Data.VideoType.Cinema.ToString();
         _selectedColumnUIName = _CinemaColumnObj.name;
        CommandMethod(_CinemaColumnObj.name);
        if (!IsColumnJsonHasDownload())
        {
            DownloadAssetJson.Instance.DownloadJsonData("ff8080815e99cb57015e9a11b9df000c");
        }
        else
        {
            UniversalColumnClickEvent(_CinemaColumnObj.name);
        }
    }
    /// <summary>
    /// 颜值栏目点击事件
    /// </summary>
    private void BeautyColumnClickEvent()
    {
        UIStateCenter.Instance.CurrentSelectedColumnName = Data.VideoType.Beauty.ToString();
        _selectedColumnUIName = _BeautyColumnObj.name;
        CommandMethod(_BeautyColumnObj.name);
        if (!IsColumnJsonHasDownload())
        {
            DownloadAssetJson.Instance.DownloadJsonData("ff8080815e99cb57015e9a1221fd000e");
        }
        else
        {
            UniversalColumnClickEvent(_BeautyColumnObj.name);
        }
    }
    /// <summary>
    /// 综艺栏目点击事件
    /// </summary>
    private void ShowsColumnClickEvent()
    {
        UIStateCenter.Instance.CurrentSelectedColumnName = Data.VideoType.Shows.ToString();
        _selectedColumnUIName = _ShowsObj.name;
        CommandMethod(_ShowsObj.name);
        if (!IsColumnJsonHasDownload())
        {
            DownloadAssetJson.Instance.DownloadJsonData("ff8080815e99cb57015e9a126b130010");
        }
        else
        {
            UniversalColumnClickEvent(_ShowsObj.name);
        }
    }
    /// <summary>
    /// 旅游栏目点击事件
    /// </summary>
    private void TourColumnClickEvent()
    {
        UIStateCenter.Instance.CurrentSelectedColumnName = Data.VideoType.Tour.ToString();
        _selectedColumnUIName = _TourColumnObj.name;
        CommandMethod(_TourColumnObj.name);
        if (!IsColumnJsonHasDownload())
        {
            DownloadAssetJson.Instance.DownloadJsonData("ff8080815e99cb57015e9a1311de0014");
        }
        else
        {
            UniversalColumnClickEvent(_TourColumnObj.name);
        }
    }
    /// <summary>
    /// 体育新闻栏目点击事件
    /// </summary>
    private void SportsColumnClickEvent()
    {
        UIStateCenter.Instance.CurrentSelectedColumnName = Data.VideoType.Sports.ToString();
        _selectedColumnUIName = _SportsColumnObj.name;
        CommandMethod(_SportsColumnObj.name);
        if (!IsColumnJsonHasDownload())
        {
            DownloadAssetJson.Instance.DownloadJsonData("ff8080815e99cb57015e9a12b4060012");
        }
        else
        {
            UniversalColumnClickEvent(_SportsColumnObj.name);
        }
    }

    /// <summary>
    /// 判断当前栏目资产包是否已经下载
    /// </summary>
    private bool IsColumnJsonHasDownload()
    {
        // A column missing from the dictionary counts as not downloaded.
        if (Data.Instance.ColumnJsonHasDownloadDic.ContainsKey(UIStateCenter.Instance.CurrentSelectedColumnName) && Data.Instance.ColumnJsonHasDownloadDic[UIStateCenter.Instance.CurrentSelectedColumnName])
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 统一的栏目点击事件
    /// </summary>
    /// <param name="btnName"></param>
    private void UniversalColumnClickEvent(string btnName)
    {
        // GetLoadVideoInfo must come first because it sets myVideoDic and _videoTypeCount, which
        // ControlLoadUI uses.
        GetLoadVideoInfo(btnName);
        ControlLoadUI();
        // ControlColliderEnabled is called first so that groups outside the centre are disabled.
        // DisableCollider then also switches off the centred group and all arrows until the
        // thumbnails arrive, and EnableCollider turns them back on.
        ControlColliderEnabled();
        DisableCollider();
        // Column buttons stay unclickable until textures arrive, so a second column cannot start
        // while this one downloads.
        ControlColumnBtnColliderActive(false);
        //当类别不同缓存和类别相同缓存为空时候，重新下载资源，否则适用缓存的下载资源
        if (UIStateCenter.Instance.CurrentSelectedColumnName != UIStateCenter.Instance.VideoPlayColumnType || UIStateCenter.Instance.CurrentSelectedColumnName != UIStateCenter.Instance.PreviousSelectedColumnName)
        {
            // Cached data is reused only when the current column equals both the played column and
            // the previously selected one; e.g. Vip, Vip, Vip reuses, any difference reloads.
            UIStateCenter.Instance.PlayLoadingAnimation = true;
            DownloadManager.Instance.DownloadResource(myVideoDic);
            // Under the same condition CommandMethod cleared the layout cache, so isFirstLoad is
            // true and SetUITexture refills this texture cache when the download completes.
            UIStateCenter.Instance.CurrentVideoTextureDic.Clear();
            UIStateCenter.Instance.PreviousSelectedColumnName = UIStateCenter.Instance.CurrentSelectedColumnName;
            //设置为第一页
            UIStateCenter.Instance.MainSceneCurrentPageIndex = 1;
            foreach (var childType in myVideoDic.Keys)
            {
                // Every child type of the new column starts again on page 1.
                pageIndexDic[childType] = 1;
            }
        }
        else if (DownloadManager.Instance.TextureResourceDic.Count > 0)
        {
            UIStateCenter.Instance.PlayLoadingAnimation = false;
            // Cached branch: textures are applied immediately, then the remembered page is
            // restored and its cached textures and URLs are shown.
            SetUITexture();
            //修正记忆页面的缓存 因为跳转会重置PageIndexDic
            pageIndexDic[_selectedVideoChildType] = UIStateCenter.Instance.MainSceneCurrentPageIndex;
            //根据记忆的PageIndex来加载对应的texture
            UpdateUITextureByCurrentVideoTexture();
            EnableCollider();
            ControlColumnBtnColliderActive(true);
        }
        else
        {
            UIStateCenter.Instance.PlayLoadingAnimation = true;
            // Same column but nothing cached: download again, keeping the existing per-child-type
            // pages.
            DownloadManager.Instance.DownloadResource(myVideoDic);
            //设置为第一页
            UIStateCenter.Instance.MainSceneCurrentPageIndex = 1;
        }
    }
    /// <summary>
    /// 各栏目点击共用的处理
    /// </summary>
    private void CommandMethod(string btnName)
    {
        //当类别不同缓存和类别相同缓存为空时候，重新创建ui，否则适用缓存的ui位置
        if (UIStateCenter.Instance.CurrentSelectedColumnName != UIStateCenter.Instance.VideoPlayColumnType || UIStateCenter.Instance.CurrentSelectedColumnName != UIStateCenter.Instance.PreviousSelectedColumnName)
        {
            // Same condition as in UniversalColumnClickEvent; clearing the positions here makes
            // ControlLoadUI lay groups out fresh.
            UIStateCenter.Instance.VideoClassObjPos.Clear();
            //更新是否第一次重新创建导致不会向下滑动
            JudgeIsFirstLoad();
        }
        // Previous groups are removed before the new column builds its own.
        ControlUnloadUI();
        SetColumnImage(btnName);
        UIStateCenter.Instance.PlayLoadingAnimation = true;
    }

    /// <summary>
    /// 控制栏目按钮是否能被点击
    /// </summary>
    /// <param name="isDownloadFinished"></param>
    private void ControlColumnBtnColliderActive(bool isDownloadFinished)
    {
        foreach (var key in columnObjDic)
        {
            //当资源下载完成时才激活，防止下载方法重复重入
            if (isDownloadFinished)
            {
                // Every column button collider is set to the same state.
                key.Value.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                key.Value.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    /// <summary>
    /// 搜索键按钮点击事件
    /// </summary>
    private void SearchClickEvent()
    {

    }

    public void OnPointerEnter(PointerEventData data)
    {
        // GameObject.ToString gives the name followed by a space and the type, so names[0] is the
        // name; a name containing a space would be cut at it.
        string[] names = data.pointerEnter.ToString().Split(' ');
        //根据视频类别判断是否响应OnPointerEnter
        if (UIStateCenter.Instance.VideoTypeWithUIDic.ContainsKey(names[0]))
        {
            // The column already displayed is ignored, so it never becomes the current selection.
            if (UIStateCenter.Instance.VideoTypeWithUIDic[names[0]].ToString()== _selectedVideoType)
            {
                return;
            }
        }

        // Any other object becomes current even if unregistered; Update only fills a countdown for
        // names in UIChildImageDic.
        _currentSelectedUiName = names[0];
        if (UIStateCenter.Instance.uiStateDic.ContainsKey(names[0]))
        {
            UIStateCenter.Instance.uiStateDic[names[0]] = true;
        }

    }

    public void OnPointerExit(PointerEventData data)
    {
        string[] names = data.pointerEnter.ToString().Split(' ');
        if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName) && _currentSelectedUiName!= string.Empty)
        {
            // Resetting the shared fill means a partial gaze never carries over to the next
            // object.
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0f;
        }

        _currentSelectedUiName = string.Empty;

        // The hover flag is cleared for the name from the event, which may differ from the current
        // selection cleared above.
        if (UIStateCenter.Instance.uiStateDic.ContainsKey(names[0]))
        {
            UIStateCenter.Instance.uiStateDic[names[0]] = false;
        }
    }
}
