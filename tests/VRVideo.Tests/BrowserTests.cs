using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Host;

public class SeriesBrowserTests : HostTest
{
    /// <summary>
    /// FindChild, unlike Find, also reaches slots hidden past a short last page, so their
    /// activeSelf can be checked.
    /// </summary>
    static Image Slot(int i) { return Find("TVHall").transform.FindChild(Slots[i]).GetComponent<Image>(); }
    static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    /// <summary>
    /// Waits until the page number shows and each of the first count slots holds its episode's
    /// screenshot. That screenshot's width is 151 plus the episode's index, so page 2, slot 3
    /// expects 151 + 8 + 3 = 162. The rest of the eight slots must be hidden.
    /// </summary>
    static void SpritesOfPage(int page, int count)
    {
        Until(() => Text("CurrentPageIndex") == page.ToString()
            && Enumerable.Range(0, count).All(i => Slot(i).overrideSprite != null && Slot(i).overrideSprite.texture.width == 151 + (page - 1) * 8 + i)
            && Enumerable.Range(0, 8).All(i => Slot(i).gameObject.activeSelf == i < count), "the sprites of page " + page);
    }

    /// <summary>Looks at a slot, away, then at its play overlay for two seconds, as a viewer picks an episode.</summary>
    static void PickEpisode(int slot)
    {
        Look(Find(Slots[slot]));
        Look(null);
        Gaze(Find(Slots[slot] + "/" + Slots[slot] + "PlayImage"));
    }

    [Fact]
    public void BrowserShowsTheSeriesAndAnEpisodeOpensTheSeriesPlayer()
    {
        var episodes = StoreSeries("Drama", 19);
        TVScene();
        SpritesOfPage(1, 8);
        // 19 episodes at eight a page give three pages.
        Assert.Equal(new[] { "Drama", "19", "19", "1", "3" }, new[] { "Title", "UpdateSet", "TotalCount", "CurrentPageIndex", "TotalPageCount" }.Select(Text));
        Assert.Equal("day", Find("BG").GetComponent<MeshRenderer>().material.name);

        Look(Find("Three"));
        Assert.True(Find("Three/ThreePlayImage").activeSelf);
        Look(Find("Three/ThreePlayImage"));
        Look(null);
        // Find sees active objects only, so null means looking away hid the play overlay again.
        Assert.Null(Find("Three/ThreePlayImage"));
        // The slot must still take the gaze after its overlay is hidden.
        Assert.True(Slot(2).raycastTarget);

        PickEpisode(2);
        Assert.Equal("Series2DScene", Scene);
        // Slot 2 of page 1 is episode index 2.
        Assert.Equal(2, UIStateCenter.Instance.CurrentSeriesIndex);
        Assert.Equal(episodes[2].videoUrl.gaoQing, UIStateCenter.Instance.PlayVideoUrl);
    }

    [Fact]
    public void PagingStaysWithinTheSeriesAndHidesTheSlotsPastAShortLastPage()
    {
        var episodes = StoreSeries("Drama", 19);
        TVScene();
        SpritesOfPage(1, 8);
        // On the first page TVLast leaves the page unchanged.
        Gaze(Find("TVLast"));
        Assert.Equal("1", Text("CurrentPageIndex"));
        Gaze(Find("TVNext"));
        SpritesOfPage(2, 8);
        Gaze(Find("TVNext"));
        // The last page holds 19 - 16 = 3 episodes.
        SpritesOfPage(3, 3);
        // Slot four is hidden, so Find does not reach it.
        Assert.Null(Find("Four"));
        Gaze(Find("TVNext"));
        // TVNext on the last page stays there.
        Assert.Equal("3", Text("CurrentPageIndex"));

        Gaze(Find("TVLast"));
        SpritesOfPage(2, 8);
        PickEpisode(7);
        // Slot 7 of page 2 is episode 8 + 7 = 15.
        Assert.Equal(15, UIStateCenter.Instance.CurrentSeriesIndex);
        Assert.Equal(episodes[15].videoUrl.gaoQing, UIStateCenter.Instance.PlayVideoUrl);
    }

