/*
 * Drives a paged episode picker for one TV series, where eight tile slots show episode screenshots
 * one page at a time, alongside back, previous-page and next-page buttons, all triggered by
 * pointer dwell. Start registers every play image and button with UIStateCenter under one shared
 * progress Image and builds lookups that link each tile to its play image. It then reads the
 * series' episode list from Data, computes page counts and asks DownloadSeries for page one's
 * screenshots. Update applies the downloaded sprites when DownloadSeries raises its finished flag
 * and advances the dwell fill. A full fill dispatches by object name to play an episode, change
 * page or leave the scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class TVScreenHall : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler 
{
    public Image _publicDampingImage;

	public GameObject BG;    //切换背景用的球体

	/// <summary>
	/// Each numbered tile is paired with a child play image that stays hidden until the tile is
	/// hovered; the play image, not the tile, is what a dwell activates.
	/// </summary>
	private GameObject _one;
	private GameObject _onePlayImage;
	private GameObject _two;
	private GameObject _twoPlayImage;
	private GameObject _three;
	private GameObject _threePlayImage;
	private GameObject _four;
	private GameObject _fourPlayImage;
	private GameObject _five;
	private GameObject _fivePlayImage;
	private GameObject _six;
	private GameObject _sixPlayImage;
	private GameObject _seven;
	private GameObject _sevenPlayImage;
	private GameObject _eight;
	private GameObject _eightPlayImage;

	private GameObject _TVback;
	private GameObject _TVnext;
	private GameObject _TVlast;

	private Text _title;
	private Text _updateSet;
	private Text _totalCount;
	private Text _currentPageIndexText;
	private Text _totalPageCount;

    private string _currentSelectedUiName = string.Empty;
	/// <summary>
	/// One-based page number; an episode's list index is (currentPageIndex - 1) * 8 plus its slot
	/// offset.
	/// </summary>
	private int currentPageIndex = 1;

	/// <summary>
	/// Name from the previous pointer enter, used to hide the play image of a tile the pointer has
	/// moved away from.
	/// </summary>
	private string _lastSelectedUiName = string.Empty;

	/// <summary>
	/// Episodes on the final page: the remainder of the count divided by 8, or 8 when the count is
	/// a multiple of 8 (including zero).
	/// </summary>
	private int lastPageItemCount;

    /// <summary>
    /// 每页最大数目
    /// </summary>
    private int maxPageCount;

    /// <summary>
    /// 单页图片列表
    /// </summary>
    List<Image> btnImageList = new List<Image>();

	/// <summary>
	/// Screenshot URLs in episode order, handed to DownloadSeries for each page.
	/// </summary>
	List<string> videoScreenShootArray = new List<string>();

	List<Data.SeriesVideoInfo> seriesVideoInfoList;

	Dictionary<string, GameObject> objChildDic = new Dictionary<string, GameObject> ();

	/// <summary>
	/// Tile name to the tile itself, so its raycastTarget can be toggled.
	/// </summary>
	Dictionary<string, GameObject> objDic = new Dictionary<string, GameObject> ();

	/// <summary>
	/// Play image name to its tile name, so hovering a play image can act on its tile.
	/// </summary>
	Dictionary<string, string> parentNameWithChildNameDic = new Dictionary<string, string> ();

    /// <summary>
    /// Each of the three Add helpers ignores a name already present, so the first registration
    /// wins.
    /// </summary>
    void AddChildObj(string name, GameObject obj) {
		if (!objChildDic.ContainsKey(name)) {
			objChildDic.Add (name, obj);
		} 
    }

    void AddObj(string name, GameObject obj) {
		if (!objDic.ContainsKey(name)) {
			objDic.Add (name, obj);
		} 
    }

    void AddName(string childName, string parentName) {
		if (!parentNameWithChildNameDic.ContainsKey(childName)) {
			parentNameWithChildNameDic.Add (childName, parentName);
		} 
    }

    void Awake() {
        // GameObject.Find only returns active objects, so every one of these must be active when
        // Awake runs; the play images are found first and hidden afterwards.
        _TVback = GameObject.Find ("TVBack").gameObject;
        _TVlast = GameObject.Find ("TVLast").gameObject;
        _TVnext = GameObject.Find ("TVNext").gameObject;
       
        _one = GameObject.Find ("One").gameObject;
        _onePlayImage = GameObject.Find ("One/OnePlayImage").gameObject;
        _two = GameObject.Find ("Two").gameObject;
        _twoPlayImage = GameObject.Find ("Two/TwoPlayImage").gameObject;
        _three = GameObject.Find ("Three").gameObject;
        _threePlayImage = GameObject.Find ("Three/ThreePlayImage").gameObject;
        _four = GameObject.Find ("Four").gameObject;
        _fourPlayImage = GameObject.Find ("Four/FourPlayImage").gameObject;
        _five = GameObject.Find ("Five").gameObject;
        _fivePlayImage = GameObject.Find ("Five/FivePlayImage").gameObject;
        _six = GameObject.Find ("Six").gameObject;
        _sixPlayImage = GameObject.Find ("Six/SixPlayImage").gameObject;
        _seven = GameObject.Find ("Seven").gameObject;
		_sevenPlayImage = GameObject.Find ("Seven/SevenPlayImage").gameObject;
		_eight = GameObject.Find ("Eight").gameObject;
		_eightPlayImage = GameObject.Find ("Eight/EightPlayImage").gameObject;

		_title = GameObject.Find("Title").GetComponent<Text>();
		_updateSet = GameObject.Find("UpdateSet").GetComponent<Text>();
		_totalCount = GameObject.Find ("TotalCount").GetComponent<Text>();
		_currentPageIndexText = GameObject.Find("CurrentPageIndex").GetComponent<Text>();
		_totalPageCount = GameObject.Find ("TotalPageCount").GetComponent<Text>();

		// Play images start hidden; OnPointerEnter reveals one when its tile is hovered.
		_onePlayImage.gameObject.SetActive(false);
		_twoPlayImage.gameObject.SetActive (false);
		_threePlayImage.gameObject.SetActive (false);
		_fourPlayImage.gameObject.SetActive (false);
		_fivePlayImage.gameObject.SetActive (false);
		_sixPlayImage.gameObject.SetActive (false);
		_sevenPlayImage.gameObject.SetActive (false);
		_eightPlayImage.gameObject.SetActive (false);
	}

    void Start () {
		//添加UI管理见控制

        UIStateCenter.Instance.AddUiState(_TVback.name, false);
        // Every button and play image is registered with the same progress Image, so only one
        // dwell can show at a time.
        UIStateCenter.Instance.AddChildImage(_TVback.name, _publicDampingImage);
        UIStateCenter.Instance.AddUiState(_TVlast.name, false);
        UIStateCenter.Instance.AddChildImage(_TVlast.name, _publicDampingImage);
        UIStateCenter.Instance.AddUiState(_TVnext.name, false);
        UIStateCenter.Instance.AddChildImage(_TVnext.name, _publicDampingImage);

        // Play images, not tiles, get dwell entries, so gazing at a tile only reveals its play
        // image and the countdown starts once the pointer is on that image.
        UIStateCenter.Instance.AddUiState(_onePlayImage.name, false);
		UIStateCenter.Instance.AddChildImage(_onePlayImage.name, _publicDampingImage);
		AddChildObj (_one.name, _onePlayImage);
        AddObj (_one.name, _one.gameObject);
        AddName (_onePlayImage.name, _one.name);

		UIStateCenter.Instance.AddUiState(_twoPlayImage.name, false);
		UIStateCenter.Instance.AddChildImage(_twoPlayImage.name, _publicDampingImage);
		AddChildObj (_two.name, _twoPlayImage);
		AddObj (_two.name, _two.gameObject);
		AddName (_twoPlayImage.name, _two.name);

		UIStateCenter.Instance.AddUiState(_threePlayImage.name, false);
		UIStateCenter.Instance.AddChildImage(_threePlayImage.name, _publicDampingImage);
		AddChildObj (_three.name, _threePlayImage);
		AddObj (_three.name, _three.gameObject);
		AddName (_threePlayImage.name, _three.name);

		UIStateCenter.Instance.AddUiState(_fourPlayImage.name, false);
		UIStateCenter.Instance.AddChildImage(_fourPlayImage.name, _publicDampingImage);
		AddChildObj (_four.name, _fourPlayImage);
		AddObj (_four.name, _four.gameObject);
		AddName (_fourPlayImage.name, _four.name);

		UIStateCenter.Instance.AddUiState(_fivePlayImage.name, false);
		UIStateCenter.Instance.AddChildImage(_fivePlayImage.name, _publicDampingImage);
		AddChildObj (_five.name, _fivePlayImage);
		AddObj (_five.name, _five.gameObject);
		AddName (_fivePlayImage.name, _five.name);

		UIStateCenter.Instance.AddUiState(_sixPlayImage.name, false);
		UIStateCenter.Instance.AddChildImage(_sixPlayImage.name, _publicDampingImage);
		AddChildObj (_six.name, _sixPlayImage);
		AddObj (_six.name, _six.gameObject);
		AddName (_sixPlayImage.name, _six.name);

		UIStateCenter.Instance.AddUiState(_sevenPlayImage.name, false);
		UIStateCenter.Instance.AddChildImage(_sevenPlayImage.name, _publicDampingImage);
		AddChildObj (_seven.name, _sevenPlayImage);
		AddObj (_seven.name, _seven.gameObject);
		AddName (_sevenPlayImage.name, _seven.name);

		UIStateCenter.Instance.AddUiState(_eightPlayImage.name, false);
		UIStateCenter.Instance.AddChildImage(_eightPlayImage.name, _publicDampingImage);
		AddChildObj (_eight.name, _eightPlayImage);
		AddObj (_eight.name, _eight.gameObject);
		AddName (_eightPlayImage.name, _eight.name);


		// Slot order here is episode offset 0 to 7 within a page and matches the sprite order
		// UpdateUIImage applies.
		btnImageList.Add(_one.GetComponent<Image>());
        btnImageList.Add(_two.GetComponent<Image>());
        btnImageList.Add(_three.GetComponent<Image>());
        btnImageList.Add(_four.GetComponent<Image>());
        btnImageList.Add(_five.GetComponent<Image>());
        btnImageList.Add(_six.GetComponent<Image>());
        btnImageList.Add(_seven.GetComponent<Image>());
        btnImageList.Add(_eight.GetComponent<Image>());


		// Order matters: FillUIData must load the list before CalculatePageCount and SetUIData
		// read its Count, and the page count must exist before page one is requested.
		ChangeBg ();

    	FillUIData();

    	CalculatePageCount();

		// The episode count is passed as both the updated and the total count.
		SetUIData(UIStateCenter.Instance.SeriesName, seriesVideoInfoList.Count, seriesVideoInfoList.Count);


        // Requests page 1 at 8 items per page; the sprites arrive later through the flag polled in
        // Update.
        DownloadSeries.Instance.DownloadSingleSeriesSprite (1, maxPageCount, lastPageItemCount, 8, videoScreenShootArray);

    }

    void Update () {

        // Clearing the flag after applying means each finished download is applied once.
        if (DownloadSeries.Instance.DownloadSingleSpriteFinished) {
            UpdateUIImage ();
            DownloadSeries.Instance.DownloadSingleSpriteFinished = false;
        }

        if (_currentSelectedUiName != string.Empty && UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName))
            {
                UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount += Time.deltaTime * 0.5f;
                // A full fill takes about two seconds; resetting it means a held pointer triggers
                // again after another full cycle.
                if (UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount == 1)
                {
                    OnSelectedEvent(_currentSelectedUiName);
                    UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
                }
            }
    }

    /// <summary>
    /// 切换天夜场景和BG图
    /// </summary>
    private void ChangeBg() {
		// Picks the background sphere's material from Resources according to
		// UIStateCenter.IsNight.
		if (UIStateCenter.Instance.IsNight)
        {
			BG.GetComponent<MeshRenderer>().material = Resources.Load("Material/night") as Material;
        }
        else
        {
			BG.GetComponent<MeshRenderer>().material = Resources.Load("Material/day") as Material;
        }
    }

    void OnSelectedEvent(string selectedUiName)
    {
        // Cases are the object names registered in Start; any other name does nothing.
        switch (selectedUiName)
        {
			case "OnePlayImage":
                OneButClickEvent();
                break;
			case "TwoPlayImage":
                TwoButClickEvent();
                break;
			case "ThreePlayImage":
				ThreeButClickEvent();
				break;
			case "FourPlayImage":
				FourButClickEvent();
				break;
			case "FivePlayImage":
				FiveButClickEvent();
				break;
			case "SixPlayImage":
				SixButClickEvent();
				break;
			case "SevenPlayImage":
				SevenButClickEvent();
				break;
			case "EightPlayImage":
				EightButClickEvent();
				break;
            case "TVBack":
                BackBtnClickEvent();
                break;
            case "TVLast":
                LastBtnClickEvent();
                break;
			case "TVNext":
                NextBtnClickEvent();
                break;
        }
    }

	/// <summary>
	/// 获取电视剧集数
	/// </summary>
    void FillUIData () {
		// Leaves seriesVideoInfoList unset when the current series is missing from Data, while the
		// later steps in Start need it set.
		if (Data.Instance.SeriesVideoInfoDic.ContainsKey(UIStateCenter.Instance.SeriesName)) {
			seriesVideoInfoList = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName];
			for (int i = 0; i < seriesVideoInfoList.Count; i++) {
                // The list starts empty, so inserting at i appends and the URLs end up in episode
                // order.
                videoScreenShootArray.Insert (i, seriesVideoInfoList [i].videoScreenShootURL);
			}
		}
    }

    /// <summary>
    /// 计算每页是否满页（算页码）
    /// </summary>
    private void CalculatePageCount()
    { 
        // Ceiling division into pages of 8: 20 episodes give 3 pages with 4 on the last, 16 give 2
        // full pages, and 0 give 0 pages.
        if ((seriesVideoInfoList.Count % 8) != 0)
        {
            maxPageCount = seriesVideoInfoList.Count / 8 + 1;
            lastPageItemCount = seriesVideoInfoList.Count % 8;
        }
        else {
            maxPageCount = seriesVideoInfoList.Count / 8;
            lastPageItemCount = 8;
        }


    }

    void UpdateUIImage () {
        // The first SeriesSpriteLoadCount slots receive the downloaded sprites through
        // overrideSprite and the rest are hidden, e.g. with 4 loaded, slots one to four show and
        // five to eight hide.
        for (int i = 0; i < DownloadSeries.Instance.SeriesSpriteLoadCount; i++) {
            btnImageList [i].gameObject.SetActive (true);
            btnImageList [i].overrideSprite = DownloadSeries.Instance.SingleSeriesSpriteList [i];
        }

        if (btnImageList.Count - DownloadSeries.Instance.SeriesSpriteLoadCount > 0) {
            for (int i = DownloadSeries.Instance.SeriesSpriteLoadCount; i < btnImageList.Count; i++) {
                btnImageList [i].gameObject.SetActive (false);
            }
        }
    }

	/// <summary>
	/// 返回标题、更新集数、总集数
	/// </summary>
	/// <param name="soapOperaName">Soap opera name.</param>
	/// <param name="updateSet">Update set.</param>
	/// <param name="totalCount">Total count.</param>
    public void SetUIData(string soapOperaName, int updateSet, int totalCount)
    {
        // Besides the labels, this writes the page count text that NextBtnClickEvent parses as its
        // upper limit.
        _title.text = soapOperaName;
        _updateSet.text = updateSet.ToString();
        _totalCount.text = totalCount.ToString();
        _currentPageIndexText.text = currentPageIndex.ToString();
        if (totalCount % 8 != 0)
        {
            _totalPageCount.text = (totalCount / 8 + 1).ToString();
            // Recomputes lastPageItemCount with the same rule as CalculatePageCount.
            lastPageItemCount = totalCount % 8;
        }
        else
        {
            _totalPageCount.text = (totalCount / 8).ToString();
            lastPageItemCount = 8;
        }
    }

    private void OneButClickEvent(){
		// Page 3 maps this slot to index 16 and the Two slot to 17; the index and that episode's
		// videoUrl.gaoQing are stored in UIStateCenter before Series2DScene loads.
		UIStateCenter.Instance.CurrentSeriesIndex = (currentPageIndex - 1) * 8;

		UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.gaoQing;
        SceneManager.LoadSceneAsync("Series2DScene");
		print("电视剧第一集");
    }
	private void TwoButClickEvent(){
		UIStateCenter.Instance.CurrentSeriesIndex = (currentPageIndex - 1) * 8 + 1;
		UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.gaoQing;
        SceneManager.LoadSceneAsync("Series2DScene");
		print("电视剧第二集");
    }
    private void ThreeButClickEvent(){
		UIStateCenter.Instance.CurrentSeriesIndex = (currentPageIndex - 1) * 8 + 2;
		UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.gaoQing;
        SceneManager.LoadSceneAsync("Series2DScene");
		print("电视剧第三集");
    }
    private void FourButClickEvent(){
		UIStateCenter.Instance.CurrentSeriesIndex = (currentPageIndex - 1) * 8 + 3;
		UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.gaoQing;
        SceneManager.LoadSceneAsync("Series2DScene");
		print("电视剧第四集");
    }
    private void FiveButClickEvent(){
		UIStateCenter.Instance.CurrentSeriesIndex = (currentPageIndex - 1) * 8 + 4;
		UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.gaoQing;
        SceneManager.LoadSceneAsync("Series2DScene");
		print("电视剧第五集");
    }
    private void SixButClickEvent(){
		UIStateCenter.Instance.CurrentSeriesIndex = (currentPageIndex - 1) * 8 + 5;
		UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.gaoQing;
        SceneManager.LoadSceneAsync("Series2DScene");
		print("电视剧第六集");
    }
    private void SevenButClickEvent(){
		UIStateCenter.Instance.CurrentSeriesIndex = (currentPageIndex - 1) * 8 + 6;
		UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.gaoQing;
        SceneManager.LoadSceneAsync("Series2DScene");
		print("电视剧第七集");
    }
    private void EightButClickEvent(){
		UIStateCenter.Instance.CurrentSeriesIndex = (currentPageIndex - 1) * 8 + 7;
		UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic[UIStateCenter.Instance.SeriesName][UIStateCenter.Instance.CurrentSeriesIndex].videoUrl.gaoQing;
        SceneManager.LoadSceneAsync("Series2DScene");
		print("电视剧第八集");
    }

    private void BackBtnClickEvent()
    {
        // Leaves for MainScene without touching paging state.
        SceneManager.LoadSceneAsync("MainScene");
		print("返回");
    }

    private void LastBtnClickEvent()
    {
        // Does nothing on page 1; otherwise downloads the previous page's screenshots and
        // refreshes the labels.
        if (currentPageIndex > 1)
        {
            currentPageIndex -- ;
            DownloadSeries.Instance.DownloadSingleSeriesSprite (currentPageIndex, maxPageCount, lastPageItemCount, 8, videoScreenShootArray);
            SetUIData(UIStateCenter.Instance.SeriesName, seriesVideoInfoList.Count, seriesVideoInfoList.Count);
        }

		print("上一列");
    }
    private void NextBtnClickEvent()
    {
		// The upper limit is read back from the page count text written by SetUIData.
		if (currentPageIndex < int.Parse(_totalPageCount.text))
        {
            currentPageIndex++;
            DownloadSeries.Instance.DownloadSingleSeriesSprite(currentPageIndex, maxPageCount, lastPageItemCount, 8, videoScreenShootArray);
            SetUIData(UIStateCenter.Instance.SeriesName, seriesVideoInfoList.Count, seriesVideoInfoList.Count);
        }
		print("下一列");
    }

    public void OnPointerEnter(PointerEventData data)
    {
        string[] str = data.pointerEnter.ToString().Split(' ');
        _currentSelectedUiName = str[0];

        // When the pointer moves to a different object, hides the previous tile's play image and
        // lets that tile receive raycasts again.
        if (objDic.ContainsKey(_lastSelectedUiName) && _currentSelectedUiName != _lastSelectedUiName && _lastSelectedUiName != string.Empty) {
			objChildDic [_lastSelectedUiName].SetActive (false);
			objDic [_lastSelectedUiName].GetComponent<Image>().raycastTarget = true;
		}

		// Hovering a tile shows its play image and turns off the tile's raycastTarget, so the
		// pointer can land on the play image instead.
		if (objChildDic.ContainsKey(str [0])) {
			objChildDic [str [0]].SetActive (true);
			objDic [str [0]].GetComponent<Image>().raycastTarget = false;
		}
			
		// While a play image is hovered, its tile's play image stays shown and the tile stays
		// non-raycastable.
		if (parentNameWithChildNameDic.ContainsKey(str[0])) {
			string parentName = parentNameWithChildNameDic [str[0]];
			objChildDic [parentName].SetActive (true);
			objDic [parentName].GetComponent<Image>().raycastTarget = false;
		}

        if (UIStateCenter.Instance.uiStateDic.ContainsKey(str[0]))
        {
            // Marks the hovered object as selected in UIStateCenter's shared state table;
            // OnPointerExit clears it.
            UIStateCenter.Instance.uiStateDic[str[0]] = true;
        }

		_lastSelectedUiName = _currentSelectedUiName;
    }

    public void OnPointerExit(PointerEventData data)
    {
        string[] str = data.pointerEnter.ToString().Split(' ');

        // Cancels any dwell in progress.
        if (UIStateCenter.Instance.UIChildImageDic.ContainsKey(_currentSelectedUiName) && _currentSelectedUiName != string.Empty)
        {
            UIStateCenter.Instance.UIChildImageDic[_currentSelectedUiName].fillAmount = 0;
        }

        _currentSelectedUiName = string.Empty;

        if (UIStateCenter.Instance.uiStateDic.ContainsKey(str[0]))
        {
            UIStateCenter.Instance.uiStateDic[str[0]] = false;
        }

		// Leaving a play image hides it and lets its tile receive the pointer again.
		if (parentNameWithChildNameDic.ContainsKey(str[0])) {
			string parentName = parentNameWithChildNameDic [str[0]];
			objChildDic [parentName].SetActive (false);
			objDic [parentName].GetComponent<Image>().raycastTarget = true;
		}
    }

}
