// The host's part for the tests: what Unity and the scene files do for the scripts. It builds the
// objects that a scene's scripts look up by name, sets their inspector fields, registers the
// prefabs and placeholder art they load, moves the gaze as the pointer would, and steps frames.
// It never does a script's work for it. The content service replacement runs for the whole test
// run, reached through http_proxy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh run of the program and fails on any script exception.</summary>
public abstract class HostTest : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this constructor gives every test a fresh
    /// Host.Reset.
    /// </summary>
    protected HostTest() { Host.Reset(); }

    /// <summary>
    /// xUnit calls Dispose after each test. Any script exception collected in Engine.Errors then
    /// fails the test, and the message shows the first two.
    /// </summary>
    public void Dispose()
    {
        Assert.True(Engine.Errors.Count == 0, "the scripts threw: " + string.Join("\n", Engine.Errors.Take(2)));
    }
}

/// <summary>
/// Host keeps the gaze state for the current test, the looked-at object and one pointer event, and
/// Reset clears it.
/// </summary>
public static class Host
{
    /// <summary>
    /// The content server lives for the whole process, and only per-test state is reset.
    /// </summary>
    static ContentServer server;
    /// <summary>
    /// The object the gaze is on. Look uses it to decide which exit and enter handlers to call.
    /// </summary>
    static GameObject looked;
    static PointerEventData pointer = new PointerEventData();

    /// <summary>
    /// ModuleInitializer runs once when the test assembly loads, so the server and the proxy
    /// variable are in place before any test.
    /// </summary>
    [ModuleInitializer]
    internal static void StartServices()
    {
        // Port 0 asks the OS for a free loopback port. The probe is stopped at once so the server
        // can bind that port number.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        // Walks up from the build output until it finds a folder that holds the catalogue file.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "stubs/ContentServer/catalogue.json"))) dir = dir.Parent;
        server = new ContentServer(Path.Combine(dir.FullName, "stubs/ContentServer/catalogue.json"), "YOUR_API_SECRET", "YOUR_IOS_API_KEY");
        server.Start(port);
        // The variable is set in this process after the server has started, before any test makes
        // a request.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        // Discards console output for the whole run.
        Console.SetOut(TextWriter.Null);  // the scripts log every frame
    }

    /// <summary>A fresh start: no objects, no assets, and the scripts' shared state as at launch.</summary>
    public static void Reset()
    {
        // Engine.Reset runs first. Then Data's and UIStateCenter's private static _instance fields
        // are nulled by reflection, so the scripts find no instance left from an earlier test.
        Engine.Reset();
        foreach (var type in new[] { typeof(Data), typeof(UIStateCenter) })
            type.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        looked = null;
        // A new pointer drops the position and pointerEnter left by the previous test.
        pointer = new PointerEventData();
    }

    /// <summary>
    /// The name is empty until a script loads a scene, and Startup waits on that.
    /// </summary>
    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>
    /// Each Android call that Engine records becomes its arguments joined by spaces, for example
    /// "BackToMenu msg".
    /// </summary>
    public static IEnumerable<string> HostCalls { get { return Engine.AndroidCalls.Select(c => string.Join(" ", c)); } }