    [Fact]
    public void BackOpensTheHallAndTheNightMaterialFollowsTheChoice()
    {
        var episodes = StoreSeries("Drama", 2);
        episodes[1] = new Data.SeriesVideoInfo { videoScreenShootURL = "http://images.contentapi.example/series/ep2.jpg?imageView2/w/152/h/100", videoUrl = episodes[1].videoUrl };
        // Set before the scene loads, so its setup picks the night material.
        UIStateCenter.Instance.IsNight = true;
        TVScene();
        SpritesOfPage(1, 2);
        Assert.Equal(100f, Slot(1).overrideSprite.rect.height);  // a screenshot shorter than the sprite's area
        Assert.Equal("night", Find("BG").GetComponent<MeshRenderer>().material.name);
        Gaze(Find("TVBack"));
        Assert.Equal("MainScene", Scene);
    }

    [Fact]
    public void PosterDownloadsFillTheSlotsOfTheirPage()
    {
        Engine.Load(Obj("DownloadSeries", null, typeof(DownloadSeries)));
        var list = new Data.SeriesList
        {
            singleSeriesList = Enumerable.Range(1, 7).Select(i => new Data.SingleSeries
            {
                seriesName = "S" + i,
                seriesPosterUrl = "http://images.contentapi.example/poster.jpg?imageView2/w/" + (40 + i) + "/h/60",
            }).ToList(),
        };
        var posters = DownloadSeries.Instance.SeriesPosterTextureList;
        // With four slots, page 2 of seven series holds series 5 to 7 (widths 45 to 47), and the
        // fourth slot stays null.
        DownloadSeries.Instance.DownloadSeriesPoster(2, 2, 3, list);
        Until(() => DownloadSeries.Instance.DownloadSeriesPosterTextureFinished, "page 2's posters");
        Assert.Equal(new int?[] { 45, 46, 47, null }, posters.Select(t => t == null ? (int?)null : t.width));

        DownloadSeries.Instance.UpdateSeriesPoster(1, 2, 3, list);
        Until(() => posters.All(t => t != null), "page 1's posters");
        Assert.Equal(new[] { 41, 42, 43, 44 }, posters.Select(t => t.width));
        DownloadSeries.Instance.UpdateSeriesPosterTextureFinished = false;  // as its caller does
        // Going back to page 2 must clear the fourth slot that page 1 filled with width 44.
        DownloadSeries.Instance.UpdateSeriesPoster(2, 2, 3, list);
        Until(() => DownloadSeries.Instance.UpdateSeriesPosterTextureFinished, "page 2's posters again");
        Assert.Equal(new int?[] { 45, 46, 47, null }, posters.Select(t => t == null ? (int?)null : t.width));
    }
}

public class TutorialTests : HostTest
{
    /// <summary>
    /// The three places a page group can take; At allows 0.01 of drift from them.
    /// </summary>
    static readonly Vector3 Above = new Vector3(-0.14f, -0.05f, 6.47f), Centre = new Vector3(-0.14f, -0.6f, 3.5f), Below = new Vector3(-0.14f, -2.3f, 6.47f);

    /// <summary>
    /// Find skips inactive objects, so this lists the tour buttons now shown, in this order.
    /// </summary>
    static string Active() { return string.Join(",", new[] { "LookUpBtn", "LookDownBtn", "RightBtn", "LeftBtn" }.Where(n => Find(n) != null)); }

    static void At(Vector3 slot, GameObject group) { Assert.True((group.transform.position - slot).magnitude < 0.01f, group.name + " is at " + group.transform.position); }

    [Fact]
    public void TourGoesUpDownRightLeftThenAPageOpensThePlayer()
    {
        UIStateCenter.Instance.PlayVideoUrl = "http://vod.contentapi.example/left/over.mp4";
        TutorialScene();
        Run(0.1f);
        var groups = Enumerable.Range(0, 3).Select(i => Find("MainPage").transform.GetChild(i).gameObject).ToArray();
        At(Above, groups[0]);
        At(Centre, groups[1]);
        At(Below, groups[2]);
        Assert.Equal("LookUpBtn", Active());
        // Before the tour, the centre group's first item takes no gaze.
        Assert.False(groups[1].transform.GetChild(0).GetComponent<BoxCollider>().enabled);

        Gaze(Find("LookUpBtn"));
        // One second of frames lets the moves finish before the positions are read.
        Run(1f);
        // Looking up shifts each group up one place.
        At(Above, groups[1]);
        At(Centre, groups[2]);
        Assert.Equal("LookDownBtn", Active());

        Gaze(Find("LookDownBtn"));
        Run(1f);
        // Looking down puts every group back in its first place.
        At(Above, groups[0]);
        At(Centre, groups[1]);
        At(Below, groups[2]);
        Assert.Equal("RightBtn", Active());

        var first = groups[1].transform.GetChild(0).gameObject;
        Gaze(Find("RightBtn"));
        // Right shows the next banner on the first item and Left the previous one.
        Assert.Equal("banner6", TextureOf(first).name);
        Assert.Equal("LeftBtn", Active());
        Gaze(Find("LeftBtn"));
        Assert.Equal("banner5", TextureOf(first).name);
        // After the tour the centre group's first item takes the gaze, while the upper group's
        // does not.
        Assert.True(first.GetComponent<BoxCollider>().enabled);
        Assert.False(groups[0].transform.GetChild(0).GetComponent<BoxCollider>().enabled);

        Look(first);
        Assert.True(first.transform.FindChild("Frame").gameObject.activeSelf);
        Gaze(first.transform.GetChild(1).gameObject);
        Assert.Equal("Video2DScene", Scene);
        // Opening the player from a page clears the stored address.
        Assert.Equal("", UIStateCenter.Instance.PlayVideoUrl);
    }
}

