/*
 * Downloads page-sized batches of images for a paged series list: up to four poster textures and
 * up to eight screenshot sprites per page, each fetched by its own coroutine. An entry method
 * clears its list, refills every slot with a default image from Resources, works out which items
 * fall on the requested page, and starts one download per item with that item's slot on the page.
 * Each finished download replaces its slot if the request has no error and bumps a shared counter.
 * When the counter reaches the page's item count, the matching public Finished flag turns true,
 * and that flag tells callers the page is ready.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using System.Security.Cryptography;
using System.Collections.Generic;

public class DownloadSeries : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances leave it pointing at the first.
    /// </summary>
    public static DownloadSeries Instance;
    /// <summary>
    /// This class only sets these poster flags to true; it does not reset them when a new page
    /// starts.
    /// </summary>
    public bool DownloadSeriesPosterTextureFinished = false;
    public bool UpdateSeriesPosterTextureFinished = false;
    /// <summary>
    /// Refilled to four entries by InitSeriesPosterTexture before any download writes into it, so
    /// slot indexes 0 to 3 are valid.
    /// </summary>
    private List<Texture> seriesPosterTextureList = new List<Texture>(4);
    public List<Texture> SeriesPosterTextureList
    {
        get { return seriesPosterTextureList; }
    }

    /// <summary>
    /// Counts poster downloads finished for the current page, failed ones included; each poster
    /// entry method resets it to zero.
    /// </summary>
    private int seriesTextureLoadCount;
    public int SeriesTextureLoadCount
    {
        get { return seriesTextureLoadCount; }
    }

    private List<Sprite> singleSeriesSpriteList = new List<Sprite>(8);
    public List<Sprite> SingleSeriesSpriteList
    {
        get { return singleSeriesSpriteList; }
    }
    private int seriesSpriteLoadCount;
    public int SeriesSpriteLoadCount
    {
        get { return seriesSpriteLoadCount; }
    }
    public bool DownloadSingleSpriteFinished=false;


    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    void Update()
    {
    }
    /// <summary>
    /// 初始图片数据
    /// </summary>
    void InitSeriesPosterTexture()
    {
        // If the resource is missing or is not a Texture, the as-cast yields null and the four
        // slots hold null.
        Texture seriesPosterDefaultTexture = Resources.Load("UI/TitleTexture/Default") as Texture;
        for (int i = 0; i < 4; i++)
        {
            // Insert on the cleared list fills slots 0 to 3 in order; calling this without Clear
            // first would push the list past four entries.
            seriesPosterTextureList.Insert(i, seriesPosterDefaultTexture);
        }
    }
    /// <summary>
    /// 初始化集锦贴图
    /// </summary>
    void InitSingleSeriesSprite()
    {
        Sprite singleSpriteDefaultTexture = Resources.Load("UI/Sprite/DefaultSprite") as Sprite;
        for (int i = 0; i < 8; i++)
        {
            singleSeriesSpriteList.Insert(i, singleSpriteDefaultTexture);
        }
    }
    /// <summary>
    /// 下载集锦图片
    /// </summary>
    /// <param name="pageIndex"></param>
    /// <param name="maxPageCount"></param>
    /// <param name="lastPageItemCount"></param>
    /// <param name="list"></param>
    public void DownloadSeriesPoster(int pageIndex, int maxPageCount, int lastPageItemCount,Data.SeriesList list)
    {
        // The reset happens before the range check, so an out-of-range page still leaves four
        // default posters and a zero count.
        seriesTextureLoadCount = 0;
        seriesPosterTextureList.Clear();
        InitSeriesPosterTexture();
        // Pages are 1-based; for an invalid page no download starts and
        // DownloadSeriesPosterTextureFinished is not set.
        if (pageIndex < 1 || pageIndex > maxPageCount)
        {
            return;
        }
        // Each page covers four consecutive items of list.singleSeriesList, so page 2 spans
        // indexes 4 to 7.
        int startPosterIndex = (pageIndex - 1) * 4;
        int lastPosterIndex = pageIndex * 4 - 1;
        int posterCount = 4;
        // Page 3 of 3 with lastPageItemCount 2: start is 8, last becomes 9 and posterCount 2, so
        // two downloads fill slots 0 and 1 and the flag waits for two completions.
        if (pageIndex == maxPageCount)
        {
            lastPosterIndex = startPosterIndex + lastPageItemCount - 1;
            posterCount = lastPageItemCount;
        }
        for (int i = startPosterIndex; i <= lastPosterIndex; i++)
        {
            // The slot on the page is passed, so page 2's series 4..7 fill slots 0..3.
            StartCoroutine(DownloadSeriesPosterTexture(posterCount, i - startPosterIndex, list.singleSeriesList[i].seriesPosterUrl));
        }
    }
    /// <summary>
    /// 更新集锦图片
    /// </summary>
    /// <param name="pageIndex"></param>
    /// <param name="maxPageCount"></param>
    /// <param name="lastPageItemCount"></param>
    /// <param name="list"></param>
    public void UpdateSeriesPoster(int pageIndex, int maxPageCount, int lastPageItemCount, Data.SeriesList list)
    {
        // Uses the same page arithmetic and slot reset as DownloadSeriesPoster; only the coroutine
        // and the flag differ, and both share one list and counter.
        seriesTextureLoadCount = 0;
        seriesPosterTextureList.Clear();
        InitSeriesPosterTexture();
        if (pageIndex < 1 || pageIndex > maxPageCount)
        {
            return;
        }
        int startPosterIndex = (pageIndex - 1) * 4;
        int lastPosterIndex = pageIndex * 4 - 1;
        int posterCount = 4;
        if (pageIndex == maxPageCount)
        {
            lastPosterIndex = startPosterIndex + lastPageItemCount - 1;
            posterCount = lastPageItemCount;
        }
        for (int i = startPosterIndex; i <= lastPosterIndex; i++)
        {
            StartCoroutine(UpdateSeriesPosterTexture(posterCount, i - startPosterIndex, list.singleSeriesList[i].seriesPosterUrl));
        }
    }
    /// <summary>
    /// 下载集锦贴图
    /// </summary>
    /// <param name="pageIndex"></param>
    /// <param name="maxPageCount"></param>
    /// <param name="lastPageItemCount"></param>
    /// <param name="pageMaxItemCount"></param>
    /// <param name="urlArray"></param>
    public void DownloadSingleSeriesSprite(int pageIndex, int maxPageCount, int lastPageItemCount, int pageMaxItemCount, List<string> urlArray)
    {
        singleSeriesSpriteList.Clear();
        seriesSpriteLoadCount = 0;
        InitSingleSeriesSprite();
        if (pageIndex < 1 || pageIndex > maxPageCount)
        {
            return;
        }
        // Item range on the page: with pageMaxItemCount 8, page 2 spans indexes 8 to 15.
        int startIndex = (pageIndex - 1) * pageMaxItemCount;
        int lastIndex = pageIndex * pageMaxItemCount - 1;
        int length = pageMaxItemCount;
        if (pageIndex == maxPageCount)
        {
            lastIndex = startIndex + lastPageItemCount - 1;
            length = lastPageItemCount;
        }
        int j = 0;
        for (int i = startIndex; i <= lastIndex; i++)
        {
            // Slot index j: indexes 0 to 7 map to themselves; beyond that, the multiple of eight
            // at or below lastIndex is subtracted. Page 3 of 3, eight per page, five on the last
            // page: start 16, last 20, 20/8 = 2, so j = i - 16 gives slots 0 to 4.
            if (i > 7)
            {
                j = i - (lastIndex / 8) * 8;
            }
            else
            {
                j = i;
            }
            // length is the page's item count, the number of completions that sets
            // DownloadSingleSpriteFinished.
            StartCoroutine(DownloadSingleSeriesScreenShootSprite(length, j, urlArray[i]));
        }
    }
    /// <summary>
    /// 下载集锦海报
    /// </summary>
    /// <param name="length"></param>
    /// <param name="index"></param>
    /// <param name="textureUrl"></param>
    /// <returns></returns>
    IEnumerator DownloadSeriesPosterTexture(int length, int index, string textureUrl)
    {
        // Downloads of one page run concurrently and may finish in any order, which is why each
        // writes only to its own slot index.
        WWW www = new WWW(textureUrl);
        yield return www;
        if (www.isDone)
        {
            // LoadImageIntoTexture resizes the texture to the downloaded image, so the 3x4 size
            // given here does not limit the result.
            Texture2D texture = new Texture2D(3, 4, TextureFormat.DXT1, false);
            www.LoadImageIntoTexture(texture);
            // A failed request keeps the slot's default poster but still counts.
            if (string.IsNullOrEmpty(www.error))
            {
                seriesPosterTextureList[index] = texture;
            }
            seriesTextureLoadCount++;
            // The flag turns true on exactly the completion that brings the count to length.
            if (seriesTextureLoadCount == length)
            {
                DownloadSeriesPosterTextureFinished = true;
            }
        }
    }
    /// <summary>
    /// 更新集锦海报
    /// </summary>
    /// <param name="length"></param>
    /// <param name="index"></param>
    /// <param name="textureUrl"></param>
    /// <returns></returns>
    IEnumerator UpdateSeriesPosterTexture(int length, int index, string textureUrl)
    {
        WWW www = new WWW(textureUrl);
        yield return www;
        if (www.isDone)
        {
            Texture2D texture = new Texture2D(3, 4, TextureFormat.DXT1, false);
            www.LoadImageIntoTexture(texture);
            if (string.IsNullOrEmpty(www.error))
            {
                seriesPosterTextureList[index] = texture;
            }
            // Counted as in DownloadSeriesPosterTexture, so the flag waits for every poster of the
            // page.
            seriesTextureLoadCount++;
            if (seriesTextureLoadCount == length)
            {
                UpdateSeriesPosterTextureFinished = true;
            }
        }
    }
    /// <summary>
    /// 下载集锦截屏
    /// </summary>
    /// <param name="length"></param>
    /// <param name="index"></param>
    /// <param name="textureUrl"></param>
    /// <returns></returns>
    IEnumerator DownloadSingleSeriesScreenShootSprite(int length, int index, string textureUrl)
    {
        WWW www = new WWW(textureUrl);
        yield return www;
        if (www.isDone)
        {
            Texture2D texture2d = new Texture2D(3, 4, TextureFormat.DXT1, false);
            www.LoadImageIntoTexture(texture2d);
            // The sprite rect is 150x250 from the bottom-left corner, or less where the screenshot
            // is smaller. A failed request keeps the slot's default sprite but still counts.
            if (string.IsNullOrEmpty(www.error))
            {
                Sprite sprite = Sprite.Create(texture2d, new Rect(0, 0, Mathf.Min(150, texture2d.width), Mathf.Min(250, texture2d.height)), Vector2.zero);
                singleSeriesSpriteList[index] = sprite;
            }
            seriesSpriteLoadCount++;
            // Uses >= where the poster coroutines use ==; with the counter reset per page, both
            // trigger on the same completion.
            if (seriesSpriteLoadCount >= length)
            {
                DownloadSingleSpriteFinished = true;
            }
        }
    }
}
