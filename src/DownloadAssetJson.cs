/*
 * Fetches the categories of one column, then one page of items per category, through signed JSON
 * POST requests. DownloadJsonData resets the shared collections and counter and starts
 * FindClassify, which records each distinct category id and raises a flag. On the next frame
 * Update starts one FindAssets coroutine per recorded id. Each successful response bumps a shared
 * counter, and when the counter reaches the id count a second flag makes Update notify
 * UIStateCenter. Update clears each flag before acting, so each raise is handled once.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Loads the categories of one column, then the first page of videos in each category, into
/// Data.Instance.VideoTypeDic; signals UIStateCenter when every category request has returned.
/// </summary>
public class DownloadAssetJson : MonoBehaviour
{

    /// <summary>
    /// Key passed to SignUtil.buildSign for both requests; the signature is sent in the body's sign
    /// field.
    /// </summary>
    private readonly string Secret = "YOUR_API_SECRET";
    private readonly string ClassifysUrl = "http://cms.contentapi.example/api/app/column/classifys";
    private readonly string ContentUrl = "http://cms.contentapi.example/api/app/content/findByChildColumnId";
    private FindNewClassify findClassify;

    /// <summary>
    /// Maps a category id to its column-qualified name, which FindAssets uses as the
    /// VideoTypeConvertDic key. A repeated id keeps the first name seen.
    /// </summary>
    private Dictionary<string, string> classifyIdDic = new Dictionary<string, string>();

    /// <summary>
    /// Distinct category ids of the current column, in response order. Update starts one request
    /// per entry, and its Count is the completion target.
    /// </summary>
    private List<string> currentDownloadClassifyIdList = new List<string>();
    private bool isDownloadAssets = false;

    private bool isDownloadAssetsFinished = false;
    /// <summary>
    /// Only responses without a network error add to this count.
    /// </summary>
    private int downloadAssetsCount = 0;

    /// <summary>
    /// Column name taken from UIStateCenter.ColumnIdDic. It is the category-name prefix and the
    /// VideoTypeConvertDic key for the top-level type.
    /// </summary>
    private string currentColumnName;

    /// <summary>
    /// subType values already stored in the current run.
    /// </summary>
    private List<string> downloadedClassifyRecord = new List<string>();
    public static DownloadAssetJson Instance;
    void Awake()
    {
        // Only the first instance becomes Instance; later ones leave it as is.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void Update()
    {
        if (isDownloadAssets)
        {
            isDownloadAssets = false;
            for (int i = 0; i < currentDownloadClassifyIdList.Count; i++)
            {
                StartCoroutine(FindAssets(currentDownloadClassifyIdList[i]));
            }
        }

        if (isDownloadAssetsFinished)
        {
            isDownloadAssetsFinished = false;
            UIStateCenter.Instance.DownloadJsonFinished = true;
        }
    }


    /// <summary>
    /// Clears the previous column's ids, names, counter and subType record first, so nothing from
    /// that run affects this count or the duplicate check.
    /// </summary>
    public void DownloadJsonData(string columnId)
    {
        downloadedClassifyRecord.Clear();
        currentDownloadClassifyIdList.Clear();
        downloadAssetsCount = 0;
        classifyIdDic.Clear();
        StartCoroutine(FindClassify(columnId));

        // StartCoroutine returns once FindClassify reaches its first yield, which waits on the
        // request. So this name is set before the response code reads it.
        currentColumnName = UIStateCenter.Instance.ColumnIdDic[columnId];

    }


    private IEnumerator FindClassify(string columnId)
    {
        SortedDictionary<string, string> sortedDic = new SortedDictionary<string, string>();
        sortedDic.Add("columnsId", "" + columnId);
        // The signature covers the same pairs that go into the body, taken in SortedDictionary key
        // order.
        string sign = SignUtil.buildSign(sortedDic, Secret);
        JsonData json = new JsonData();
        json["columnsId"] = "" + columnId;
        json["sign"] = sign;
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");
        byte[] bs = Encoding.UTF8.GetBytes(json.ToJson());
        WWW www = new WWW(ClassifysUrl, bs, headers);

        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string data = www.text;
            findClassify = JsonMapper.ToObject<FindNewClassify>(data);
            for (int i = 0; i < findClassify.rows.data.classifys.Count; i++)
            {
                if (!classifyIdDic.ContainsKey(findClassify.rows.data.classifys[i].id))
                {
                    // For column Movies and category Action, the stored name is Movies.Action.
                    classifyIdDic.Add(findClassify.rows.data.classifys[i].id, currentColumnName + "." + findClassify.rows.data.classifys[i].name);
                }
                if (!currentDownloadClassifyIdList.Contains(findClassify.rows.data.classifys[i].id))
                {
                    currentDownloadClassifyIdList.Add(findClassify.rows.data.classifys[i].id);
                }

            }
            // If the response lists no categories, no request starts, so the finished flag is
            // raised at once.
            isDownloadAssets = true;
            if (currentDownloadClassifyIdList.Count == 0)
            {
                isDownloadAssetsFinished = true;
            }
        }
    }

    /// <summary>
    /// Posts for page 1 with 10 items of one category. Each item adds one entry to the
    /// videoSourceType, videoScreenShootURL and videoInfo lists of VideoTypeDic[type][subType],
    /// which keeps the three lists index-aligned.
    /// </summary>
    private IEnumerator FindAssets(string classifyId)
    {
        SortedDictionary<string, string> sortedDic = new SortedDictionary<string, string>();
        sortedDic.Add("childColumnId", "" + classifyId);
        sortedDic.Add("pageSize", "10");
        sortedDic.Add("pageNum", "1");
        string sign = SignUtil.buildSign(sortedDic, Secret);
        JsonData json = new JsonData();
        json["childColumnId"] = "" + classifyId;
        json["pageSize"] = "10";
        json["pageNum"] = "1";
        json["sign"] = sign;
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");
        byte[] bs = Encoding.UTF8.GetBytes(json.ToJson());
        WWW www = new WWW(ContentUrl, bs, headers);

        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string data = www.text;
            Debug.Log("json" + www.text);
            FindChildColumnContent findContent = JsonMapper.ToObject<FindChildColumnContent>(data);
            // Every response counts once, matched against the number of distinct categories; the
            // flag is read in Update, after this response has been stored below.
            downloadAssetsCount++;
            Debug.Log("downloadAssetsCount:" + downloadAssetsCount);
            if (downloadAssetsCount >= currentDownloadClassifyIdList.Count)
            {
                isDownloadAssetsFinished = true;
            }
            // A category without a VideoTypeConvertDic entry is counted, but its items are not
            // stored.
            if (Data.Instance.VideoTypeConvertDic.ContainsKey(classifyIdDic[classifyId]))
            {
                string type = Data.Instance.VideoTypeConvertDic[currentColumnName];
                string subType = Data.Instance.VideoTypeConvertDic[classifyIdDic[classifyId]];
                // Two category ids can map to the same subType; the second response is skipped so
                // the entries are not added twice. It has been counted above.
                if (downloadedClassifyRecord.Contains(subType))
                {
                    yield break;
                }
                downloadedClassifyRecord.Add(subType);

                for (int i = 0; i < findContent.rows.data.contents.Count; i++)
                {
                    int srcType = findContent.rows.data.contents[i].srcType;
                    Data.Instance.VideoTypeDic[type][subType].videoSourceType.Add(srcType);

                    if (findContent.rows.data.contents[i].videos.Count > 0 && findContent.rows.data.contents[i].lengthImg != null)
                    {
                        // A fixed query string is appended to the image link. An item without
                        // videos or without an image link gets an empty string, so the lists stay
                        // aligned.
                        Data.Instance.VideoTypeDic[type][subType].videoScreenShootURL.Add(findContent.rows.data.contents[i].lengthImg + "?imageView2/w/300/h/400");
                    }
                    else
                    {
                        Data.Instance.VideoTypeDic[type][subType].videoScreenShootURL.Add(string.Empty);
                    }
                    // An item with no videos still gets a VideoInfo, with default fields.
                    Data.VideoInfo videoInfo = new Data.VideoInfo();
                    for(int j =0;j< findContent.rows.data.contents[i].videos.Count; j++)
                    {
                        videoInfo.biaoQing = findContent.rows.data.contents[i].videos[0].sdUrl;
                        videoInfo.gaoQing = findContent.rows.data.contents[i].videos[0].hdUrl;
                        videoInfo.chaoQing = findContent.rows.data.contents[i].videos[0].sourceUrl;
                        videoInfo.shouJi = findContent.rows.data.contents[i].videos[0].phoneUrl;
                    }

                    Data.Instance.VideoTypeDic[type][subType].videoInfo.Add(videoInfo);

                }

            }
        }
    }

    /// <summary>
    /// 测试用
    /// </summary>
    public void Write(string content)
    {
        System.IO.FileStream fs = new System.IO.FileStream("c:/ak.txt", System.IO.FileMode.Append);
        byte[] bs = System.Text.Encoding.Default.GetBytes(content);
        fs.Write(bs, 0, bs.Length);
        fs.Flush();
        fs.Close();
        Debug.Log("Write");
    }
}