public class HostEntryTests : HostTest
{
    static void Enter(string message)
    {
        var host = Obj("Host", null, typeof(LogoSceneAndroid), typeof(EnterMainScene));
        Engine.Load(host);
        // The host's message is the address, the type and the background, joined by commas.
        host.GetComponent<LogoSceneAndroid>().GetUrlForAndroid(message);
        host.GetComponent<EnterMainScene>().EnterMainSceneBtn();
        // A short run lets the requested scene change take effect.
        Run(0.1f);
    }

    [Theory]
    [InlineData("2D", "Video2DScene")]
    [InlineData("Live", "Video2DScene")]
    [InlineData("3D", "Video3DScene")]
    [InlineData("VR", "FullScreenScene")]
    public void HostMessageOpensThePlayerForItsType(string type, string scene)
    {
        // 2D and Live both open the 2D player; VR opens the full-screen scene.
        Enter("http://vod.contentapi.example/h1/hd.mp4," + type + ",Bar");
        Assert.Equal(scene, Scene);
        var state = UIStateCenter.Instance;
        Assert.Equal(new object[] { "http://vod.contentapi.example/h1/hd.mp4", type, "Bar", false },
            new object[] { state.PlayVideoUrl, state.AndroidSceneType, state.AndroidSceneBg, state.AndroidBackToMainScene });
    }

    [Theory]
    [InlineData(",2D,Bar")]
    [InlineData("http://vod.contentapi.example/h1/hd.mp4,,Bar")]
    [InlineData("http://vod.contentapi.example/h1/hd.mp4,2D,")]
    public void MessageWithAnEmptyPartClearsTheAddressAndOpensTheHall(string message)
    {
        // A valid message first, so the test shows that the empty part clears the earlier address
        // rather than finding it unset.
        Enter("http://vod.contentapi.example/h0/hd.mp4,2D,Home");
        Enter(message);
        Assert.Equal("MainScene", Scene);
        Assert.Null(UIStateCenter.Instance.PlayVideoUrl);
        Assert.True(UIStateCenter.Instance.AndroidBackToMainScene);
    }
}

public class NoticeTests : HostTest
{
    [Fact]
    public void NoNetworkNoticeShowsAfterTwelveSecondsAndItsButtonCallsTheHost()
    {
        var notice = Obj("Notice", null, typeof(MissInternet));
        var text = Obj("LostInternet", notice);
        var button = Obj("LostInternetBtn", notice);
        Engine.Load(notice);
        Assert.False(text.activeSelf || button.activeSelf);
        // Still hidden at 11.9 seconds and shown by 12.1.
        Run(11.9f);
        Assert.False(text.activeSelf || button.activeSelf);
        Run(0.2f);
        Assert.True(text.activeSelf && button.activeSelf);
        notice.GetComponent<MissInternet>().BackAndroidWindows();
        Assert.Equal(new[] { "BackToMenu msg" }, HostCalls);
    }

    [Fact]
    public void BackKeyCallsTheHostOnAndroidOnly()
    {
        Engine.Load(Obj("Start", null, typeof(StartSceneBackAndroid)));
        Engine.Press(KeyCode.Escape);
        Run(0.1f);
        // The back key does nothing on the Linux player.
        Assert.Empty(HostCalls);
        Engine.Platform = RuntimePlatform.Android;
        Run(0.1f);
        // The earlier press is gone, so switching the platform alone makes no call.
        Assert.Empty(HostCalls);
        Engine.Press(KeyCode.Escape);
        Run(0.1f);
        Assert.Equal(new[] { "BackToMenu msg" }, HostCalls);
    }
}
