/*
 * Drives the startup and catalogue loaders through the host and checks what they leave in
 * Data.Instance.VideoTypeDic and in the active scene. Each test starts from Host.Reset through
 * HostTest, so Data and UIStateCenter begin with no instance from an earlier test. The loaders
 * fetch from the local content server that Host starts once for the whole run. The tests either
 * wait on a condition with Until or step a fixed time with Run, and then assert.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;
using static Host;

public class CatalogueTests : HostTest
{
    /// <summary>
    /// Reads a stored category. The outer key is the column and the inner key is the column and
    /// category joined by a dot, so ("Vip", "Recommand") reads
    /// VideoTypeDic["Vip"]["Vip.Recommand"]. A missing key throws KeyNotFoundException, which fails
    /// the test.
    /// </summary>
    static Data.VideoData Stored(string column, string category) { return Data.Instance.VideoTypeDic[column][column + "." + category]; }

    [Fact]
    public void StartupFillsEveryColumnsRecommandListAndOpensTheFirstRunScene()
    {
        Startup();
        Assert.Equal("NewPlayerScene", Scene);
        // The values are ordered only to put VIP first. OrderBy is stable, so the other five keep
        // the dictionary's own order.
        Assert.Equal(new[] { "VIP", "影视", "女神", "综艺", "旅游", "体育" }, UIStateCenter.Instance.ColumnIdDic.Values.OrderBy(v => v == "VIP" ? 0 : 1));
        // Counts each column's Recommand category in the same order as the expected array, so Vip
        // must hold 10 and Shows 5.
        Assert.Equal(new[] { 10, 4, 4, 5, 4, 4 }, new[] { "Vip", "Cinema", "Beauty", "Shows", "Tour", "Sports" }.Select(c => Stored(c, "Recommand").videoInfo.Count));
        var vip = Stored("Vip", "Recommand");
        Assert.Equal(new[] { 1, 2, 3, 4 }, vip.videoSourceType.Take(4));
        // The w/300 in this screenshot address is the width that the hall tests later read back
        // from the thumbnail texture.
        Assert.Equal("http://images.contentapi.example/vod/vr1.jpg?imageView2/w/300/h/400", vip.videoScreenShootURL[0]);
        Assert.Equal("http://vod.contentapi.example/vr1/source.mp4", vip.videoInfo[0].chaoQing);
    }

    [Fact]
    public void StartupOpensTheStartSceneOnceTheHistoryIsWritten()
    {
        // With the history written before startup, the loader opens StartScene instead of
        // NewPlayerScene.
        File.WriteAllText(Application.persistentDataPath + "/LoadHistroy.txt", "NewPlayer");
        Startup();
        Assert.Equal("StartScene", Scene);
    }

    [Fact]
    public void FirstRunWritesTheHistoryAndOpensTheStartSceneAfterItsLastSprite()
    {
        var player = Obj("NewPlayer", null, typeof(SpriteRenderer), typeof(NewPlayerSpriteAnimation));
        var animation = player.GetComponent<NewPlayerSpriteAnimation>();
        animation.animRenderer = player.GetComponent<SpriteRenderer>();
        // Registers twenty blank sprites. By 1.5 s the history file is written but no scene is
        // active yet, and by 2.5 s the animation has ended and StartScene is open.
        animation.SpriteArray = Enumerable.Range(0, 20).Select(i => Art<Sprite>("NewPlayer/" + i)).ToArray();
        Engine.Load(player);
        Run(1.5f);
        Assert.Equal("NewPlayer", File.ReadAllText(Application.persistentDataPath + "/LoadHistroy.txt"));
        // An empty name means no scene has been loaded yet in this run.
        Assert.Equal("", Scene);
        Run(1f);
        Assert.Equal("StartScene", Scene);
    }

    [Fact]
    public void ColumnCatalogueFillsEachCategoryAndRaisesTheFlag()
    {
        Startup();
        Engine.Load(Obj("Assets", null, typeof(DownloadAssetJson)));
        // The categories for this id are stored under the Vip column, and DownloadJsonFinished is
        // the flag this test waits on.
        DownloadAssetJson.Instance.DownloadJsonData("ff8080815e99cb57015e9a114500000a");
        Until(() => UIStateCenter.Instance.DownloadJsonFinished, "the VIP categories");
        var latest = Stored("Vip", "LatestOnline");
        Assert.Equal(10, latest.videoInfo.Count);
        Assert.Equal("http://vod.contentapi.example/vl10/hd.mp4", latest.videoInfo[9].gaoQing);
        Assert.Equal("http://images.contentapi.example/vod/vl10.jpg?imageView2/w/300/h/400", latest.videoScreenShootURL[9]);
        Assert.Equal(new[] { 4, 4, 4, 4 }, Stored("Vip", "FullScreen").videoSourceType);
        Assert.Equal(new[] { 2, 2, 2, 2, 2 }, Stored("Vip", "ThreeD").videoSourceType);
        var hot = Stored("Vip", "HotRecommand");
        // HotRecommand has gaps: item 1 has an empty screenshot and no biaoQing, and item 3 has
        // only biaoQing. The hall tests rely on these same gaps.
        Assert.Equal("", hot.videoScreenShootURL[1]);
        Assert.Null(hot.videoInfo[1].biaoQing);
        Assert.Null(hot.videoInfo[3].gaoQing);
        Assert.Equal("http://vod.contentapi.example/vh4/sd.mp4", hot.videoInfo[3].biaoQing);
    }

    [Fact]
    public void TwoCategoriesThatConvertAlikeAreStoredOnceAndStillFinish()
    {
        Startup();
        Engine.Load(Obj("Assets", null, typeof(DownloadAssetJson)));
        DownloadAssetJson.Instance.DownloadJsonData("ff8080815e99cb57015e9a11b9df000c");
        Until(() => UIStateCenter.Instance.DownloadJsonFinished, "the cinema categories");
        // Fiction and Jingsong each keep their own count, 5 and 2, and the finished flag is still
        // raised.
        Assert.Equal(5, Stored("Cinema", "Fiction").videoInfo.Count);
        Assert.Equal(2, Stored("Cinema", "Jingsong").videoInfo.Count);
    }

    [Fact]
    public void WithoutNetworkTheLoadersStopAndParseNoError()
    {
        Startup();
        // Offline is set only after Startup, so the first catalogue is already stored. The second
        // column loader and the asset download then run without the flag being raised and without
        // any script error.
        Engine.Offline = true;
        Engine.Load(Obj("Loader", null, typeof(DownloadColumnJson)), Obj("Assets", null, typeof(DownloadAssetJson)));
        DownloadAssetJson.Instance.DownloadJsonData("ff8080815e99cb57015e9a114500000a");
        Run(2f);
        Assert.False(UIStateCenter.Instance.DownloadJsonFinished);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LiveCatalogueFillsTheFiveLiveCategories()
    {
        // JsonHD runs with no Startup at all. The wait keys on Minority reaching two items before
        // all five live counts are read.
        Engine.Load(Obj("Live", null, typeof(JsonHD)));
        Until(() => Stored("Live", "Minority").videoInfo.Count == 2, "the live categories");
        Assert.Equal(new[] { 3, 2, 2, 3, 2 }, new[] { "CCTV", "Professional", "Local", "Satellite", "Minority" }.Select(c => Stored("Live", c).videoInfo.Count));
        var cctv = Stored("Live", "CCTV");
        Assert.Equal("http://images.contentapi.example/live/cctv1.png", cctv.videoScreenShootURL[0]);
        // A live address is a videosecret request with the stream address appended as
        // StreamingUrl, so the test checks only its start and its end.
        Assert.StartsWith("http://www.tv-service.example/api/app/ios/videosecret?", cctv.videoInfo[0].gaoQing);
        Assert.EndsWith("&StreamingUrl=http://live.tv-service.example/cctv1.m3u8", cctv.videoInfo[0].gaoQing);
    }
}
