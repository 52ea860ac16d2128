/*
 * Downloads cover images in two ways. DownloadResource with a dictionary splits the types that
 * have URLs into two halves and runs two queues side by side. Each queue loads up to four images
 * of one type into its four-slot list; when that batch ends, Update copies the list into
 * TextureResourceDic under the type and starts the next type. When both queues have passed their
 * ends, Update sets DownloadTextureFinished and resets both indexes to -1. The paged
 * DownloadResource overload loads one page of URLs as sprites or textures and reports through its
 * own flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DownloadManager : MonoBehaviour
{
    public static DownloadManager Instance;

    /// <summary>
    /// Set when a batch of queue one ends; Update consumes it on the next frame to store the batch
    /// and start the next type.
    /// </summary>
    private bool currentDownloadFinished_one = false;

    private bool currentDownloadFinished_two = false;

    public List<UnityEngine.Texture> UpdateSeriesTextureList = new List<UnityEngine.Texture>();
    /// <summary>
    /// Sprites of the current page, by page slot; a slot stays null until its load ends.
    /// </summary>
    public List<UnityEngine.Sprite> UpdateSeriesSpriteList = new List<UnityEngine.Sprite>();
    /// <summary>
    /// Queue one's four slots for its current type, preset to the default texture so a failed load
    /// still leaves a texture. The paged texture load also writes here.
    /// </summary>
    public List<UnityEngine.Texture> TextureList_one = new List<UnityEngine.Texture>(4);
    public List<UnityEngine.Texture> TextureList_two = new List<UnityEngine.Texture>(4);

    /// <summary>
    /// Maps a type key to its four textures. Update fills it one type at a time, and each
    /// dictionary-based DownloadResource call clears it.
    /// </summary>
    public Dictionary<string, List<UnityEngine.Texture>> TextureResourceDic = new Dictionary<string, List<UnityEngine.Texture>>();

    /// <summary>
    /// URL lists of the types that have at least one URL, parallel by index to
    /// DownloadTaskListType. The lists are the same objects as in the caller's dictionary.
    /// </summary>
    private List<List<string>> DownloadTaskList = new List<List<string>>();
    private List<string> DownloadTaskListType = new List<string>();

    private int textureLoadCount = 0;

    private string DefaultImageUrl = "http://images.contentapi.example/default/moren.png";
    public bool DownloadTextureFinished;

    public bool UpdateTextureFinished = false;

    public bool UpdateSeriesSpriteFinished = false;

    public bool UpdateSeriesTextureFinished = false;

    public int TextureLoadCount
    {
        get { return textureLoadCount; }
        set { textureLoadCount = value; }
    }

    /// <summary>
    /// 记录应该下载的全部图片的总量
    /// </summary>
    private int MaxTextureCount = 0;

    /// <summary>
    /// Split point between the queues. With 5 types, 5 / 2 = 2, so queue one takes indexes 0 and 1
    /// and queue two takes 2, 3 and 4.
    /// </summary>
    private int loadGroup_1 = 0;

    private int loadTextureCountOne = 0;

    private int loadTextureCountTwo = 0;

    /// <summary>
    /// Type index that queue one is working on. It is -1 while idle, which makes Update ignore
    /// queue one's finished flag.
    /// </summary>
    private int loadIndex_one = -1;

    private int loadIndex_two = -1;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    void Update()
    {
        if(currentDownloadFinished_one)
        {
            currentDownloadFinished_one = false;

                if (loadIndex_one < loadGroup_1 && loadIndex_one >= 0)
                {
                    AddTexture(DownloadTaskListType[loadIndex_one], new List<Texture>());
                    // Each type is added once per run and gets four textures, because the slots
                    // always hold four. The list is emptied after copying, and StartLoad_one
                    // refills it.
                    TextureResourceDic[DownloadTaskListType[loadIndex_one]].AddRange(TextureList_one);
                    TextureList_one.Clear();
                    loadIndex_one++;

                    Debug.Log("loadindex_one" + loadIndex_one);
                    if (loadIndex_one < loadGroup_1)
                    {
                        StartLoad_one(loadIndex_one);
                    }

                }

           
        }

        if(currentDownloadFinished_two)
        {
            currentDownloadFinished_two = false;
            {
                if (loadIndex_two < DownloadTaskListType.Count  && loadIndex_two >= 0)
                {
                    AddTexture(DownloadTaskListType[loadIndex_two], new List<Texture>());
                    TextureResourceDic[DownloadTaskListType[loadIndex_two]].AddRange(TextureList_two);
                    TextureList_two.Clear();
                    loadIndex_two++;

                    Debug.Log("loadindex_two" + loadIndex_two);

                    if (loadIndex_two < DownloadTaskListType.Count)
                    {
                        StartLoad_two(loadIndex_two);
                    }

                }

            }
           
        }

        // With no types, both indexes start at 0 and both ends are 0, so the flag is set on the
        // next frame. With one type, 1 / 2 = 0 leaves queue one empty, and queue two loads that
        // type. Resetting to -1 keeps this test false until the next call.
        if(loadIndex_two>=DownloadTaskListType.Count && loadIndex_one>=loadGroup_1)
        {
            DownloadTextureFinished = true;

            loadIndex_one = -1;
            loadIndex_two = -1;
        }

    }

    private void InitTextureList_one()
    {
        Texture defaultTexture = Resources.Load("UI/TitleTexture/Default") as Texture;
        // The list is emptied first, so it holds just the four defaults whatever it held before.
        TextureList_one.Clear();
        for (int i = 0; i < 4; i++)
        {
            TextureList_one.Insert(i, defaultTexture);
        }
    }

    private void InitTextureList_two()
    {
        Texture defaultTexture = Resources.Load("UI/TitleTexture/Default") as Texture;
        TextureList_two.Clear();
        for (int i = 0; i < 4; i++)
        {
            TextureList_two.Insert(i, defaultTexture);
        }
    }

    /// <summary>
    /// Inserts textureList only for a new type; an existing entry is left unchanged.
    /// </summary>
    private void AddTexture(string type, List<Texture> textureList)
    {
        if(!TextureResourceDic.ContainsKey(type))
        {
            TextureResourceDic.Add(type, textureList);
        }
    }

    /// <summary>
    /// 下载图标图片
    /// </summary>
    public void DownloadResource(Dictionary<string, Data.VideoData> videoDic)
    {
        // Clears the previous run's queues, results and finished flag before queuing.
        DownloadTaskList.Clear();
        DownloadTaskListType.Clear();
        TextureResourceDic.Clear();
        DownloadTextureFinished = false;
        MaxTextureCount = videoDic.Count * 4;

        foreach (KeyValuePair<string, Data.VideoData> resource in videoDic)
        {
            // Types with no URLs are skipped and never get a TextureResourceDic entry.
            if(resource.Value.videoScreenShootURL.Count>0)
            {
                DownloadTaskList.Add(resource.Value.videoScreenShootURL);
                DownloadTaskListType.Add(resource.Key);
            }
            
        }
        loadGroup_1 = DownloadTaskListType.Count / 2;
       
        loadIndex_one = 0;
        // Queue one starts at index 0 and queue two at loadGroup_1; both run concurrently.
        StartLoad_one(loadIndex_one);

        loadIndex_two = loadGroup_1;
        StartLoad_two(loadIndex_two);

    }

    /// <summary>
    /// Resets the four slots, then starts one coroutine for each of the type's first four URLs. An
    /// empty URL is replaced by DefaultImageUrl in the list itself, so the caller's list changes
    /// too.
    /// </summary>
    private void StartLoad_one(int index)
    {
        InitTextureList_one();
        // Queue one covers the types before loadGroup_1 only.
        if (index >= loadGroup_1)
        {
            return;
        }
        List<string> textureUrl = DownloadTaskList[index];

        if(textureUrl.Count==0)
        {
            currentDownloadFinished_one = true;
            return;
        }

        // With 2 URLs, count is 2 and the batch ends after two loads; with 7 URLs, only the first
        // four are loaded.
        int count = Mathf.Min(4, textureUrl.Count);
        for (int i = 0; i < count; i++)
        {
            if (textureUrl[i] == string.Empty)
            {
                textureUrl[i] = DefaultImageUrl;
            }
            StartCoroutine(DownloadTexture_one(textureUrl[i], i, count));
        }
    }


    /// <summary>
    /// Works like StartLoad_one, for queue two, which runs up to the last type.
    /// </summary>
    private void StartLoad_two(int index)
    {
        InitTextureList_two();
        if(index >= DownloadTaskList.Count)
        {
            return;
        }
        List<string> textureUrl = DownloadTaskList[index];

        if (textureUrl.Count == 0)
        {
            currentDownloadFinished_one = true;
            return;
        }
        int count = Mathf.Min(4, textureUrl.Count);
        for (int i = 0; i < count; i++)
        {
            if (textureUrl[i] == string.Empty)
            {
                textureUrl[i] = DefaultImageUrl;
            }
            StartCoroutine(DownloadTexture_two(textureUrl[i], i, count));
        }
    }
    /// <summary>
    /// 下载整个普通序列中的纹理
    /// </summary>
    public void DownloadResource(int pageIndex, int maxPageCount, int lastPageItemCount, int pageMaxItemCount, List<string> urlArray, bool isLoadTexture)
    {
        // Loads one page, with pages numbered from 1. Slots and flags are reset before the range
        // check, so an out-of-range page leaves both finished flags false. With isLoadTexture
        // false each image becomes a sprite; otherwise it replaces the slot's texture in
        // TextureList_one.
        TextureList_one.Clear();
        TextureList_two.Clear();

        InitTextureList_one();
        InitTextureList_two();
        UpdateSeriesSpriteList.Clear();
        textureLoadCount = 0;
        UpdateTextureFinished = false;
        UpdateSeriesSpriteFinished = false;

        if (pageIndex < 1 || pageIndex > maxPageCount)
        {
            return;
        }

        // Page 3 of 3, with 4 per page and 2 on the last page: begin = 8, end becomes 8 + 2 - 1 =
        // 9 and length is 2, so items 8 and 9 go to slots 0 and 1.
        int begin = (pageIndex - 1) * pageMaxItemCount;
        int end = pageIndex * pageMaxItemCount - 1;
        int length = pageMaxItemCount;
        if (pageIndex == maxPageCount)
        {
            end = begin + lastPageItemCount - 1;
            length = lastPageItemCount;
        }
        for (int i = begin; i <= end; i++)
        {
            // Maps an item to its slot on the page; with 4 per page, item 6 on page 2 gives 6 - 4 = 2.
            int slot = i - begin;
            if (urlArray[i] == string.Empty)
            {
                urlArray[i] = DefaultImageUrl;

            }
            StartCoroutine(UpdateTexture(length, slot, urlArray[i], isLoadTexture));
        }

    }

    #region   Download
    /// <summary>
    /// Loads one URL into slot i of TextureList_one. LoadImageIntoTexture replaces the size and
    /// contents of the 3 by 4 texture with the image.
    /// </summary>
    private IEnumerator DownloadTexture_one(string textureUrl, int i, int maxCount)
    {
        WWW www = new WWW(textureUrl);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            Texture2D t = new Texture2D(3, 4, TextureFormat.ARGB32, false);
            www.LoadImageIntoTexture(t);
            TextureList_one[i] = t;
        }
        else
        {
            Debug.Log("ERROR" + www.error);
            Debug.Log("Url" + textureUrl);
        }
        // A failed request keeps the slot's default texture but still counts. A batch ends after
        // four loads or after as many loads as were started, whichever comes first.
        loadTextureCountOne++;
        // The counter is shared by the batch's coroutines. Update starts a queue's next batch only
        // after this one ends.
        if (loadTextureCountOne == 4 || loadTextureCountOne == maxCount)
        {
            currentDownloadFinished_one = true;
            loadTextureCountOne = 0;
        }

    }

    private IEnumerator DownloadTexture_two(string textureUrl, int i, int maxCount)
    {
        WWW www = new WWW(textureUrl);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            Texture2D t = new Texture2D(3, 4, TextureFormat.ARGB32, false);
            www.LoadImageIntoTexture(t);
            TextureList_two[i] = t;
        }
        else
        {
            Debug.Log("ERROR" + www.error);
            Debug.Log("Url" + textureUrl);
        }
        loadTextureCountTwo++;
        if (loadTextureCountTwo == 4 || loadTextureCountTwo == maxCount)
        {
            currentDownloadFinished_two = true;
            loadTextureCountTwo = 0;
        }

    }
    #endregion

    #region  Update

    /// <summary>
    /// 更新纹理资源
    /// </summary>
    /// <param name="textureUrl">More Texture url</param>
    private IEnumerator UpdateTexture(int length, int index, string textureUrl,bool isLoadTexture)
    {
        WWW www = new WWW(textureUrl);
        yield return www;

        // After the yield the request has ended, so this test holds whether or not the request
        // failed.
        if (www.isDone)
        {
            Texture2D t = new Texture2D(3, 4, TextureFormat.ARGB32, false);
            www.LoadImageIntoTexture(t);
            if (!isLoadTexture)
            {
                // The sprite uses at most a 68 by 78 area starting at the bottom-left of the
                // texture, and goes into the item's page slot whatever order the loads end in.
                while (UpdateSeriesSpriteList.Count <= index)
                {
                    UpdateSeriesSpriteList.Add(null);
                }
                UpdateSeriesSpriteList[index] = Sprite.Create(t, new Rect(0, 0, Mathf.Min(68, t.width), Mathf.Min(78, t.height)), Vector2.zero);
            }
            else
            {
                // Textures go into queue one's list by page slot, so this must not run while queue
                // one is filling it. A failed request keeps the slot's default texture but counts.
                if (string.IsNullOrEmpty(www.error))
                {
                    TextureList_one[index] = t;
                }
                textureLoadCount++;
            }

            // Only texture mode increments textureLoadCount, so only texture mode sets
            // UpdateTextureFinished; length is the item count of the page.
            if (textureLoadCount == length)
            {
                UpdateTextureFinished = true;
                Debug.Log("UpdateTextureFinished");
            }

            // Counts filled slots, so the flag is set once every slot of the page has a sprite, in
            // whatever order the loads finish.
            if (UpdateSeriesSpriteList.FindAll(s => s != null).Count >= length)
            {
                UpdateSeriesSpriteFinished = true;
            }
        }
    }
    #endregion

}
