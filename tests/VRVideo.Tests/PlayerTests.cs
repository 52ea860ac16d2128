/*
 * Drives the 2D, 3D, full-screen and series players through gaze and camera angles, checking what
 * they read from the UIStateCenter and Data singletons. Each test first stores state through
 * PlayButtonStored, OpenSeries or the host object, then a scene helper builds the player.
 * PanelWorks runs one scripted session of play, volume, seek, brightness, quality, idle hiding and
 * reopening, and ends on the return button; each panel test adds its own checks just before that
 * return. Host-opened players, missing addresses and rounding of the total time are checked
 * separately.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;
using static Host;

public class PlayerTests : HostTest
{
    const string Picked = "http://vod.contentapi.example/p1/source.mp4";

    /// <summary>What the play button stores before it opens a player: the address and where it came from.</summary>
    static void PlayButtonStored(string url = Picked)
    {
        // Registers one video under Vip / Vip.Recommand with three quality addresses whose source
        // quality equals Picked, so the quality buttons have addresses to switch between.
        Data.Instance.VideoTypeDic["Vip"]["Vip.Recommand"].videoInfo.Add(new Data.VideoInfo
        {
            biaoQing = "http://vod.contentapi.example/p1/sd.mp4",
            gaoQing = "http://vod.contentapi.example/p1/hd.mp4",
            chaoQing = Picked,
        });
        var state = UIStateCenter.Instance;
        state.PlayVideoUrl = url;
        // IsVideoNull is kept in step with the address, so passing null drives the missing-address
        // path.
        state.IsVideoNull = url == null;
        state.VideoPlayColumnType = "Vip";
        state.VideoPlayClassifyName = "Vip.Recommand";
        state.VideoPlayPageIndex = 0;
    }

    /// <summary>
    /// Returns null when no override sprite is set, so an assertion sees a missing sprite instead
    /// of a null dereference.
    /// </summary>
    static string SpriteName(Image image) { return image.overrideSprite == null ? null : image.overrideSprite.name; }

    /// <summary>The controls that the 2D, 3D and 360 panels share, each through its own script.</summary>
    static void PanelWorks(Player p, string configue, string ret, float pitch, Action beforeReturn = null)
    {
        Assert.Equal(Picked, p.Media.m_VideoPath);
        Assert.True(p.Media.Control.IsPlaying());
        Assert.Equal("play", SpriteName(p.ImageOf("PlayBtn")));
        // 125000 ms is 125 s, shown as 2 minutes and 5 seconds with no zero padding.
        Assert.Equal("2:5", p.Label("VideoTotalTime").text);
        Run(3f);
        Assert.Equal("0:3", p.Label("VideoCurrentTime").text);
        Gaze(p.Button("Background"), 0.5f);  // no control: leaving it clears nothing and throws nothing

        Gaze(p.Button("PlayBtn"));
        Assert.False(p.Media.Control.IsPlaying());
        Assert.Equal("pause", SpriteName(p.ImageOf("PlayBtn")));
        Gaze(p.Button("PlayBtn"));
        Assert.True(p.Media.Control.IsPlaying());
        Assert.Equal("play", SpriteName(p.ImageOf("PlayBtn")));

        p.GazeSlider("VolumeSlider", 0.25f);
        Assert.Equal(0.25f, p.Media.Control.GetVolume(), 3);
        p.GazeSlider("VolumeSlider", 1f);
        Assert.Equal(1f, p.Media.Control.GetVolume(), 3);  // back to the level it started at
        p.GazeSlider("VideoSeekSlider", 0.5f);
        // Half of the 125000 ms length is 62500 ms; the 100 ms window lets the position move on
        // slightly after the seek.
        Assert.InRange(p.Media.Control.GetCurrentTimeMs(), 62500f, 62600f);
        Gaze(p.Button("LightnessBtn"));
        Assert.False(p.Button("VolumeSlider").activeSelf);
        // A lightness slider value of 0.6 is checked as 0.9 on the screen material's _Brightness
        // property.
        p.GazeSlider("LightnessSlider", 0.6f);
        Assert.Equal(0.9f, p.Screen.GetFloat("_Brightness"), 3);

        Gaze(p.Button("ResolutionBtn"));
        // Each quality button swaps the media path to that quality's address of the stored video;
        // ending on ChaoQing restores Picked for the rest of the session.
        Gaze(p.Quality("BiaoQingBtn"));
        Assert.Equal("http://vod.contentapi.example/p1/sd.mp4", p.Media.m_VideoPath);
        Gaze(p.Quality("GaoQingBtn"));
        Assert.Equal("http://vod.contentapi.example/p1/hd.mp4", p.Media.m_VideoPath);
        Gaze(p.Quality("ChaoQingBtn"));
        Assert.Equal(Picked, p.Media.m_VideoPath);

        // The last gaze restarted the idle count: 4.8 s leaves the panel up, and 0.3 s more passes
        // five seconds.
        Run(4.8f);
        Assert.True(p.Panel.activeSelf);
        Run(0.3f);
        Assert.False(p.Panel.activeSelf, "five idle seconds hide the panel");

        // Fifteen degrees above the panel's pitch hides its control button and the given pitch
        // shows it; at 45 degrees the return button is hidden as well.
        p.Camera.transform.eulerAngles = new Vector3(pitch - 15f, 0f, 0f);
        Run(0.1f);
        Assert.False(p.ControlButton(configue).activeSelf);
        p.Camera.transform.eulerAngles = new Vector3(pitch, 0f, 0f);
        Run(0.1f);
        Assert.True(p.ControlButton(configue).activeSelf);
        Gaze(p.ControlButton("ConfigueBtnImage"), 0.5f);
        p.Camera.transform.eulerAngles = new Vector3(45f, 0f, 0f);
        Run(0.1f);
        Assert.False(p.ControlButton(ret).activeSelf);

        // Camera and control bar are both turned to yaw 30, so the reopened panel can be checked
        // to face the same way.
        p.Camera.transform.eulerAngles = new Vector3(pitch, 30f, 0f);
        p.Control.transform.eulerAngles = new Vector3(0f, 30f, 0f);
        Run(0.1f);
        Gaze(p.ControlButton(configue));
        Assert.True(p.Panel.activeSelf);
        Assert.Equal(30f, p.Panel.transform.eulerAngles.y);

        // Panel-specific checks run here, while the panel is open and before the return button
        // leaves the scene.
        if (beforeReturn != null) beforeReturn();
        Gaze(p.ControlButton(ret));
        Assert.Equal("MainScene", Scene);
    }

    [Fact]
    public void TwoDPlayerPlaysTheStoredAddressWithItsControls()
    {
        PlayButtonStored();
        var p = TwoDScene(125000f);
        Run(0.1f);
        Assert.Equal("Loading", TextureOf(p.Placeholder).name);
        Assert.Equal("Home", TextureOf(p.Backdrop).name);
        PanelWorks(p, "ConfigueBtn", "ReturnBtn", 20f, () =>
        {
            Gaze(p.ChangeBgButton);
            Assert.Equal("Bar", TextureOf(p.Backdrop).name);
            Gaze(p.ChangeBgButton);
            Assert.Equal("Home", TextureOf(p.Backdrop).name);
            // Reset turns the root to the camera's yaw and places the reset button's parent along
            // the gaze at radius 2: with pitch 20° (PI/9) and yaw 60° (PI/3), x = -2 × sin 60° ×
            // cos 20° ≈ -1.628.
            p.Camera.transform.eulerAngles = new Vector3(20f, 60f, 0f);
            Gaze(p.ResetButton);
            Assert.Equal(60f, p.Root.transform.eulerAngles.y);
            var reset = p.ResetButton.transform.parent;
            Assert.Equal(60f, reset.eulerAngles.y);
            Assert.Equal(-2f * (float)(Math.Sin(Math.PI / 3) * Math.Cos(Math.PI / 9)), reset.position.x, 3);
        });
    }

    [Fact]
    public void ThreeDPlayerPlaysTheStoredAddressWithItsControls()
    {
        PlayButtonStored();
        var p = ThreeDScene(125000f);
        Run(0.1f);
        Assert.Equal("Loading3D", TextureOf(p.Placeholder).name);
        PanelWorks(p, "ConfigueBtn3D", "ReturnBtn3D", 20f, () =>
        {
            Gaze(p.ChangeBgButton);
            Assert.Equal("Bar", TextureOf(p.Backdrop).name);
            p.Camera.transform.eulerAngles = new Vector3(20f, 45f, 0f);
            Gaze(p.ResetButton);
            Assert.Equal(45f, p.Root.transform.eulerAngles.y);
            Assert.Equal(45f, p.ResetButton.transform.parent.eulerAngles.y);
        });
    }

    [Fact]
    public void FullScreenPlayerPlaysTheStoredAddressWithItsControls()
    {
        PlayButtonStored();
        var p = FullScreenScene(125000f);
        Run(0.1f);
        // With an address present, the full-screen player hides its placeholder instead of showing
        // a loading picture; its control bar appears at pitch 25 rather than 20.
        Assert.False(p.Placeholder.activeSelf);
        PanelWorks(p, "ConfigueBtn", "ReturnBtn", 25f);
    }

    [Fact]
    public void HostOpenedPlayersReturnToTheHost()
    {
        var host = Obj("Host", null, typeof(LogoSceneAndroid));
        Engine.Load(host);
        // PlayButtonStored is not called here; the address and backdrop come only from the host's
        // comma-separated string of address, player kind and backdrop name.
        host.GetComponent<LogoSceneAndroid>().GetUrlForAndroid(Picked + ",2D,Bar");
        var p = TwoDScene();
        p.Camera.transform.eulerAngles = new Vector3(20f, 0f, 0f);
        Run(0.1f);
        Assert.Equal(Picked, p.Media.m_VideoPath);
        Assert.Equal("Bar", TextureOf(p.Backdrop).name);
        Gaze(p.ControlButton("ReturnBtn"));
        // Returning from a host-opened player loads no scene and sends exactly one BackToMenu call
        // to the host.
        Assert.Equal("", Scene);
        Assert.Equal(new[] { "BackToMenu msg" }, HostCalls);
    }

    [Fact]
    public void MissingAddressShowsTheMissingPictureAndOpensNothing()
    {
        // With a null address the 2D and 3D players show their own missing picture and nothing
        // plays; the full-screen player keeps its placeholder visible.
        PlayButtonStored(null);
        var twoD = TwoDScene();
        Run(0.1f);
        Assert.Equal("MissURL", TextureOf(twoD.Placeholder).name);
        Assert.False(twoD.Media.Control.IsPlaying());
        // Each later scene is requested and given a frame to load before its helper builds the
        // player.
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Video3DScene");
        Run(0.1f);
        Assert.Equal("MissURL3D", TextureOf(ThreeDScene().Placeholder).name);
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("FullScreenScene");
        Run(0.1f);
        var full = FullScreenScene();
        Run(0.1f);
        Assert.True(full.Placeholder.activeSelf);
    }

    [Fact]
    public void TotalTimeTakesMinutesAndSecondsFromTheSameRoundedTotal()
    {
        PlayButtonStored();
        // 119700 ms rounds to 120 s, so the label must read 2:0; minutes taken before rounding
        // would give 1 while the seconds round to 60.
        Assert.Equal("2:0", TwoDScene(119700f).Label("VideoTotalTime").text);
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Video3DScene");
        Run(0.1f);
        Assert.Equal("2:0", ThreeDScene(119700f).Label("VideoTotalTime").text);
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("FullScreenScene");
        Run(0.1f);
        var full = FullScreenScene(119700f);
        Run(0.1f);
        Assert.Equal("2:0", full.Label("VideoTotalTime").text);
    }

    static Player OpenSeries(int episodes, int index = 0)
    {
        // Stores the episode list, selects the episode index and uses that episode's hd address as
        // the play address, matching what the series player reads.
        StoreSeries("Drama", episodes);
        UIStateCenter.Instance.CurrentSeriesIndex = index;
        UIStateCenter.Instance.PlayVideoUrl = Data.Instance.SeriesVideoInfoDic["Drama"][index].videoUrl.gaoQing;
        var p = SeriesScene(170000f);
        Run(0.1f);
        return p;
    }

    static string[] Centred(Player p)
    {
        // Names the grid entries whose local x lies within 2 of 205, the spot where the selected
        // episode sits.
        return Enumerable.Range(0, p.SelectionGrid.transform.childCount).Select(i => p.SelectionGrid.transform.GetChild(i))
            .Where(t => Math.Abs(t.localPosition.x - 205f) < 2f).Select(t => t.name).ToArray();
    }

    [Fact]
    public void SeriesPlayerListsTheEpisodesAndPlaysTheStoredOneCentred()
    {
        var p = OpenSeries(4, 2);
        // Labels count from 1 while CurrentSeriesIndex counts from 0, so index 2 is centred as
        // label 3.
        Assert.Equal(new[] { "1", "2", "3", "4" }, Enumerable.Range(0, 4).Select(i => p.SelectionGrid.transform.GetChild(i).GetComponent<Text>().text));
        Assert.Equal(new[] { "3" }, Centred(p));
        Assert.Equal(2, UIStateCenter.Instance.CurrentSeriesIndex);
        Assert.Equal("http://vod.contentapi.example/series/3/hd.mp4", p.Media.m_VideoPath);
        Assert.True(p.Media.Control.IsPlaying());
        // 170000 ms is 170 s, shown as 2 minutes 50 seconds.
        Assert.Equal("2:50", p.Label("VideoTotalTime").text);
        p.GazeSlider("VolumeSlider", 0.25f);
        p.GazeSlider("VolumeSlider", 1f);
        Assert.Equal(1f, p.Media.Control.GetVolume(), 3);

        Gaze(p.Button("SelectionBtn"));
        var scroll = p.Button("SelectionScrollView").transform;
        // LeftBtn steps back one episode: index 1, label 2 centred, and episode 2's hd address
        // plays at once.
        Gaze(scroll.FindChild("LeftBtn").gameObject);
        Assert.Equal(new[] { "2" }, Centred(p));
        Assert.Equal(1, UIStateCenter.Instance.CurrentSeriesIndex);
        Assert.Equal("http://vod.contentapi.example/series/2/hd.mp4", p.Media.m_VideoPath);
        Gaze(p.SelectionGrid.transform.GetChild(1).gameObject);
        // Gazing a grid entry tints its text; the green channel is compared to two decimals.
        Assert.Equal(0.77f, p.SelectionGrid.transform.GetChild(1).GetComponent<Text>().color.g, 2);

        Gaze(p.Button("ResolutionBtn"));
        Gaze(p.Quality("BiaoQingBtn"));
        Assert.Equal("http://vod.contentapi.example/series/2/sd.mp4", p.Media.m_VideoPath);
        Gaze(p.Quality("ChaoQingBtn"));
        Assert.Equal("http://vod.contentapi.example/series/2/source.mp4", p.Media.m_VideoPath);

        Gaze(p.Button("PlayBtn"));
        Assert.False(p.Media.Control.IsPlaying());

        // Pitch 30 reveals the series return button, which goes to TVScene rather than MainScene.
        p.Camera.transform.eulerAngles = new Vector3(30f, 0f, 0f);
        Run(0.1f);
        Gaze(p.ControlButton("ReturnBtn"));
        Assert.Equal("TVScene", Scene);
    }

    [Fact]
    public void SeriesLabelsStopAtTheFirstAndLastEpisode()
    {
        var p = OpenSeries(2);
        Gaze(p.Button("SelectionBtn"));
        var scroll = p.Button("SelectionScrollView").transform;
        // At index 0 LeftBtn keeps episode 1; two RightBtn gazes on two episodes stop at episode
        // 2, index 1.
        Gaze(scroll.FindChild("LeftBtn").gameObject);
        Assert.Equal(new[] { "1" }, Centred(p));
        Gaze(scroll.FindChild("RightBtn").gameObject);
        Gaze(scroll.FindChild("RightBtn").gameObject);
        Assert.Equal(new[] { "2" }, Centred(p));
        Assert.Equal(1, UIStateCenter.Instance.CurrentSeriesIndex);
    }

    [Fact]
    public void SeriesPanelHidesWhenLeftIdleAndTheBarBringsItBack()
    {
        var p = OpenSeries(2);
        // After 2.5 s the panel still shows and by 8.5 s it has hidden; pitch 30 with the bar at
        // yaw 40 lets the bar reopen it facing 40°.
        Run(2.5f);
        Assert.True(p.Panel.activeSelf);
        Run(6f);
        Assert.False(p.Panel.activeSelf);
        p.Camera.transform.eulerAngles = new Vector3(30f, 0f, 0f);
        p.Control.transform.eulerAngles = new Vector3(0f, 40f, 0f);
        Run(0.1f);
        Gaze(p.ControlButton("ConfigueBtn"));
        Assert.True(p.Panel.activeSelf);
        Assert.Equal(40f, p.Panel.transform.eulerAngles.y);
    }
}
