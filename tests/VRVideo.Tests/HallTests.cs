/*
 * Builds MainScene through Host.MainScene on top of the startup catalogue and drives it by gaze.
 * The tests check group positions, slot names and addresses, paging, column switching, the
 * background and reset buttons, and which player scene a picked video opens. Hall reads groups as
 * the children of MainPage, so Group(i) and Slot(g, i) index into whatever the scripts have
 * instantiated at that moment. Most tests wait for PlayLoadingAnimation to drop and then run 1.2 s
 * more so the groups stop moving and the arrows are decided. The last test exercises
 * DownloadManager on its own, with no scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Host;

public class HallTests : HostTest
{
    /// <summary>
    /// These are the three shown group positions. Top holds the group above the centred one, Centre
    /// holds the group whose slots can be picked, and Bottom holds the group below. Pressing up or
    /// down shifts the group indices through them.
    /// </summary>
    static readonly Vector3 Top = new Vector3(-0.14f, 0.6f, -6.5f), Centre = new Vector3(0.25f, 0f, -3.5f), Bottom = new Vector3(-0.14f, -1.65f, -6.5f);

    /// <summary>The startup catalogue, then MainScene until its thumbnails are in.</summary>
    static Hall OpenHall()
    {
        Startup();
        var hall = MainScene();
        Until(() => !UIStateCenter.Instance.PlayLoadingAnimation && hall.Groups.Count > 0, "the hall's thumbnails");
        Run(1.2f);  // the arrows are decided after the groups' move time
        return hall;
    }

    /// <summary>
    /// Reads the private _videoUrl that a slot holds. It stays null for a video that has no
    /// address.
    /// </summary>
    static string Url(MainScenePage page) { return Get<string>(page, "_videoUrl"); }

    /// <summary>
    /// A press is a gaze held for the default 2.1 s, followed by looking away.
    /// </summary>
    static void Press(GameObject button) { Gaze(button); }

    /// <summary>
    /// The groups reach their places by moving over frames, so positions are compared within a
    /// distance of 0.01.
    /// </summary>
    static void AssertNear(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual); }

    [Fact]
    public void HallOpensTheVipColumnWithThumbnailsAndAddresses()
    {
        Startup();
        var hall = MainScene();
        // After 0.1 s the loading animation is already on.
        Run(0.1f);
        Assert.True(UIStateCenter.Instance.PlayLoadingAnimation);
        Assert.True(hall.Loading.GetComponent<SpriteRenderer>().enabled);
        Until(() => hall.Groups.Count > 0, "the VIP categories");
        // GameObject.Find skips inactive objects, so an arrow reads as null until the hall shows
        // it.
        Assert.Null(Find("LookUpBtn"));
        Assert.Null(Find("LeftBtn"));
        // While loading, slots and column buttons keep their colliders off, so Look would refuse
        // them.
        Assert.False(hall.Slot(1, 0).GetComponent<BoxCollider>().enabled);
        Assert.False(Find("CinemaColumn").GetComponent<BoxCollider>().enabled);
        Until(() => !UIStateCenter.Instance.PlayLoadingAnimation, "the thumbnails");
        Run(1.2f);

        // VIP has six categories, so there are six groups. Only the centred group's slots take the
        // gaze, which is why slot (0, 0) stays off.
        Assert.Equal(6, hall.Groups.Count);
        AssertNear(Top, hall.Group(0).transform.localPosition);
        AssertNear(Centre, hall.Group(1).transform.localPosition);
        AssertNear(Bottom, hall.Group(2).transform.localPosition);
        Assert.Equal("Vip.Recommand.Page0", hall.Slot(1, 0).name);
        Assert.Equal("http://vod.contentapi.example/vr1/source.mp4", Url(hall.Slot(1, 0)));
        // The texture width of 300 comes from the w/300 in the stored screenshot address.
        Assert.Equal(300, TextureOf(hall.Slot(1, 0).gameObject).width);
        Assert.Equal("http://vod.contentapi.example/vl1/source.mp4", Url(hall.Slot(0, 0)));
        Assert.All(Enumerable.Range(0, 4), i => Assert.True(hall.Slot(1, i).GetComponent<BoxCollider>().enabled));
        Assert.False(hall.Slot(0, 0).GetComponent<BoxCollider>().enabled);
        Assert.True(Find("LookUpBtn").activeSelf && Find("LookDownBtn").activeSelf && Find("LeftBtn").activeSelf && Find("RightBtn").activeSelf);
        Assert.True(Find("CinemaColumn").GetComponent<BoxCollider>().enabled);
        Assert.False(hall.Loading.GetComponent<SpriteRenderer>().enabled);
        // Ten Recommand videos at four a page give 3 pages.
        Assert.Equal(new[] { "1", "3" }, new[] { hall.Page.text, hall.TotalPage.text });
    }

    [Fact]
    public void BestAddressIsChaoQingElseGaoQingElseBiaoQing()
    {
        var hall = OpenHall();
        // One press up brings group 2, HotRecommand, to the centre.
        Press(Find("LookUpBtn"));
        Run(1.2f);
        var hot = hall.Group(2);
        Assert.Equal("Vip.HotRecommand.Page0", hot.transform.GetChild(0).name);
        Assert.Equal("http://vod.contentapi.example/vh1/source.mp4", Url(hall.Slot(2, 0)));
        // Item 1 has no address of any quality, so its slot keeps null. Item 3 has neither
        // chaoQing nor gaoQing, so it falls through to biaoQing.
        Assert.Null(Url(hall.Slot(2, 1)));
        Assert.Equal("http://vod.contentapi.example/vh4/sd.mp4", Url(hall.Slot(2, 3)));
        Assert.Equal(400, TextureOf(hall.Slot(2, 1).gameObject).width);  // the default image for a missing link
    }

    [Fact]
    public void ColumnButtonOpensThatColumnAndALaterVisitUsesWhatIsStored()
    {
        var hall = OpenHall();
        // Gazing at a column button opens that column, and Cinema builds nine groups.
        Gaze(Find("CinemaColumn"));
        Until(() => !UIStateCenter.Instance.PlayLoadingAnimation && hall.Groups.Count == 9, "the cinema column");
        Assert.Equal("Cinema.Recommand.Page0", hall.Slot(1, 0).name);
        Assert.Equal("http://vod.contentapi.example/cr1/source.mp4", Url(hall.Slot(1, 0)));

        // Back on VIP, both categories still hold 10 videos, so returning did not add to what was
        // stored.
        Gaze(Find("VipColumn"));
        Until(() => !UIStateCenter.Instance.PlayLoadingAnimation && hall.Groups.Count == 6, "the stored VIP column");
        Assert.Equal("Vip.Recommand.Page0", hall.Slot(1, 0).name);
        Assert.Equal(10, Data.Instance.VideoTypeDic["Vip"]["Vip.LatestOnline"].videoInfo.Count);
        Assert.Equal(10, Data.Instance.VideoTypeDic["Vip"]["Vip.Recommand"].videoInfo.Count);
    }

    [Fact]
    public void GazingAtTheOpenColumnDoesNothing()
    {
        var hall = OpenHall();
        var first = hall.Group(1);
        // The centred group survives a 3 s gaze, since a destroyed Unity object compares as false,
        // and the gaze ring stays empty.
        Gaze(Find("VipColumn"), 3f);
        Assert.True(first);
        Assert.Equal(0f, hall.Ring.fillAmount);
    }

    [Fact]
    public void UpAndDownMoveTheGroupsAndShowTheArrowsAtTheEnds()
    {
        var hall = OpenHall();
        // LookDown moves every group one place down. Group 0 is then centred and its slots take
        // the gaze, while group 1's slots do not.
        Press(Find("LookDownBtn"));
        Run(1.2f);
        AssertNear(Centre, hall.Group(0).transform.localPosition);
        AssertNear(Bottom, hall.Group(1).transform.localPosition);
        Assert.Null(Find("LookDownBtn"));
        Assert.True(Find("LookUpBtn").activeSelf);
        // The counter now shows LatestOnline, which also has ten videos and therefore three pages.
        Assert.Equal(new[] { "1", "3" }, new[] { hall.Page.text, hall.TotalPage.text });
        Assert.True(hall.Slot(0, 0).GetComponent<BoxCollider>().enabled);
        Assert.False(hall.Slot(1, 0).GetComponent<BoxCollider>().enabled);

        // Five presses up from group 0 leave group 5, the last of the six, in the centre, so
        // LookUp is hidden.
        for (int i = 0; i < 5; i++)
        {
            Press(Find("LookUpBtn"));
            Run(1.2f);
        }
        AssertNear(Centre, hall.Group(5).transform.localPosition);
        AssertNear(Top, hall.Group(4).transform.localPosition);
        Assert.Null(Find("LookUpBtn"));
        Assert.True(Find("LookDownBtn").activeSelf);
        Assert.Equal("2", hall.TotalPage.text);  // 3D holds five videos
    }

    [Fact]
    public void LeftAndRightPageThroughTheCentredCategory()
    {
        var hall = OpenHall();
        // RightBtn pages the centred group, and page 2 starts at item 4, vr5.
        Press(Find("RightBtn"));
        Until(() => Url(hall.Slot(1, 0)).Contains("/vr5/"), "page 2");
        Assert.Equal("2", hall.Page.text);
        Assert.Equal("http://vod.contentapi.example/vr8/source.mp4", Url(hall.Slot(1, 3)));
        // _pageIndex is the item's index within the whole category: slot 3 on page 2 is 4 + 3 = 7.
        Assert.Equal(7, Get<int>(hall.Slot(1, 3), "_pageIndex"));

        Press(Find("RightBtn"));
        Until(() => Url(hall.Slot(1, 0)).Contains("/vr9/"), "page 3");
        Assert.Equal("3", hall.Page.text);
        Assert.True(hall.Slot(1, 1).gameObject.activeSelf);
        // Page 3 holds only items 8 and 9.
        Assert.False(hall.Slot(1, 2).gameObject.activeSelf || hall.Slot(1, 3).gameObject.activeSelf, "a short last page hides its empty slots");

        // On the last page, Right leaves the page unchanged.
        Press(Find("RightBtn"));
        Run(0.5f);
        Assert.Equal("3", hall.Page.text);

        Press(Find("LeftBtn"));
        Until(() => Url(hall.Slot(1, 0)).Contains("/vr5/"), "page 2 again");
        Assert.True(hall.Slot(1, 3).gameObject.activeSelf);
        Press(Find("LeftBtn"));
        Until(() => Url(hall.Slot(1, 0)).Contains("/vr1/"), "page 1 again");
        Press(Find("LeftBtn"));
        Run(0.5f);
        Assert.Equal("1", hall.Page.text);
    }

    [Fact]
    public void CategoryWithFewerThanFourVideosHasOnePage()
    {
        var hall = OpenHall();
        // Two presses up put group 3, FourK, in the centre.
        Press(Find("LookUpBtn"));
        Run(1.2f);
        Press(Find("LookUpBtn"));
        Run(1.2f);
        AssertNear(Centre, hall.Group(3).transform.localPosition);
        Assert.Equal("Vip.FourK.Page0", hall.Slot(3, 0).name);
        Assert.Equal("1", hall.TotalPage.text);
        Assert.Equal("http://vod.contentapi.example/v4k3/source.mp4", Url(hall.Slot(3, 2)));
        // FourK has three videos. The fourth slot holds an address that is not one of those three
        // items, and the category still counts as a single page.
        Assert.Equal("http://vod.example/default/f0.f30.mp4", Url(hall.Slot(3, 3)));
        Press(Find("RightBtn"));
        Run(0.5f);
        Assert.Equal("1", hall.Page.text);
    }

    [Fact]
    public void ColumnWithAnOddNumberOfCategoriesLoadsAllItsThumbnails()
    {
        var hall = OpenHall();
        Gaze(Find("CinemaColumn"));
        Until(() => !UIStateCenter.Instance.PlayLoadingAnimation && hall.Groups.Count == 9, "the cinema column");
        // After the Cinema load, TextureResourceDic holds exactly these three keys. Both the
        // centred group and the one above it show 300-wide thumbnails.
        Assert.Equal(new[] { "Cinema.Fiction", "Cinema.Jingsong", "Cinema.Recommand" }, DownloadManager.Instance.TextureResourceDic.Keys.OrderBy(k => k));
        Assert.Equal(300, TextureOf(hall.Slot(1, 0).gameObject).width);
        Assert.Equal(300, TextureOf(hall.Slot(0, 0).gameObject).width);
    }

    [Fact]
    public void DayNightResetAndReturnButtons()
    {
        var hall = OpenHall();
        // The background starts on the day material, and the Day and Night choices stay hidden
        // until ChangeBgBtn is pressed.
        Assert.Equal("day", hall.Bg.GetComponent<MeshRenderer>().material.name);
        Assert.Null(Find("Day"));
        Press(Find("ChangeBgBtn"));
        Assert.True(Find("Day").activeSelf && Find("Night").activeSelf);
        Press(Find("Night"));
        Assert.Equal("night", hall.Bg.GetComponent<MeshRenderer>().material.name);

        // Tilting the camera and pressing Reset turns Root to the camera's yaw only: the 15 degree
        // pitch is dropped and the 90 is kept.
        hall.Camera.transform.eulerAngles = new Vector3(15f, 90f, 0f);
        Press(Find("ResetBtn"));
        Assert.Equal(new Vector3(0f, 90f, 0f), hall.Root.transform.eulerAngles);
        Press(Find("MainReturnBtn"));
        // Return makes a host call that Engine records, rather than loading a scene.
        Assert.Equal(new[] { "BackToMenu msg" }, HostCalls);

        // A fresh hall built after MainScene reloads still shows night, so the chosen background
        // lasts across loads.
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("MainScene");
        Run(0.1f);
        var again = MainScene();
        Run(0.1f);
        Assert.Equal("night", again.Bg.GetComponent<MeshRenderer>().material.name);
    }

    static void Pick(Hall hall, int group, int slot)
    {
        // Looking at the slot must show its Frame and make its PlayBtn gazeable, because Look
        // refuses hidden objects.
        var page = hall.Slot(group, slot);
        Look(page.gameObject);
        Assert.True(page.transform.FindChild("Frame").gameObject.activeSelf);
        Gaze(page.transform.GetChild(1).gameObject);  // PlayBtn, named after its page by now
    }

    [Fact]
    public void PickingAVideoStoresItAndOpensTheSceneForItsSourceType()
    {
        var hall = OpenHall();
        Pick(hall, 1, 1);
        // VIP Recommand's first four source types are 1, 2, 3 and 4. Slot 1 has type 2 and opens
        // Video3DScene.
        Assert.Equal("Video3DScene", Scene);
        Assert.Equal("http://vod.contentapi.example/vr2/source.mp4", UIStateCenter.Instance.PlayVideoUrl);
        Assert.Equal(new object[] { "Vip", "Vip.Recommand", 1, false },
            new object[] { UIStateCenter.Instance.VideoPlayColumnType, UIStateCenter.Instance.VideoPlayClassifyName, UIStateCenter.Instance.VideoPlayPageIndex, UIStateCenter.Instance.IsVideoNull });
        // Picking a video destroys Root but leaves the DownloadManager root alive.
        Assert.True(hall.DownloadManager);
        Assert.False(hall.Root);

        var expected = new[] { "Video2DScene", "Video3DScene", "Video2DScene", "FullScreenScene" };
        for (int slot = 0; slot < 4; slot++)
        {
            // Each pick leaves the hall, so a new MainScene is built for each slot. Types 1 and 3
            // open Video2DScene and type 4 opens FullScreenScene.
            hall = MainScene();
            Until(() => hall.Groups.Count == 6 && hall.Slot(1, 0).GetComponent<BoxCollider>().enabled, "the hall again");
            Assert.Equal("Vip.Recommand.Page0", hall.Slot(1, 0).name);
            Pick(hall, 1, slot);
            Assert.Equal(expected[slot], Scene);
        }
    }

    [Fact]
    public void AVideoWithoutAddressIsMarkedMissing()
    {
        var hall = OpenHall();
        Press(Find("LookUpBtn"));
        Run(1.2f);
        // HotRecommand's item 1 has no address, so the player scene opens with IsVideoNull set.
        Pick(hall, 2, 1);
        Assert.Equal("Video2DScene", Scene);
        Assert.True(UIStateCenter.Instance.IsVideoNull);
    }

    [Theory]
    [InlineData("ShowsColumn", "Shows", "sr")]
    [InlineData("SportsColumn", "Sports", "pr")]
    public void ComingBackFromAVideoReopensItsColumn(string button, string column, string prefix)
    {
        var hall = OpenHall();
        Gaze(Find(button));
        Until(() => !UIStateCenter.Instance.PlayLoadingAnimation && hall.Slot(1, 0).name == column + ".Recommand.Page0", "the column");
        Run(1.2f);
        Pick(hall, 1, 0);
        // The column is recorded with the pick, and the rebuilt hall below opens on that column.
        Assert.Equal(column, UIStateCenter.Instance.VideoPlayColumnType);

        hall = MainScene();
        Until(() => hall.Groups.Count > 0 && hall.Slot(1, 0).GetComponent<BoxCollider>().enabled, "the hall again");
        // The rebuilt hall has one group for each stored category of the column.
        Assert.Equal(Data.Instance.VideoTypeDic[column].Count, hall.Groups.Count);
        Assert.Equal(column + ".Recommand.Page0", hall.Slot(1, 0).name);
        Assert.Equal("http://vod.contentapi.example/" + prefix + "1/source.mp4", Url(hall.Slot(1, 0)));
    }

    [Fact]
    public void AColumnWithoutCategoriesOpensAndAColumnOpenedAgainStartsOnItsFirstPage()
    {
        var hall = OpenHall();
        // VIP is paged to page 3 before leaving it, so returning can show that it starts again on
        // page 1.
        Press(Find("RightBtn"));
        Until(() => Url(hall.Slot(1, 0)).Contains("/vr5/"), "page 2");
        Press(Find("RightBtn"));
        Until(() => Url(hall.Slot(1, 0)).Contains("/vr9/"), "page 3");

        Gaze(Find("TourColumn"));
        // These waits allow 10 s instead of Until's default of 60 s.
        Until(() => !UIStateCenter.Instance.PlayLoadingAnimation && hall.Slot(1, 0).name == "Tour.Recommand.Page0", "the tour column", 10f);
        Assert.Equal("http://vod.contentapi.example/tr1/source.mp4", Url(hall.Slot(1, 0)));
        Assert.Equal(300, TextureOf(hall.Slot(1, 0).gameObject).width);

        Gaze(Find("VipColumn"));
        Until(() => !UIStateCenter.Instance.PlayLoadingAnimation && hall.Slot(1, 0).name == "Vip.Recommand.Page0", "the VIP column again");
        Run(1.2f);
        // Back on VIP the counter reads 1, and Right gives page 2 rather than going on from page
        // 3.
        Assert.Equal("1", hall.Page.text);
        Press(Find("RightBtn"));
        Until(() => Url(hall.Slot(1, 0)).Contains("/vr5/"), "page 2 again", 10f);
        Assert.Equal("2", hall.Page.text);
    }

    [Fact]
    public void DownloadManagerLoadsFourThumbnailsACategoryInTwoQueuesAndOnePageOnRequest()
    {
        // DownloadManager runs on its own root, and the test reads its public fields directly.
        Engine.Load(Obj("DownloadManager", null, typeof(DownloadManager)));
        var manager = DownloadManager.Instance;
        // The w value in a link becomes the width of the texture that loads from it, so each width
        // shows which link a texture came from.
        string Link(int w) { return "http://images.contentapi.example/t.jpg?imageView2/w/" + w + "/h/10"; }
        // A category carries only its screenshot links, which is all DownloadManager reads here.
        Data.VideoData Category(params string[] links) { return new Data.VideoData { videoScreenShootURL = links.ToList() }; }
        int?[] Widths(List<Texture> list) { return list.Select(t => t == null ? (int?)null : t.width).ToArray(); }
        var column = new Dictionary<string, Data.VideoData>
        {
            { "A", Category(Link(11), "", "http://offline.example/t.jpg") },  // the last one fails: its slot keeps the default
            { "B", Category(Link(21), Link(22), Link(23), Link(24), Link(25)) },
            { "Empty", Category() },
            { "C", Category(Link(31)) },
        };
        // For B's five links, page 2 at four a page is item 4 alone, so one texture loads and it
        // is 25 wide.
        manager.DownloadResource(2, 2, 1, 4, column["B"].videoScreenShootURL, true);  // a page before the first column
        Until(() => manager.UpdateTextureFinished, "page 2");
        Assert.Equal(1, manager.TextureLoadCount);
        Assert.Equal(25, manager.TextureList_one[0].width);
        manager.DownloadResource(2, 2, 2, 3, column["B"].videoScreenShootURL, true);  // three a page: items 3 and 4
        // UpdateTextureFinished drops as soon as a new page request starts.
        Assert.False(manager.UpdateTextureFinished);
        Until(() => manager.UpdateTextureFinished, "page 2 of three");
        // At three a page, page 2 is items 3 and 4, which are 24 and 25 wide.
        Assert.Equal(new int?[] { 24, 25 }, Widths(manager.TextureList_one).Take(2));

        // A whole column is loaded into TextureResourceDic, with up to four textures per category.
        manager.DownloadResource(column);
        Until(() => manager.DownloadTextureFinished, "the thumbnails");
        var textures = manager.TextureResourceDic;
        // Empty, with no links, gets no key.
        Assert.Equal(new[] { "A", "B", "C" }, textures.Keys.OrderBy(k => k));
        // A's first link loads at width 11 and its empty link gets the default image, 400 wide.
        // The failed link and the fourth place stay null, and B keeps only its first four links.
        Assert.Equal(new int?[] { 11, 400, null, null }, Widths(textures["A"]));
        Assert.Equal(new int?[] { 21, 22, 23, 24 }, Widths(textures["B"]));
        Assert.Equal(31, textures["C"][0].width);
        // The empty link's stored address is rewritten to the default image link.
        Assert.Equal("http://images.contentapi.example/default/moren.png", column["A"].videoScreenShootURL[1]);

        // A column with one category: queue two loads it and queue one stays idle.
        manager.DownloadResource(new Dictionary<string, Data.VideoData> { { "C", column["C"] } });
        // DownloadTextureFinished drops as soon as a new column request starts.
        Assert.False(manager.DownloadTextureFinished);
        Until(() => manager.DownloadTextureFinished, "the one category");
        // A real-time sleep followed by one more frame lets anything still pending land before the
        // test checks that queue one stored nothing.
        System.Threading.Thread.Sleep(100);
        Run(0.1f);
        Assert.Equal(new int?[] { 31 }, Widths(textures["C"]).Take(1));
        Assert.DoesNotContain(manager.TextureList_one, t => t != null);
    }
}