    #region objects
    /// <summary>A scene object: roots wait inactive until Engine.Load, children go under their parent.</summary>
    public static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        var go = new GameObject(name);
        // A root is deactivated before its components are added, so their Awake waits until
        // Engine.Load. This lets tests set inspector fields first. Children take their activation
        // from the parent.
        if (parent == null) go.SetActive(false);
        else go.transform.parent = parent.transform;
        foreach (var type in components) go.AddComponent(type);
        return go;
    }

    /// <summary>
    /// Registers an empty, active object under a resource path, named after the last part of the
    /// path; for example "Prefabs/Group3" is named Group3.
    /// </summary>
    public static GameObject Prefab(string path)
    {
        var go = new GameObject(path.Split('/').Last());
        Engine.Register(path, go);
        return go;
    }

    /// <summary>A blank placeholder for missing art.</summary>
    public static T Art<T>(string path) where T : UnityEngine.Object
    {
        // Sprite gets a 4x4 texture, Material gets a new material, and any other T gets a 4x4
        // Texture2D. The final cast throws for a T that is none of these.
        UnityEngine.Object asset = typeof(T) == typeof(Sprite) ? Sprite.Create(new Texture2D(4, 4, TextureFormat.ARGB32, false), new Rect(0, 0, 4, 4), Vector2.zero)
            : typeof(T) == typeof(Material) ? new Material() : (UnityEngine.Object)new Texture2D(4, 4, TextureFormat.ARGB32, false);
        // The name is the last part of the path, which the hall test reads back as the material
        // name day or night.
        asset.name = path.Split('/').Last();
        Engine.Register(path, asset);
        return (T)asset;
    }

    public static void Set(object target, string field, object value)
    {
        // Reaches public or private instance fields by name. A wrong name gives a null FieldInfo,
        // and the call then throws NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>
    /// Matches the exact type only, not a subclass, and First throws when there is no such
    /// component.
    /// </summary>
    public static Component Script(GameObject go, Type type) { return go.GetComponents<Component>().First(c => c.GetType() == type); }

    /// <summary>
    /// A slot's thumbnail is the main texture of its renderer's material, and the tests read its
    /// width.
    /// </summary>
    public static Texture TextureOf(GameObject go) { return go.GetComponent<MeshRenderer>().material.mainTexture; }

    /// <summary>The scene's camera with the shared gaze ring below it.</summary>
    public static GameObject Camera(out Image ring)
    {
        // The camera is a root, so it waits for Engine.Load. The ring sits below it and starts at
        // fillAmount 0.
        var camera = Obj("MainCamera", null, typeof(UnityEngine.Camera), typeof(GvrViewer));
        ring = Obj("GazeRing", camera, typeof(Image)).GetComponent<Image>();
        ring.fillAmount = 0f;
        return camera;
    }
    #endregion

    #region gaze and frames
    /// <summary>
    /// Moves the gaze to target (null: nowhere) as the event system does: exit up the old object's
    /// parents and enter up the new one's, both stopping at the parent they share.
    /// </summary>
    public static void Look(GameObject target, float x = 0f, float y = 0f)
    {
        // The position is updated even when the target is unchanged and Look returns early.
        pointer.position = new Vector2(x, y);
        if (looked == null) looked = null;  // a destroyed object counts as nothing looked at
        // Looking again at the same object sends no events, just as a pointer that stays in place
        // sends none.
        if (target == looked) return;
        if (target != null)
        {
            // The gaze ray only hits what is shown and takes it: an active object whose collider is on.
            Assert.True(target.activeInHierarchy, target.name + " is hidden");
            Assert.True(target.GetComponents<Collider>().All(c => c.enabled), target.name + "'s collider is off");
            Assert.True(target.GetComponents<Graphic>().All(g => g.raycastTarget), target.name + " takes no raycast");
        }
        // shared is the nearest ancestor of the old object that is also in the new object's chain.
        // Moving from Page0 to its PlayBtn gives shared = Page0, so Page0 gets no exit and only
        // PlayBtn gets an enter.
        var shared = looked == null || target == null ? null
            : Chain(looked).FirstOrDefault(a => Chain(target).Contains(a));
        // Exit handlers run before pointerEnter and looked change, so they still see the old
        // target.
        foreach (var go in Chain(looked).TakeWhile(g => g != shared))
            foreach (var h in go.GetComponents<IPointerExitHandler>()) h.OnPointerExit(pointer);
        pointer.pointerEnter = target;
        looked = target;
        // When either side is null, shared is null and the whole chain gets enter events, from the
        // object up to its root.
        foreach (var go in Chain(target).TakeWhile(g => g != shared))
            foreach (var h in go.GetComponents<IPointerEnterHandler>()) h.OnPointerEnter(pointer);
    }

    /// <summary>
    /// Lists the object first, then each parent up to the root, and returns an empty list for null.
    /// </summary>
    static List<GameObject> Chain(GameObject go)
    {
        var chain = new List<GameObject>();
        for (var t = go == null ? null : go.transform; t != null; t = t.parent) chain.Add(t.gameObject);
        return chain;
    }

    /// <summary>Looks at target for the time given, then away.</summary>
    public static void Gaze(GameObject target, float seconds = 2.1f, float x = 0f, float y = 0f)
    {
        // Every Gaze ends looking at nothing, so the target's exit handlers run before the next
        // Look.
        Look(target, x, y);
        Engine.Run(seconds);
        Look(null);
    }

    public static void Run(float seconds) { Engine.Run(seconds); }

    /// <summary>
    /// Fails with "timed out waiting for" plus the given text if done is not true within the given
    /// seconds, 60 by default.
    /// </summary>
    public static void Until(Func<bool> done, string what, float seconds = 60f)
    {
        Assert.True(Engine.RunUntil(done, seconds), "timed out waiting for " + what);
    }
    #endregion

    #region scenes
    /// <summary>The first scene: its loader, then frames until it asks for the next scene.</summary>
    public static void Startup()
    {
        // The loader chooses the next scene by itself, and this returns once any scene name is
        // set.
        Engine.Load(Obj("Loader", null, typeof(DownloadColumnJson)));
        Until(() => Scene != string.Empty, "the startup catalogue");
    }

    /// <summary>
    /// Registers count group prefabs named prefix plus index. Each has four pages, Page0 to Page3,
    /// followed by a Title. Each page has a hidden Frame as child 0 and a hidden PlayBtn as child
    /// 1, which is the order Pick relies on.
    /// </summary>
    static void Groups(string prefix, int count, Type group, Type page, Type play)
    {
        for (int i = 0; i < count; i++)
        {
            var g = Prefab("Prefabs/" + prefix + i);
            g.AddComponent(group);
            g.AddComponent<BoxCollider>();
            for (int p = 0; p < 4; p++)
            {
                var pg = Obj("Page" + p, g, typeof(MeshRenderer), typeof(BoxCollider), page);
                Obj("Frame", pg).SetActive(false);
                Obj("PlayBtn", pg, typeof(BoxCollider), play).SetActive(false);
            }
            Obj("Title", g, typeof(MeshRenderer));
        }
    }

    public sealed class Hall
    {
        public GameObject Root, MainPage, Bg, Camera, Loading, DownloadManager;
        public Image Ring;
        public Text Page, TotalPage;
        /// <summary>
        /// Groups are read fresh on each call, so counts and indices reflect what is under MainPage
        /// at that moment.
        /// </summary>
        public List<GameObject> Groups { get { return Enumerable.Range(0, MainPage.transform.childCount).Select(i => MainPage.transform.GetChild(i).gameObject).ToList(); } }
        public GameObject Group(int i) { return Groups[i]; }
        /// <summary>
        /// Slot i is the group's child i. Only indices 0 to 3 are pages, because child 4 is the
        /// Title.
        /// </summary>
        public MainScenePage Slot(int group, int i) { return Group(group).transform.GetChild(i).GetComponent<MainScenePage>(); }
    }

    /// <summary>MainScene: the hall, its buttons and columns, the downloaders, the page counter and the loading animation.</summary>
    public static Hall MainScene()
    {
        // Registers thirteen group prefabs, Group0 to Group12, before the scripts can load them.
        Groups("Group", 13, typeof(MainScenePageGroup), typeof(MainScenePage), typeof(MainScenePlayBtn));
        Art<Material>("Material/day");
        Art<Material>("Material/night");
        var h = new Hall();
        h.Camera = Camera(out h.Ring);
        h.Root = Obj("Root", null, typeof(MainSceneHall));
        // The buttons are children of Root, so they activate with it, and Find sees each one only
        // while it is active.
        foreach (var name in new[] { "ChangeBgBtn", "Day", "Night", "LookUpBtn", "LookDownBtn", "LeftBtn", "RightBtn", "MainReturnBtn", "ResetBtn" })
            Obj(name, h.Root, typeof(BoxCollider));
        foreach (var name in new[] { "VipColumn", "CinemaColumn", "BeautyColumn", "ShowsColumn", "TourColumn", "SportsColumn" })
            Obj(name, h.Root, typeof(BoxCollider), typeof(MeshRenderer));
        h.MainPage = Obj("MainPage", h.Root);
        h.Bg = Obj("BG", h.Root, typeof(MeshRenderer));
        var hall = h.Root.GetComponent<MainSceneHall>();
        // BG and Root are the hall script's inspector fields.
        hall.BG = h.Bg;
        hall.Root = h.Root;
        // DownloadManager is a root of its own, so destroying Root when a video is picked leaves
        // it alive.
        h.DownloadManager = Obj("DownloadManager", null, typeof(DownloadManager));
        h.Loading = Obj("Loading", null, typeof(SpriteRenderer), typeof(MainSceneSpriteAnimation));
        var animation = h.Loading.GetComponent<MainSceneSpriteAnimation>();
        animation.animRenderer = h.Loading.GetComponent<SpriteRenderer>();
        animation.SpriteArray = new[] { Art<Sprite>("Loading/0"), Art<Sprite>("Loading/1"), Art<Sprite>("Loading/2") };
        // Page and TotalPage are the counter's child texts, and they are the texts the hall tests
        // read.
        var counter = Obj("PageCounter", null, typeof(UpdatePageCount));
        h.Page = Obj("Page", counter, typeof(Text)).GetComponent<Text>();
        h.TotalPage = Obj("TotalPage", counter, typeof(Text)).GetComponent<Text>();
        Engine.Load(h.Camera, h.Root, h.DownloadManager, Obj("DownloadAssetJson", null, typeof(DownloadAssetJson)),
            Obj("DownloadSeries", null, typeof(DownloadSeries)), h.Loading, counter);
        return h;
    }

    public sealed class Player
    {
        public GameObject Panel, Control, Camera, Backdrop, Root, Placeholder, ChangeBgButton, ResetButton, SelectionGrid;
        public MediaPlayer Media;
        public Material Screen;
        public Image Ring;
        /// <summary>
        /// Panel controls are looked up by name with FindChild. A wrong name returns null and then
        /// throws on .gameObject.
        /// </summary>
        public GameObject Button(string name) { return Panel.transform.FindChild(name).gameObject; }
        public Image ImageOf(string name) { return Button(name).GetComponent<Image>(); }
        public Text Label(string name) { return Button(name).GetComponent<Text>(); }
        public Slider Slider(string name) { return Button(name).GetComponent<Slider>(); }
        public GameObject Quality(string name) { return Button("ResolutionRelative").transform.FindChild(name).gameObject; }
        public GameObject ControlButton(string name) { return Control.transform.FindChild(name).gameObject; }

        /// <summary>Looks at a slider's background at a fraction of its width until its ring fires.</summary>
        public void GazeSlider(string slider, float fraction)
        {
            var s = Button(slider);
            // x is the world point at the given fraction across the slider's width. A 200-wide
            // slider at x 0 with fraction 0.75 gives 0 + 0.25 * 200 = 50.
            float x = s.transform.position.x + (fraction - 0.5f) * s.GetComponent<RectTransform>().sizeDelta.x;
            // The gaze goes to the slider's Background child, with the pointer at that point, for
            // 2.1 s.
            Gaze(s.transform.FindChild(slider + "Background").gameObject, 2.1f, x, s.transform.position.y);
        }
    }

    /// <summary>
    /// A player scene: the screen with its material, the shared panel of controls, the control bar,
    /// the backdrop and the placeholder. screen is "2DVideo/Plane", "3DVideo/Plane" or
    /// "360SphereVideo/Sphere"; the scripts and the bar's button names differ per scene.
    /// </summary>
    public static Player PlayerScene(string screen, Type panelScript, Type controlScript, string configue, string ret, float durationMs = 120000f)
    {
        // The art is registered before the scene objects, so it is in place when Engine.Load
        // starts the scripts.
        foreach (var name in new[] { "UI/Sprite/play", "UI/Sprite/pause" }) Art<Sprite>(name);
        foreach (var name in new[] { "MissURL", "Loading", "MissURL3D", "Loading3D" }) Art<Texture2D>("UI/NewPlayerPic/" + name);
        Art<Texture2D>("UI/Texture/Bar");
        Art<Texture2D>("UI/Texture/Home");
        var p = new Player();
        p.Camera = Camera(out p.Ring);
        // The screen root takes the first part of the screen path and its child takes the second;
        // "3DVideo/Plane" gives a root 3DVideo with a child Plane.
        var screenRoot = Obj(screen.Split('/')[0], null, typeof(MediaPlayer));
        p.Media = screenRoot.GetComponent<MediaPlayer>();
        // 120000 ms by default.
        p.Media.DurationMs = durationMs;
        p.Screen = Obj(screen.Split('/')[1], screenRoot, typeof(MeshRenderer)).GetComponent<MeshRenderer>().material;
        // The screen material starts with _Brightness at 0.8.
        p.Screen.SetFloat("_Brightness", 0.8f);
        p.Panel = Obj("Panel", null, panelScript);
        Obj("Background", p.Panel, typeof(Image));
        foreach (var name in new[] { "PlayBtn", "VolumeBtn", "ResolutionBtn", "LightnessBtn", "SelectionBtn" })
            Obj(name, p.Panel, typeof(Image), typeof(Button));
        var relative = Obj("ResolutionRelative", p.Panel);
        foreach (var name in new[] { "BiaoQingBtn", "GaoQingBtn", "ChaoQingBtn" }) Obj(name, relative, typeof(Image), typeof(Button));
        // Each slider sits 50 below the one before it: volume at -150, seek at -200 and lightness
        // at -250.
        float y = -100f;
        foreach (var name in new[] { "VolumeSlider", "VideoSeekSlider", "LightnessSlider" })
        {
            var slider = Obj(name, p.Panel, typeof(RectTransform), typeof(Slider));
            slider.GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 20f);
            slider.transform.localPosition = new Vector3(0f, y -= 50f, 0f);
            Obj(name + "Background", slider, typeof(Image));
            var handle = Obj("Handle", Obj("HandleSlideArea", slider, typeof(RectTransform)), typeof(RectTransform));
            handle.GetComponent<RectTransform>().sizeDelta = new Vector2(10f, 10f);
            // The handle starts at -100, the left end of the slider's 200 width.
            handle.transform.localPosition = new Vector3(-100f, 0f, 0f);
        }
        Obj("VideoCurrentTime", p.Panel, typeof(Text));
        Obj("VideoTotalTime", p.Panel, typeof(Text));
        var scroll = Obj("SelectionScrollView", p.Panel);
        p.SelectionGrid = Obj("Grid", Obj("Viewport", scroll));
        Obj("LeftBtn", scroll, typeof(Image));
        Obj("RightBtn", scroll, typeof(Image));
        // The panel script's private fields are set by reflection, as the inspector would set
        // them.
        var panel = Script(p.Panel, panelScript);
        Set(panel, "_mediaPlayer", p.Media);
        Set(panel, "_publicDampingImage", p.Ring);

        p.Control = Obj("ControlBar", null, controlScript);
        foreach (var name in new[] { configue, ret }) Obj(name, p.Control, typeof(Image), typeof(Button));
        Obj("ConfigueBtnImage", p.Control, typeof(Image));
        Obj("ReturnBtnImage", p.Control, typeof(Image));
        var control = Script(p.Control, controlScript);
        // FullScreenVideoControl takes the panel in _fullScreenScript, and the other control
        // scripts take it in _mainVideoPlayScript.
        Set(control, controlScript == typeof(FullScreenVideoControl) ? "_fullScreenScript" : "_mainVideoPlayScript", p.Panel);
        Set(control, "_publicDampingImage", p.Ring);

        p.Root = Obj("Root", null);
        p.Backdrop = Obj("Backdrop", p.Root, typeof(MeshRenderer));
        p.Placeholder = Obj("WaitOrNull", p.Root, typeof(MeshRenderer));
        // The backdrop and placeholder are under Root, so they activate along with it.
        Engine.Load(p.Camera, screenRoot, p.Panel, p.Control, p.Root);
        return p;
    }

    /// <summary>Video2DScene.</summary>
    public static Player TwoDScene(float durationMs = 120000f)
    {
        var p = PlayerScene("2DVideo/Plane", typeof(TwoDScreenVideoPlayNew), typeof(TwoDScreenVideoControl), "ConfigueBtn", "ReturnBtn", durationMs);
        // The 2D backdrop also carries ChangeTwoDBg.
        p.Backdrop.AddComponent<ChangeTwoDBg>();
        return PlaceholderBackdropAndReset(p, typeof(TwoDSceneMissUrl), typeof(TwoDSceneChangeBg), "ChangeTwoDBgBtn", typeof(ResetControl), "ResetButton");
    }

    /// <summary>Video3DScene.</summary>
    public static Player ThreeDScene(float durationMs = 120000f)
    {
        var p = PlayerScene("3DVideo/Plane", typeof(ThreeDSceneVideoPlayer), typeof(ThreeDSceneVideoControl), "ConfigueBtn3D", "ReturnBtn3D", durationMs);
        return PlaceholderBackdropAndReset(p, typeof(ThreeDSceneMissUrl), typeof(ThreeDChangeBg), "ChangeThreeDBgBtn", typeof(ResetControlThreeD), "ResetBtnThreeD");
    }

    /// <summary>The 2D and 3D scenes' placeholder, background button and reset button, each with its scene's own script.</summary>
    static Player PlaceholderBackdropAndReset(Player p, Type missUrl, Type changeBg, string changeBgButton, Type reset, string resetButton)
    {
        // Each of the three scripts sits on its own root, with its button as a child. Their fields
        // are set before the single Load at the end.
        var missUrlObj = Obj("MissUrl", null, missUrl);
        Set(Script(missUrlObj, missUrl), "WaitOrNull", p.Placeholder);
        var changeBgObj = Obj("ChangeBg", null, changeBg);
        Set(Script(changeBgObj, changeBg), "m_Bg", p.Backdrop);
        p.ChangeBgButton = Obj(changeBgButton, changeBgObj);
        var resetObj = Obj("Reset", null, reset);
        Set(Script(resetObj, reset), "Root", p.Root);
        Set(Script(resetObj, reset), "_Distance", 2f);
        p.ResetButton = Obj(resetButton, resetObj);
        Engine.Load(missUrlObj, changeBgObj, resetObj);
        return p;
    }

    /// <summary>FullScreenScene.</summary>
    public static Player FullScreenScene(float durationMs = 120000f)
    {
        var p = PlayerScene("360SphereVideo/Sphere", typeof(FullScreenVideoPlay), typeof(FullScreenVideoControl), "ConfigueBtn", "ReturnBtn", durationMs);
        var missUrl = Obj("MissUrl", null, typeof(MissUrlFS));
        // MissFullSceneUrl is set directly, since it is a public field.
        missUrl.GetComponent<MissUrlFS>().MissFullSceneUrl = p.Placeholder;
        Engine.Load(missUrl);
        return p;
    }

    /// <summary>Series2DScene, on the series that its opener stored.</summary>
    public static Player SeriesScene(float durationMs = 120000f)
    {
        // Registers the SeriesIndex prefab with a Text before the scene loads.
        var label = Prefab("Prefabs/SeriesIndex");
        label.AddComponent<Text>();
        return PlayerScene("2DVideo/Plane", typeof(SeriesScreenVideoPlay), typeof(SeriesScreenVideoControl), "ConfigueBtn", "ReturnBtn", durationMs);
    }

    /// <summary>
    /// Stores a series as whoever opens TVScene would: episodes with three qualities and a
    /// screenshot whose width is 150 plus the episode's number.
    /// </summary>
    public static List<Data.SeriesVideoInfo> StoreSeries(string name, int episodes)
    {
        // Episodes are numbered from 1, so episode 3 gets a screenshot width of 153 and addresses
        // under /series/3/.
        var list = Enumerable.Range(1, episodes).Select(i => new Data.SeriesVideoInfo
        {
            videoScreenShootURL = "http://images.contentapi.example/series/ep" + i + ".jpg?imageView2/w/" + (150 + i) + "/h/250",
            videoUrl = new Data.VideoInfo
            {
                biaoQing = "http://vod.contentapi.example/series/" + i + "/sd.mp4",
                gaoQing = "http://vod.contentapi.example/series/" + i + "/hd.mp4",
                chaoQing = "http://vod.contentapi.example/series/" + i + "/source.mp4",
            },
        }).ToList();
        // Replaces any series stored under the same name, and sets SeriesName to point at this
        // list.
        Data.Instance.SeriesVideoInfoDic[name] = list;
        UIStateCenter.Instance.SeriesName = name;
        return list;
    }

    /// <summary>
    /// Slot names in order. TVScene gives each slot a child named the slot plus PlayImage, for
    /// example OnePlayImage.
    /// </summary>
    public static readonly string[] Slots = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight" };

    /// <summary>TVScene: the eight episode slots with their play overlays, the paging buttons and labels.</summary>
    public static GameObject TVScene()
    {
        Art<Material>("Material/day");
        Art<Material>("Material/night");
        Image ring;
        var camera = Camera(out ring);
        camera.AddComponent<TVSceneVRModel>();
        var root = Obj("TVHall", null, typeof(TVScreenHall));
        foreach (var name in new[] { "TVBack", "TVLast", "TVNext" }) Obj(name, root, typeof(Image));
        foreach (var slot in Slots) Obj(slot + "PlayImage", Obj(slot, root, typeof(Image)), typeof(Image));
        foreach (var name in new[] { "Title", "UpdateSet", "TotalCount", "CurrentPageIndex", "TotalPageCount" }) Obj(name, root, typeof(Text));
        var hall = root.GetComponent<TVScreenHall>();
        // The ring and BG are handed to the hall script directly, since those fields are public.
        hall._publicDampingImage = ring;
        hall.BG = Obj("BG", root, typeof(MeshRenderer));
        Engine.Load(camera, root, Obj("DownloadSeries", null, typeof(DownloadSeries)));
        return root;
    }

    /// <summary>The tutorial scene: its hall with the four arrows and MainPage, and the three group prefabs.</summary>
    public static GameObject TutorialScene()
    {
        // Registers three tutorial group prefabs, TutorialGroup0 to TutorialGroup2, built the same
        // way as the hall's groups.
        Groups("TutorialGroup", 3, typeof(TutorialScenePageGroup), typeof(TutorialScenePage), typeof(TutorialScenePlayBtn));
        Art<Texture2D>("UI/Texture/banner5");
        Art<Texture2D>("UI/Texture/banner6");
        Image ring;
        var camera = Camera(out ring);
        var root = Obj("Tutorial", null, typeof(TutorialSceneHall));
        // Here the arrows and MainPage carry no collider, unlike the hall's buttons.
        foreach (var name in new[] { "LookUpBtn", "LookDownBtn", "LeftBtn", "RightBtn", "MainPage" }) Obj(name, root);
        Engine.Load(camera, root);
        return root;
    }
    #endregion
}
