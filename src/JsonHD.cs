/*
 * Builds signed query strings for a live-channel web API, downloads the channel category list,
 * then fetches the channel lists of several named categories and records each channel's thumbnail
 * and signed stream-request URL. Awake signs the parameters with InitIos and starts DownloadJson,
 * which maps each category name to its detail URL and raises DownLoadFinishedSecond. Update sees
 * that flag and starts the first two category downloads; the first of those raises
 * downloadFinishedThird, which starts two more, and one of those chains the last. Each category
 * download feeds CommonMethod, which appends to Data.Instance.VideoTypeDic, and fills name-keyed
 * dictionaries that the DownLoadLive coroutines turn into stream-address-to-thumbnail maps. All
 * requests share the SeqNo, Source and TimeStamp computed once at start-up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using LitJson;


#region Json对应结构
/// <summary>
/// Shape of the category-list response as LitJson maps it; fields are System.Object so any JSON
/// value type is accepted and read back through ToString().
/// </summary>
[Serializable]
public class JsonDateLive
{
    public System.Object SeqNo;
    public System.Object Result;
    public System.Object Message;
    public List<info> data;
}
[Serializable]
public class info
{
    /// <summary>
    /// name becomes the key for the category's detail URL, and catid is sent as the Catid
    /// parameter.
    /// </summary>
    public System.Object name;
    public System.Object catid;
}

/// <summary>
/// Shape of one category's channel-list response; data.list holds one listdata per channel.
/// </summary>
[Serializable]
public class AssestDateLive
{
    public System.Object SeqNo;
    public System.Object Result;
    public System.Object Message;
    public AssestfiyData data;
}
[Serializable]
public class AssestfiyData
{
    public System.Object count;
    public List<listdata> list;
}
/// <summary>
/// One channel entry; of these fields the code reads name, ios_addr and thumb.
/// </summary>
[Serializable]
public class listdata
{
    public System.Object liveid;
    public System.Object name;
    public System.Object coderate;
    public System.Object ios_addr;
    public System.Object android_addr;
    public System.Object ipad_addr;
    public System.Object apad_addr;
    public System.Object wphone_addr;
    public System.Object thumb;
    public System.Object thumb_fm;
    public System.Object remarks;
    public System.Object description;
    public System.Object sort;
    public System.Object is_show;
    public System.Object tsid;
    public System.Object servicesid;
    public System.Object netid;
    public System.Object is_recommend;
    public System.Object is_hot;
    public System.Object repeat;
    public System.Object catid;
    public System.Object izhen;
    public System.Object recommend;
    public culive currentlive;
    public nelive nextlive;
}
/// <summary>
/// culive and nelive have identical field sets, mapped from a channel entry's currentlive and
/// nextlive objects.
/// </summary>
[Serializable]
public class culive
{
    public System.Object id;
    public System.Object channelid;
    public System.Object channelname;
    public System.Object name;
    public System.Object begintime;
    public System.Object endtime;
    public System.Object eventid;
    public System.Object eventtype;
    public System.Object uploadtime;
    public System.Object unikey;
}
[Serializable]
public class nelive
{
    public System.Object id;
    public System.Object channelid;
    public System.Object channelname;
    public System.Object name;
    public System.Object begintime;
    public System.Object endtime;
    public System.Object eventid;
    public System.Object eventtype;
    public System.Object uploadtime;
    public System.Object unikey;
}
/// <summary>
/// Response of a stream-secret request; data, converted with ToString(), is the address stored for
/// the channel.
/// </summary>
[Serializable]
public class LiveUrl
{
    public System.Object SeqNo;
    public System.Object Result;
    public System.Object Message;
    public System.Object data;
}
#endregion


/// <summary>
/// Drives the whole download chain from its own Awake and Update, so it must sit on an active
/// GameObject for the coroutines and the flag polling to run.
/// </summary>
public class JsonHD : MonoBehaviour
{
    #region 参数请求
    private static string api_keyandroid = "YOUR_ANDROID_API_KEY";
    private string api_keyios = "YOUR_IOS_API_KEY";
    /// <summary>
    /// Static, and each Init call overwrites it with its own MD5 hex, so a second call hashes the
    /// previous hash rather than the original text.
    /// </summary>
    private static string TerminalSN = "unknow";
    private long TimeStamp;
    DateTime startTime;
    private string Source;
    /// <summary>
    /// SeqNo, TimeStamp and Source are computed once by an Init method and reused in every URL
    /// built afterwards.
    /// </summary>
    private long SeqNo;
    private string apiKeySN=string.Empty;
    private string Version = "1.8";
    private string requestAndroidUrl = @"http://www.tv-service.example/api/app/android/livelist?";
    private string requestIOSUrl= @"http://www.tv-service.example/api/app/ios/livelist?";
    /// <summary>
    /// Maps category name to signed detail-list URL; DownloadJson fills it, and the category
    /// coroutines look up fixed names in it.
    /// </summary>
    private Dictionary<string, string> requesturlclassifyDic = new Dictionary<string, string>();
    /// <summary>
    /// Handshake flags: a coroutine sets one, and Update starts the next coroutines and clears it
    /// in the same frame.
    /// </summary>
    private bool DownLoadFinishedSecond;
    private Dictionary<string, string> livePicClassifyDic = new Dictionary<string, string>();
    private bool downloadFinishedThird;
    /// <summary>
    /// Each category group follows one pattern: the first dictionary maps channel name to signed
    /// stream-secret URL, the picture one maps name to thumbnail URL, the returned-address one maps
    /// name to the stream address, and the last maps stream address to thumbnail.
    /// </summary>
    private Dictionary<string, string> requestUrlHDDic = new Dictionary<string, string>();
    private Dictionary<string, string> returnUrlHDDic = new Dictionary<string, string>();
    private Dictionary<string, string> YSDic = new Dictionary<string, string>();

    private Dictionary<string, string> zhuanyeUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> zhuanyePicUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> zhuanyeNameUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> ZYPDDic = new Dictionary<string, string>();

    private Dictionary<string, string> bendiUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> bendiPicUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> bendiNameUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> BDPDDic = new Dictionary<string, string>();

    private Dictionary<string, string> weishiUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> weishiPicUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> weishiNameUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> WSPDDic = new Dictionary<string, string>();

    private Dictionary<string, string> minyuUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> minyuPicUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> minyuNameUrlDic = new Dictionary<string, string>();
    private Dictionary<string, string> MYPDDic = new Dictionary<string, string>();
    private bool DownLoadHD;
    #endregion
    // Use this for initialization
    void Awake()
    {
        // InitIos must run first because the coroutine reads requestIOSUrl and the signing fields
        // as soon as it starts.
        InitIos();
        StartCoroutine(DownloadJson());
    }
    /// <summary>
    /// 请求参数初始化
    /// </summary>
    public void InitAndroid()
    {
        // SeqNo is Unix time in milliseconds, taken from UTC.
        SeqNo = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        TerminalSN = StringToMD5Hash(TerminalSN);
        // TerminalSN is already hashed here, so the key is joined with its hex form, not the raw
        // text.
        apiKeySN = api_keyandroid + TerminalSN;
        var KeySN = StringToMD5Hash(apiKeySN);
        // Converting the epoch to local time first makes the local DateTime.Now minus it come out
        // as Unix time in seconds.
        startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        TimeStamp = (long)(DateTime.Now - startTime).TotalSeconds;
        // Source is MD5(MD5(apiKey + hashed TerminalSN) + TimeStamp), each as lower-case hex, so
        // it changes with every second of TimeStamp.
        Source = StringToMD5Hash(KeySN + TimeStamp);
        // Appends to the field, so this expects requestAndroidUrl still to hold the bare base
        // ending in '?'.
        requestAndroidUrl = requestAndroidUrl + "SeqNo=" + SeqNo.ToString() + "&Version=" + Version + "&TerminalSN=" + TerminalSN + "&Source=" + Source + "&TimeStamp=" + TimeStamp;
    }
    /// <summary>
    /// Same signing as InitAndroid but with the iOS key; the query is appended to requestIOSUrl,
    /// which is the URL DownloadJson requests.
    /// </summary>
    public void InitIos()
    {
        SeqNo = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        TerminalSN = StringToMD5Hash(TerminalSN);
        apiKeySN = api_keyios + TerminalSN;
        var KeySN = StringToMD5Hash(apiKeySN);
        startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        TimeStamp = (long)(DateTime.Now - startTime).TotalSeconds;
        // TimeStamp is whole seconds, truncated by the long cast.
        Source = StringToMD5Hash(KeySN + TimeStamp);
        requestIOSUrl = requestIOSUrl + "SeqNo=" + SeqNo.ToString() + "&Version=" + Version + "&TerminalSN=" + TerminalSN + "&Source=" + Source + "&TimeStamp=" + TimeStamp;
    }
    // Update is called once per frame
    void Update()
    {
        
        // Polled each frame; clearing the flag right after starting keeps each pair of coroutines
        // from starting again next frame.
        if (DownLoadFinishedSecond == true)
        {
            StartCoroutine(DownLoadClassifyJson());
            StartCoroutine(DownLoadClassifyJsonZYPD());
            DownLoadFinishedSecond = false;
        }
        if (downloadFinishedThird == true)
        {
            StartCoroutine(DownLoadClassifyJsonBDPD());
            StartCoroutine(DownLoadClassifyJsonWSPD());
            downloadFinishedThird = false;
        }

    }
    //转换MD5
    public string StringToMD5Hash(string inputString)
    {
        // Input is encoded as ASCII, so non-ASCII characters become '?' before hashing; the
        // 16-byte digest becomes 32 lower-case hex characters through {0:x2}.
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider(); byte[] bytes = md5.ComputeHash(Encoding.ASCII.GetBytes(inputString)); StringBuilder sb = new StringBuilder();
        for (int i = 0; i < bytes.Length; i++)
        { sb.AppendFormat("{0:x2}", bytes[i]); }
        return sb.ToString();
    }
    //请求直播频道
    IEnumerator DownloadJson()
    {
        WWW www = new WWW(requestIOSUrl);
        yield return www;
        // If the request fails, nothing is stored and DownLoadFinishedSecond stays false, so
        // Update starts no category downloads.
        if (string.IsNullOrEmpty(www.error))
        {
            string text = www.text;
            JsonDateLive data = JsonMapper.ToObject<JsonDateLive>(text);
            foreach (var item in data.data)
            {
                #region 固定请求URL
                // Dictionary.Add throws ArgumentException if the response lists the same category
                // name twice, ending the coroutine before the flag is set.
                requesturlclassifyDic.Add(item.name.ToString(), "http://www.tv-service.example/api/app/ios/livelistdetail?SeqNo=" + SeqNo.ToString() + "&Version=" + Version + "&TerminalSN=" + TerminalSN + "&Catid=" + item.catid.ToString() + "&Source=" + Source + "&TimeStamp=" + TimeStamp);
                #endregion
                print(item.name.ToString());
            }
            DownLoadFinishedSecond = true;

        }
    }
    //通过频道分类请求详情信息
    IEnumerator DownLoadClassifyJson()
    {

        // If the category list had no entry with this exact name, KeyNotFoundException ends the
        // coroutine before any request.
        WWW www = new WWW(requesturlclassifyDic["央视频道"]);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string text = www.text;
            AssestDateLive data = JsonMapper.ToObject<AssestDateLive>(text);
            for (int i = 0; i < data.data.list.Count; i++)
            {
                #region 固定请求URL
                // Channel names must be unique within the list, or Add throws, the remaining
                // channels are skipped and downloadFinishedThird is not raised.
                requestUrlHDDic.Add(data.data.list[i].name.ToString(),
                     "http://www.tv-service.example/api/app/ios/videosecret?&SeqNo="
                     + SeqNo.ToString()
                     + "&Version=" + Version
                     + "&TerminalSN=" + TerminalSN
                     + "&Source=" + Source
                     + "&TimeStamp=" + TimeStamp
                     + "&StreamingUrl=" + data.data.list[i].ios_addr.ToString());

                // Double-quote characters are removed from the thumb text before it is stored or
                // passed on.
                livePicClassifyDic.Add(data.data.list[i].name.ToString(), data.data.list[i].thumb.ToString().Replace(@"""", string.Empty));
                //过滤高清
                CommonMethod("直播", "直播.央视频道", data.data.list[i].thumb.ToString().Replace(@"""", string.Empty), "http://www.tv-service.example/api/app/ios/videosecret?&SeqNo="
                     + SeqNo.ToString()
                     + "&Version=" + Version
                     + "&TerminalSN=" + TerminalSN
                     + "&Source=" + Source
                     + "&TimeStamp=" + TimeStamp
                     + "&StreamingUrl=" + data.data.list[i].ios_addr.ToString());
                #endregion
            }
            // Raised only after the whole list is processed; it starts the 本地频道 and 卫视频道
            // downloads.
            downloadFinishedThird = true;
        }
        // Runs whether or not the request succeeded, logging how many channels are stored so far.
        print("央视频道" + requestUrlHDDic.Count);
    }
    //获取直播频道信息
    IEnumerator DownLoadLiveHD()
    {
        // Requests run one after another because the yield sits inside the loop; a name already in
        // returnUrlHDDic keeps its first address.
        foreach (var item in requestUrlHDDic)
        {
            WWW www = new WWW(item.Value);
            yield return www;
            if (www.isDone)
            {
                string text = www.text;
                LiveUrl data = JsonMapper.ToObject<LiveUrl>(text);
                        if (returnUrlHDDic.ContainsKey(item.Key) == false )
                        {
                            returnUrlHDDic.Add(item.Key, data.data.ToString());
                    }
            }
        }
        // Pairs entries by channel name: for each name in both dictionaries, the stream address
        // becomes a key with the thumbnail URL as its value; Add throws if two channels resolve to
        // the same address.
        foreach (var f in returnUrlHDDic)
        {
            foreach (var d in livePicClassifyDic)
            {
                if (f.Key.Equals(d.Key))
                {
                    YSDic.Add(returnUrlHDDic[f.Key], livePicClassifyDic[d.Key]);
                }
            }
        }
        print("央视" + YSDic.Count);

    }
    //通过频道分类请求详情信息
    IEnumerator DownLoadClassifyJsonZYPD()
    {

        // Same flow as DownLoadClassifyJson for the 专业频道 category, but it raises no flag when
        // done.
        WWW www = new WWW(requesturlclassifyDic["专业频道"]);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string text = www.text;
            AssestDateLive data = JsonMapper.ToObject<AssestDateLive>(text);
            for (int i = 0; i < data.data.list.Count; i++)
            {
                #region 固定请求URL
                zhuanyeUrlDic.Add(data.data.list[i].name.ToString(),
                     "http://www.tv-service.example/api/app/ios/videosecret?&SeqNo="
                     + SeqNo.ToString()
                     + "&Version=" + Version
                     + "&TerminalSN=" + TerminalSN
                     + "&Source=" + Source
                     + "&TimeStamp=" + TimeStamp
                     + "&StreamingUrl=" + data.data.list[i].ios_addr.ToString());
                zhuanyePicUrlDic.Add(data.data.list[i].name.ToString(), data.data.list[i].thumb.ToString().Replace(@"""", string.Empty));
                //过滤高清
                CommonMethod("直播", "直播.专业频道", data.data.list[i].thumb.ToString().Replace(@"""", string.Empty), "http://www.tv-service.example/api/app/ios/videosecret?&SeqNo="
                    + SeqNo.ToString()
                    + "&Version=" + Version
                    + "&TerminalSN=" + TerminalSN
                    + "&Source=" + Source
                    + "&TimeStamp=" + TimeStamp
                    + "&StreamingUrl=" + data.data.list[i].ios_addr.ToString());
                #endregion
            }
            // Logs only on success, unlike the 央视频道 coroutine.
            print("专业频道" + zhuanyeUrlDic.Count);
        }
    }
    //获取直播频道信息
    IEnumerator DownLoadLiveZYPD()
    {
        foreach (var item in zhuanyeUrlDic)
        {
            WWW www = new WWW(item.Value);
            yield return www;
            if (www.isDone)
            {
                string text = www.text;
                LiveUrl data = JsonMapper.ToObject<LiveUrl>(text);
                if (zhuanyeNameUrlDic.ContainsKey(item.Key) == false)
                {
                    zhuanyeNameUrlDic.Add(item.Key, data.data.ToString());
                }
            }
        }
        // Same name matching as in DownLoadLiveHD with the loops swapped; the result does not
        // depend on which dictionary is outer.
        foreach (var f in zhuanyePicUrlDic)
        {
            foreach (var d in zhuanyeNameUrlDic)
            {
                if (f.Key.Equals(d.Key))
                {
                    ZYPDDic.Add(zhuanyeNameUrlDic[f.Key], zhuanyePicUrlDic[d.Key]);
                }
            }
        }
        print("专业" + ZYPDDic.Count);

    }
    //通过频道分类请求详情信息
    IEnumerator DownLoadClassifyJsonBDPD()
    {

        // Same flow for 本地频道; Update starts it once downloadFinishedThird is set.
        WWW www = new WWW(requesturlclassifyDic["本地频道"]);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string text = www.text;
            AssestDateLive data = JsonMapper.ToObject<AssestDateLive>(text);
            for (int i = 0; i < data.data.list.Count; i++)
            {
                #region 固定请求URL
                bendiUrlDic.Add(data.data.list[i].name.ToString(),
                     "http://www.tv-service.example/api/app/ios/videosecret?&SeqNo="
                     + SeqNo.ToString()
                     + "&Version=" + Version
                     + "&TerminalSN=" + TerminalSN
                     + "&Source=" + Source
                     + "&TimeStamp=" + TimeStamp
                     + "&StreamingUrl=" + data.data.list[i].ios_addr.ToString());
                bendiPicUrlDic.Add(data.data.list[i].name.ToString(), data.data.list[i].thumb.ToString().Replace(@"""", string.Empty));
                //过滤高清
                CommonMethod("直播", "直播.本地频道", data.data.list[i].thumb.ToString().Replace(@"""", string.Empty), "http://www.tv-service.example/api/app/ios/videosecret?&SeqNo="
                    + SeqNo.ToString()
                    + "&Version=" + Version
                    + "&TerminalSN=" + TerminalSN
                    + "&Source=" + Source
                    + "&TimeStamp=" + TimeStamp
                    + "&StreamingUrl=" + data.data.list[i].ios_addr.ToString());
                #endregion
            }
            print("本地频道" + bendiUrlDic.Count);
        }
    }
    //获取直播频道信息
    IEnumerator DownLoadLiveBDPD()
    {
        foreach (var item in bendiUrlDic)
        {
            WWW www = new WWW(item.Value);
            yield return www;
            if (www.isDone)
            {
                string text = www.text;
                LiveUrl data = JsonMapper.ToObject<LiveUrl>(text);
                if (bendiNameUrlDic.ContainsKey(item.Key) == false)
                {
                    bendiNameUrlDic.Add(item.Key, data.data.ToString());
                }
            }
        }
        foreach (var f in bendiPicUrlDic)
        {
            foreach (var d in bendiNameUrlDic)
            {
                if (f.Key.Equals(d.Key))
                {
                    BDPDDic.Add(bendiNameUrlDic[f.Key], bendiPicUrlDic[d.Key]);
                }
            }
        }
        print("本地" + BDPDDic.Count);

    }

    //通过频道分类请求详情信息
    IEnumerator DownLoadClassifyJsonWSPD()
    {

        // Same flow for 卫视频道; only on success does it chain the 民语频道 download, after all its own
        // channels are added.
        WWW www = new WWW(requesturlclassifyDic["卫视频道"]);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string text = www.text;
            AssestDateLive data = JsonMapper.ToObject<AssestDateLive>(text);
            for (int i = 0; i < data.data.list.Count; i++)
            {
                #region 固定请求URL
                weishiUrlDic.Add(data.data.list[i].name.ToString(),
                     "http://www.tv-service.example/api/app/ios/videosecret?&SeqNo="
                     + SeqNo.ToString()
                     + "&Version=" + Version
                     + "&TerminalSN=" + TerminalSN
                     + "&Source=" + Source
                     + "&TimeStamp=" + TimeStamp
                     + "&StreamingUrl=" + data.data.list[i].ios_addr.ToString());
                weishiPicUrlDic.Add(data.data.list[i].name.ToString(), data.data.list[i].thumb.ToString().Replace(@"""", string.Empty));
                //过滤高清
                CommonMethod("直播", "直播.卫视频道", data.data.list[i].thumb.ToString().Replace(@"""", string.Empty), "http://www.tv-service.example/api/app/ios/videosecret?&SeqNo="
                    + SeqNo.ToString()
                    + "&Version=" + Version
                    + "&TerminalSN=" + TerminalSN
                    + "&Source=" + Source
                    + "&TimeStamp=" + TimeStamp
                    + "&StreamingUrl=" + data.data.list[i].ios_addr.ToString());
                #endregion
            }
            StartCoroutine(DownLoadClassifyJsonMYPD());
            print("卫视频道" + weishiUrlDic.Count);
        }
    }
    //获取直播频道信息
    IEnumerator DownLoadLiveWSPD()
    {
        foreach (var item in weishiUrlDic)
        {
            WWW www = new WWW(item.Value);
            yield return www;
            if (www.isDone)
            {
                string text = www.text;
                LiveUrl data = JsonMapper.ToObject<LiveUrl>(text);
                if (weishiNameUrlDic.ContainsKey(item.Key) == false)
                {
                    weishiNameUrlDic.Add(item.Key, data.data.ToString());
                }
            }
        }
        foreach (var f in weishiPicUrlDic)
        {
            foreach (var d in weishiNameUrlDic)
            {
                if (f.Key.Equals(d.Key))
                {
                    WSPDDic.Add(weishiNameUrlDic[f.Key], weishiPicUrlDic[d.Key]);
                }
            }
        }
        print("卫视" + WSPDDic.Count);

    }

    //通过频道分类请求详情信息
    IEnumerator DownLoadClassifyJsonMYPD()
    {

        // Same flow for 民语频道, started from DownLoadClassifyJsonWSPD.
        WWW www = new WWW(requesturlclassifyDic["民语频道"]);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string text = www.text;
            AssestDateLive data = JsonMapper.ToObject<AssestDateLive>(text);
            for (int i = 0; i < data.data.list.Count; i++)
            {
                #region 固定请求URL
                minyuUrlDic.Add(data.data.list[i].name.ToString(),
                     "http://www.tv-service.example/api/app/ios/videosecret?&SeqNo="
                     + SeqNo.ToString()
                     + "&Version=" + Version
                     + "&TerminalSN=" + TerminalSN
                     + "&Source=" + Source
                     + "&TimeStamp=" + TimeStamp
                     + "&StreamingUrl=" + data.data.list[i].ios_addr.ToString());
                minyuPicUrlDic.Add(data.data.list[i].name.ToString(), data.data.list[i].thumb.ToString().Replace(@"""", string.Empty));
                //过滤高清
                CommonMethod("直播", "直播.民语频道", data.data.list[i].thumb.ToString().Replace(@"""", string.Empty), "http://www.tv-service.example/api/app/ios/videosecret?&SeqNo="
                    + SeqNo.ToString()
                    + "&Version=" + Version
                    + "&TerminalSN=" + TerminalSN
                    + "&Source=" + Source
                    + "&TimeStamp=" + TimeStamp
                    + "&StreamingUrl=" + data.data.list[i].ios_addr.ToString());
                #endregion
            }
            print("民语频道" + minyuUrlDic.Count);
        }
    }
    //获取直播频道信息
    IEnumerator DownLoadLiveMYPD()
    {
        foreach (var item in minyuUrlDic)
        {
            WWW www = new WWW(item.Value);
            yield return www;
            if (www.isDone)
            {
                string text = www.text;
                LiveUrl data = JsonMapper.ToObject<LiveUrl>(text);
                if (minyuNameUrlDic.ContainsKey(item.Key) == false)
                {
                    minyuNameUrlDic.Add(item.Key, data.data.ToString());
                }
            }
        }
        foreach (var f in minyuPicUrlDic)
        {
            foreach (var d in minyuNameUrlDic)
            {
                if (f.Key.Equals(d.Key))
                {
                    MYPDDic.Add(minyuNameUrlDic[f.Key], minyuPicUrlDic[d.Key]);
                }
            }
        }
        StartCoroutine(DownLoadClassifyJsonWSPD());
        print("民语" + MYPDDic.Count);
    }

    /// <summary>
    /// Registers one channel with the shared Data store. Both names are translated through
    /// VideoTypeConvertDic into the keys of the two-level VideoTypeDic, and the thumbnail URL and a
    /// VideoInfo carrying the signed URL in gaoQing are appended, so videoScreenShootURL and
    /// videoInfo each grow by one entry per call. A name missing from either dictionary throws
    /// KeyNotFoundException and stops the calling coroutine's loop.
    /// </summary>
    private void CommonMethod(string columnName,string classifyName,string textureUrl,string videoUrl)
    {
        string type = Data.Instance.VideoTypeConvertDic[columnName];
        string subType = Data.Instance.VideoTypeConvertDic[classifyName];
        Data.Instance.VideoTypeDic[type][subType].videoScreenShootURL.Add(textureUrl);
        Data.VideoInfo info = new Data.VideoInfo();
        info.gaoQing = videoUrl;
        Data.Instance.VideoTypeDic[type][subType].videoInfo.Add(info);
    }
}
