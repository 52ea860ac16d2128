/*
 * Loads the app's column list at startup, then one page of items per column, and afterwards opens
 * a scene. Start posts a signed request. FindColumns registers the columns in
 * UIStateCenter.ColumnIdDic and the id list and raises a flag, and Update then starts one
 * FindRecommandAssets coroutine per id. Each successful response bumps a shared counter. When the
 * counter reaches the id count, Update schedules WaitToEnterMainScene, which picks the scene from
 * the load history file. Update also forwards the Android back key to the current activity.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DownloadColumnJson : MonoBehaviour
{
    /// <summary>
    /// Key passed to SignUtil.buildSign; the signature is sent in the body's sign field.
    /// </summary>
    private readonly string Secret = "YOUR_API_SECRET";
    private readonly string ColumnsUrl = "http://cms.contentapi.example/api/app/column/list";
    private readonly string RecommandAssetsUrl = "http://cms.contentapi.example/api/app/content/findByChildColumnId";

    private Dictionary<string, string> classifyIdDic = new Dictionary<string, string>();

    private List<string> currentDownloadClassifyIdList = new List<string>();


    /// <summary>
    /// Ids of the loaded columns, in response order; its Count is the target of
    /// downloadRecommandCount.
    /// </summary>
    private List<string> currentDownloadRecommandIdList = new List<string>();
    /// <summary>
    /// Set by FindColumns when the id list is ready; Update consumes it.
    /// </summary>
    private bool isBeginDownloadRecommand = false;

    /// <summary>
    /// Raised when all column responses have been counted, or at once if there are none; Update
    /// consumes it.
    /// </summary>
    private bool isDownloadRecommandFinished = false;

    private int downloadRecommandCount = 0;

    void Start()
    {
        StartCoroutine(FindColumns());
    }

    void Update()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Calls the current Android activity's BackToMenu method through the Unity player
                // class, with a fixed string argument.
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("BackToMenu", "msg");
                    }
                }
            }
        }
        if (isBeginDownloadRecommand)
        {
            isBeginDownloadRecommand = false;
            for (int i = 0; i < currentDownloadRecommandIdList.Count; i++)
            {
                StartCoroutine(FindRecommandAssets(currentDownloadRecommandIdList[i]));
            }
        }

        if (isDownloadRecommandFinished)
        {
            isDownloadRecommandFinished = false;
            // Clearing the flag first means the scene change is scheduled once per raise.
            StartCoroutine(WaitToEnterMainScene());
        }

    }


    /// <summary>
    /// After one second, opens NewPlayerScene when ReadJson returns null, meaning there is no
    /// history file or an empty one, and opens StartScene otherwise.
    /// </summary>
    private IEnumerator WaitToEnterMainScene()
    {
        yield return new WaitForSeconds(1);
        if (ReadJson() == null)
        {
            SceneManager.LoadSceneAsync("NewPlayerScene");
        }
        else
        {
            SceneManager.LoadSceneAsync("StartScene");
        }
    }


    /// <summary>
    /// Signs and posts the app id. On a network error only the error is logged, no flag is raised
    /// and no scene is loaded.
    /// </summary>
    private IEnumerator FindColumns()
    {
        SortedDictionary<string, string> sortedDic = new SortedDictionary<string, string>();
        sortedDic.Add("appId", "YOUR_APP_ID");
        string sign = SignUtil.buildSign(sortedDic, Secret);

        JsonData json = new JsonData();
        json["appId"] = "YOUR_APP_ID";
        json["sign"] = sign;

        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");
        byte[] bs = Encoding.UTF8.GetBytes(json.ToJson());
        WWW www = new WWW(ColumnsUrl, bs, headers);

        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string data = www.text;
            Debug.Log("json" + data);
            FindNewColumn findColumn = JsonMapper.ToObject<FindNewColumn>(data);


            foreach (ColumnData column in findColumn.rows.data.columns)
            {
                // The column whose name equals this literal is neither registered nor loaded.
                if (column.name == "精选")
                {
                    continue;
                }
                // These names are later looked up by id, both here and in DownloadAssetJson.
                UIStateCenter.Instance.ColumnIdDic.Add(column.id, column.name);
                currentDownloadRecommandIdList.Add(column.id);
            }
            // With an empty column list no request starts, so there is nothing to wait for.
            isBeginDownloadRecommand = true;
            isDownloadRecommandFinished = currentDownloadRecommandIdList.Count == 0;
        }
        else
        {
            Debug.Log(www.error);
        }

    }

    /// <summary>
    /// Posts for page 1 with 10 items of one column and appends each item to
    /// VideoTypeDic[type][type + ".Recommand"]. Each item adds one entry to each of three lists, so
    /// their indexes stay aligned.
    /// </summary>
    private IEnumerator FindRecommandAssets(string recommandId)
    {
        SortedDictionary<string, string> sortedDic = new SortedDictionary<string, string>();
        sortedDic.Add("childColumnId", "" + recommandId);
        sortedDic.Add("pageSize", "10");
        sortedDic.Add("pageNum", "1");
        string sign = SignUtil.buildSign(sortedDic, Secret);
        JsonData json = new JsonData();
        json["childColumnId"] = "" + recommandId;
        json["pageSize"] = "10";
        json["pageNum"] = "1";
        json["sign"] = sign;
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("Content-Type", "application/json");
        byte[] bs = Encoding.UTF8.GetBytes(json.ToJson());
        WWW www = new WWW(RecommandAssetsUrl, bs, headers);

        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string data = www.text;
            Debug.Log("json" + www.text);
            FindChildColumnContent findContent = JsonMapper.ToObject<FindChildColumnContent>(data);
            // A column with no VideoTypeConvertDic entry stores nothing, but it is still counted
            // below.
            if (Data.Instance.VideoTypeConvertDic.ContainsKey(UIStateCenter.Instance.ColumnIdDic[recommandId]))
            {
                string type = Data.Instance.VideoTypeConvertDic[UIStateCenter.Instance.ColumnIdDic[recommandId]];
                // If the column maps to Movie, items go to the Movie.Recommand entry, which must
                // already exist in VideoTypeDic.
                string subType = type + ".Recommand";
                for (int i = 0; i < findContent.rows.data.contents.Count; i++)
                {
                    int srcType = findContent.rows.data.contents[i].srcType;
                    Data.Instance.VideoTypeDic[type][subType].videoSourceType.Add(srcType);
                    // As in the category loader, an item without an image link gets an empty link.
                    if (findContent.rows.data.contents[i].videos.Count > 0 && findContent.rows.data.contents[i].lengthImg != null)
                    {
                        Data.Instance.VideoTypeDic[type][subType].videoScreenShootURL.Add(findContent.rows.data.contents[i].lengthImg + "?imageView2/w/300/h/400");
                    }
                    else
                    {
                        Data.Instance.VideoTypeDic[type][subType].videoScreenShootURL.Add(string.Empty);
                    }
                    // An item with no videos still gets a VideoInfo with default fields.
                    Data.VideoInfo videoInfo = new Data.VideoInfo();
                    for (int j = 0; j < findContent.rows.data.contents[i].videos.Count; j++)
                    {
                        videoInfo.biaoQing = findContent.rows.data.contents[i].videos[0].sdUrl;
                        videoInfo.gaoQing = findContent.rows.data.contents[i].videos[0].hdUrl;
                        videoInfo.chaoQing = findContent.rows.data.contents[i].videos[0].sourceUrl;
                        videoInfo.shouJi = findContent.rows.data.contents[i].videos[0].phoneUrl;
                    }
                    Data.Instance.VideoTypeDic[type][subType].videoInfo.Add(videoInfo);
                }
            }

            // Counting after storing means the response that raises the flag already has its items
            // in place. Failed requests are not counted.
            downloadRecommandCount++;
            Debug.Log("downloadRecommandCount:" + downloadRecommandCount);
            if (downloadRecommandCount >= currentDownloadRecommandIdList.Count)
            {
                isDownloadRecommandFinished = true;
            }

        }
    }


    /// <summary>
    /// 测试用
    /// </summary>
    public void Write(string content)
    {
        System.IO.FileStream fs = new System.IO.FileStream("c:/ee.txt", System.IO.FileMode.Append);
        byte[] bs = System.Text.Encoding.Default.GetBytes(content);
        fs.Write(bs, 0, bs.Length);
        fs.Flush();
        fs.Close();
        Debug.Log("Write");
    }

    /// <summary>
    /// Returns the first line of LoadHistroy.txt in Application.persistentDataPath. It returns null
    /// when the file is missing or has no lines, since ReadLine gives null at end of stream.
    /// </summary>
    private string ReadJson()
    {
        string path = Application.persistentDataPath + "/LoadHistroy.txt";
        if (!System.IO.File.Exists(path))
        {
            return null;
        }
        using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
        using (System.IO.StreamReader sr = new System.IO.StreamReader(fs))
        {
            return sr.ReadLine();
        }
    }
}
