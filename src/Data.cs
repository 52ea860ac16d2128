/*
 * Builds the in-memory catalogue of video categories that the rest of the program reads through
 * Data.Instance. The constructor runs three setup steps. AddVideoType gives every sub-category its
 * own empty VideoData lists, files them in VideoTypeDic under a top-level key such as "Sports" and
 * a dotted sub-key such as "Sports.Football", and records an integer for each dotted key in
 * VideoTypeToIntDic. InitColumnTypeConvertDic maps Chinese labels onto those same English keys,
 * and InitColumnJsonHasDownloadDic sets a per-column downloaded flag to false. Because VideoData
 * is a struct holding list references, a private field and its dictionary entry share the same
 * lists, so items appended through either one are visible through both.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every table is a public instance field. A caller that constructs its own Data with new gets a
/// separate set of tables, independent of the one behind Instance.
/// </summary>
public class Data
{
	/// <summary>
	/// Set on the first read of Instance. Nothing in this class sets it back to null, so every
	/// later read returns the same object.
	/// </summary>
	private static Data _instance;

	/// <summary>
	/// These member names become the top-level keys of VideoTypeDic and ColumnJsonHasDownloadDic
	/// through ToString. Renaming a member therefore changes the string that callers must use as a
	/// key.
	/// </summary>
	public enum VideoType
	{
		Vip,
		Cinema,
		Beauty,
		Shows,
		Tour,
		Sports,
		Live
	}

	/// <summary>
	/// The declaration order fixes each member's underlying value, and the literals passed to
	/// AddVideoTypeToInt for Vip equal those values: LatestOnline 0, Recommand 1, HotRecommand 2,
	/// FourK 3, FullScreen 4, ThreeD 5. Reordering members would put the enum out of step with
	/// those literals.
	/// </summary>
	public enum Vip
	{
		LatestOnline,
		Recommand,
		HotRecommand,
		FourK,
		FullScreen,
		ThreeD
	}

	/// <summary>
	/// The declaration order gives Fiction 0, Recommand 1, Jingsong 2 and so on up to Subject 8.
	/// These are the same numbers that AddVideoType writes into VideoTypeToIntDic for the Cinema
	/// sub-keys.
	/// </summary>
	public enum Cinema
	{
		Fiction,
		Recommand,
		Jingsong,
		City,
		Juji,
		Animation,
		Education,
		Pianhua,
		Subject
	}

	/// <summary>
	/// Xingan 0, Recommand 1, Yuzhai 2, Qingchun 3, Star 4, Show 5, matching the literals in
	/// AddVideoType. The trailing comma after Show adds no member.
	/// </summary>
	public enum Beauty
	{
		Xingan,
		Recommand,
		Yuzhai,
		Qingchun,
		Star,
		Show,
	}


	/// <summary>
	/// Entertainment 0, Recommand 1, Music 2, Master 3, Column 4, News 5. These equal the numbers
	/// AddVideoType records for the Shows sub-keys.
	/// </summary>
	public enum Shows
	{
		Entertainment,
		Recommand,
		Music,
		Master,
		Column,
		News
	}

	/// <summary>
	/// Scenery 0, Recommand 1, Humanity 2, Quwan 3, Life 4, Food 5, matching the literals in
	/// AddVideoType.
	/// </summary>
	public enum Tour
	{
		Scenery,
		Recommand,
		Humanity,
		Quwan,
		Life,
		Food,
	}

	/// <summary>
	/// Thirteen members valued 0 to 12. For example, Football is 6, Competition 10 and LimitSports
	/// 12, the same numbers AddVideoType stores for those sub-keys.
	/// </summary>
	public enum Sports
	{
		Billiards,
		Recommand,
		Dance,
		Boxing,
		GameCompetition,
		SportsEntertainment,
		Football,
		Basketball,
		Golf,
		Fishing,
		Competition,
		Highlights,
		LimitSports,
	}

	// 直播: the live TV categories that JsonHD fills.
	public enum Live
	{
		CCTV,
		Professional,
		Local,
		Satellite,
		Minority
	}

	/// <summary>
	/// The outer key is a VideoType name such as "Cinema". The inner key is that name, a dot and a
	/// sub-category name, as in "Cinema.Fiction". AddVideoType builds it once with seven outer
	/// keys, Live included. Each inner value is a copy of the matching private struct field and
	/// carries the same list objects.
	/// </summary>
	public Dictionary<string, Dictionary<string, VideoData>> VideoTypeDic;

	/// <summary>
	/// One VideoData per sub-category. These are struct fields, so their lists stay null until
	/// AddVideoType assigns them. Any copy of a field taken before that point holds null lists.
	/// </summary>
	private VideoData Vip_FourK_data, Vip_LatestOnline_data, Vip_HotRecommand_data, Vip_FullScreen_data, Vip_Recommand_data, Vip_ThreeD_data,
		Cinema_Fiction_data, Cinema_Jingsong_data, Cinema_City_data, Cinema_Juji_data, Cinema_Animation_data, Cinema_Education_data, Cinema_Pianhua_data, Cinema_Subject_data, Cinema_Recommand_data,
		Beauty_Qingchun_data, Beauty_Recommand_data, Beauty_Yuzhai_data, Beauty_Xingan_data, Beauty_Star_data, Beauty_Show_data,
		Shows_Entertainment_data, Shows_Music_data, Shows_Master_data, Shows_Column_data, Shows_News_data, Shows_Recommand_data,
		Tour_Scenery_data, Tour_Humanity_data, Tour_Quwan_data, Tour_Life_data, Tour_Recommand_data, Tour_Food_data,
		Sports_Billiards_data, Sports_Dance_data, Sports_Boxing_data, Sports_GameCompetition_data, Sports_SportsEntertainment_data, Sports_Football_data,
		Sports_Basketball_data, Sports_Golf_data, Sports_Fishing_data, Sports_Competition_data, Sports_Highlights_data, Sports_LimitSports_data, Sports_Recommand_data;
	/// <summary>
	/// The five Live sub-categories have the same shape. They get entries in VideoTypeDic but no
	/// number in VideoTypeToIntDic.
	/// </summary>
	private VideoData Live_CCTV_data, Live_Professional_data, Live_Local_data, Live_Satellite_data, Live_Minority_data;

	/// <summary>
	/// Maps a dotted sub-key to an integer that equals the sub-category's enum value. For example,
	/// "Sports.Football" gives 6, which is (int)Sports.Football. It holds no Live sub-key and no
	/// bare top-level key.
	/// </summary>
	public Dictionary<string, int> VideoTypeToIntDic = new Dictionary<string, int>();
	public Dictionary<string, SeriesList> SeriesDic = new Dictionary<string, SeriesList>();
	/// <summary>
	/// Within this class the only writer is AddSeriesNameDic, which keeps the first list stored for
	/// a series name.
	/// </summary>
	public Dictionary<string, List<SeriesVideoInfo>> SeriesVideoInfoDic = new Dictionary<string, List<SeriesVideoInfo>>();


	/// <summary>
	/// Maps a Chinese label to an English key. Top-level labels map to a bare VideoType name, so
	/// "体育" gives "Sports". Dotted labels give the same dotted keys VideoTypeDic uses, so "体育.足球"
	/// gives "Sports.Football", and a converted label can index the inner dictionary directly.
	/// </summary>
	public Dictionary<string, string> VideoTypeConvertDic = new Dictionary<string, string>();
	/// <summary>
	/// Holds a downloaded flag per top-level column, all false at start. It has six keys and Live
	/// is not among them, so reading "Live" through the indexer would throw KeyNotFoundException;
	/// TryGetValue or ContainsKey avoids that.
	/// </summary>
	public Dictionary<string, bool> ColumnJsonHasDownloadDic = new Dictionary<string, bool>();

	/// <summary>
	/// Assigning this struct copies its three list references, not the lists themselves. Appending
	/// through any copy is seen through all of them, but assigning a new list on one copy changes
	/// only that copy.
	/// </summary>
	public struct VideoData
	{
		/// <summary>
		/// AddVideoType gives each of these three lists a fresh empty instance for every
		/// sub-category, so no two sub-categories share a list.
		/// </summary>
		public List<string> videoScreenShootURL;
		public List<int> videoSourceType;
		public List<VideoInfo> videoInfo;
	}

	/// <summary>
	/// Four URL strings, one per quality level named by the fields. In a default instance all four
	/// are null.
	/// </summary>
	public struct VideoInfo
	{
		public string biaoQing;
		public string gaoQing;
		public string chaoQing;
		public string shouJi;
	}

	/// <summary>
	/// One series: a name, a poster URL and its entry list. The list is null until whoever builds
	/// the struct assigns it.
	/// </summary>
	public struct SingleSeries
	{
		public string seriesName;
		public string seriesPosterUrl;
		public List<SeriesVideoInfo> seriesVideoInfoList;
	}

	/// <summary>
	/// Wraps a list of series so that SeriesDic can map one key to a whole group. The list is null
	/// in a default instance.
	/// </summary>
	public struct SeriesList
	{
		public List<SingleSeries> singleSeriesList;
	}

	/// <summary>
	/// One entry in a series: a single screenshot URL plus the set of quality URLs held in
	/// VideoInfo.
	/// </summary>
	public struct SeriesVideoInfo
	{
		public string videoScreenShootURL;
		public VideoInfo videoUrl;//不同画质对应的URL

	}

	/// <summary>
	/// The three steps write to separate dictionaries, so their relative order does not change the
	/// result. Each runs once per instance. A second run of InitColumnJsonHasDownloadDic would
	/// throw, because it calls Add directly.
	/// </summary>
	public Data()
	{
		AddVideoType();
		InitColumnTypeConvertDic();
		InitColumnJsonHasDownloadDic();
	}

	/// <summary>
	/// The first read pays for building every table through the constructor. Later reads return the
	/// cached object without rebuilding anything.
	/// </summary>
	public static Data Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Data();
			}
			return _instance;
		}
	}


	/// <summary>
	/// The first English name registered for a label wins. A repeated label is ignored, whereas a
	/// plain Dictionary.Add would throw ArgumentException.
	/// </summary>
	void AddVideoTypeConvertDic(string chineseName, string englishName)
	{
		if (!VideoTypeConvertDic.ContainsKey(chineseName))
		{
			VideoTypeConvertDic.Add(chineseName, englishName);
		}
	}

	/// <summary>
	/// Same first-wins rule for the index table. A repeated sub-key keeps the number it was first
	/// given.
	/// </summary>
	void AddVideoTypeToInt(string type, int value)
	{
		if (!VideoTypeToIntDic.ContainsKey(type))
		{
			VideoTypeToIntDic.Add(type, value);
		}
	}

	/// <summary>
	/// Stores the caller's list object itself, so later changes to that list show up through
	/// SeriesVideoInfoDic. A second call with the same name leaves the first list in place.
	/// </summary>
	void AddSeriesNameDic(string seriesName, List<SeriesVideoInfo> list)
	{
		if (!SeriesVideoInfoDic.ContainsKey(seriesName))
		{
			SeriesVideoInfoDic.Add(seriesName, list);
		}
	}


	/// <summary>
	/// Every English value is built from the enum names with a dot between parts. The results
	/// therefore always take the same form as the keys in VideoTypeDic, and renaming an enum member
	/// changes both together.
	/// </summary>
	void InitColumnTypeConvertDic()
	{
		// Bare top-level labels map to a bare VideoType name. "VIP" maps to "Vip" and the comparer
		// is case-sensitive, so callers must pass the label exactly as written here.
		AddVideoTypeConvertDic("VIP", VideoType.Vip.ToString());
		AddVideoTypeConvertDic("影视", VideoType.Cinema.ToString());
		AddVideoTypeConvertDic("女神", VideoType.Beauty.ToString());
		AddVideoTypeConvertDic("综艺", VideoType.Shows.ToString());
		AddVideoTypeConvertDic("旅游", VideoType.Tour.ToString());
		AddVideoTypeConvertDic("体育", VideoType.Sports.ToString());

		// The text after the dot in a label need not match the enum name. "VIP.3D" becomes
		// "Vip.ThreeD", "VIP.4K" becomes "Vip.FourK", and "VIP.全景" becomes "Vip.FullScreen".
		AddVideoTypeConvertDic("VIP.3D", VideoType.Vip.ToString() + "." + Vip.ThreeD.ToString());
		AddVideoTypeConvertDic("VIP.4K", VideoType.Vip.ToString() + "." + Vip.FourK.ToString());
		AddVideoTypeConvertDic("VIP.全景", VideoType.Vip.ToString() + "." + Vip.FullScreen.ToString());
		AddVideoTypeConvertDic("VIP.最新上线", VideoType.Vip.ToString() + "." + Vip.LatestOnline.ToString());
		AddVideoTypeConvertDic("VIP.热门推荐", VideoType.Vip.ToString() + "." + Vip.HotRecommand.ToString());
		AddVideoTypeConvertDic("VIP.推荐", VideoType.Vip.ToString() + "." + Vip.Recommand.ToString());

		// Cinema sub-labels. For example, "影视.科幻" becomes "Cinema.Fiction" and "影视.推荐" becomes
		// "Cinema.Recommand".
		AddVideoTypeConvertDic("影视.科幻", VideoType.Cinema.ToString() + "." + Cinema.Fiction.ToString());
		AddVideoTypeConvertDic("影视.惊悚", VideoType.Cinema.ToString() + "." + Cinema.Jingsong.ToString());
		AddVideoTypeConvertDic("影视.剧集", VideoType.Cinema.ToString() + "." + Cinema.Juji.ToString());
		AddVideoTypeConvertDic("影视.都市", VideoType.Cinema.ToString() + "." + Cinema.City.ToString());
		AddVideoTypeConvertDic("影视.动画", VideoType.Cinema.ToString() + "." + Cinema.Animation.ToString());
		AddVideoTypeConvertDic("影视.教育", VideoType.Cinema.ToString() + "." + Cinema.Education.ToString());
		AddVideoTypeConvertDic("影视.片花", VideoType.Cinema.ToString() + "." + Cinema.Pianhua.ToString());
		AddVideoTypeConvertDic("影视.专题", VideoType.Cinema.ToString() + "." + Cinema.Subject.ToString());
		AddVideoTypeConvertDic("影视.推荐", VideoType.Cinema.ToString() + "." + Cinema.Recommand.ToString());

		// Beauty sub-labels, registered in a different order from the enum. Add order has no
		// effect on lookups.
		AddVideoTypeConvertDic("女神.性感", VideoType.Beauty.ToString() + "." + Beauty.Xingan.ToString());
		AddVideoTypeConvertDic("女神.御宅", VideoType.Beauty.ToString() + "." + Beauty.Yuzhai.ToString());
		AddVideoTypeConvertDic("女神.清纯", VideoType.Beauty.ToString() + "." + Beauty.Qingchun.ToString());
		AddVideoTypeConvertDic("女神.明星", VideoType.Beauty.ToString() + "." + Beauty.Star.ToString());
		AddVideoTypeConvertDic("女神.秀场", VideoType.Beauty.ToString() + "." + Beauty.Show.ToString());
		AddVideoTypeConvertDic("女神.推荐", VideoType.Beauty.ToString() + "." + Beauty.Recommand.ToString());

		// Shows sub-labels. "综艺.栏目" becomes "Shows.Column", which is also a key in the Shows inner
		// dictionary of VideoTypeDic.
		AddVideoTypeConvertDic("综艺.娱乐", VideoType.Shows.ToString() + "." + Shows.Entertainment.ToString());
		AddVideoTypeConvertDic("综艺.音乐", VideoType.Shows.ToString() + "." + Shows.Music.ToString());
		AddVideoTypeConvertDic("综艺.大咖", VideoType.Shows.ToString() + "." + Shows.Master.ToString());
		AddVideoTypeConvertDic("综艺.栏目", VideoType.Shows.ToString() + "." + Shows.Column.ToString());
		AddVideoTypeConvertDic("综艺.资讯", VideoType.Shows.ToString() + "." + Shows.News.ToString());
		AddVideoTypeConvertDic("综艺.推荐", VideoType.Shows.ToString() + "." + Shows.Recommand.ToString());

		// Tour sub-labels. Every enum member has a label, for example "旅游.美食" becomes "Tour.Food".
		AddVideoTypeConvertDic("旅游.风景", VideoType.Tour.ToString() + "." + Tour.Scenery.ToString());
		AddVideoTypeConvertDic("旅游.人文", VideoType.Tour.ToString() + "." + Tour.Humanity.ToString());
		AddVideoTypeConvertDic("旅游.趣玩", VideoType.Tour.ToString() + "." + Tour.Quwan.ToString());
		AddVideoTypeConvertDic("旅游.生活", VideoType.Tour.ToString() + "." + Tour.Life.ToString());
		AddVideoTypeConvertDic("旅游.美食", VideoType.Tour.ToString() + "." + Tour.Food.ToString());
		AddVideoTypeConvertDic("旅游.推荐", VideoType.Tour.ToString() + "." + Tour.Recommand.ToString());


		// Sports sub-labels, thirteen of them, one per Sports member. For example, "体育.足球" becomes
		// "Sports.Football".
		AddVideoTypeConvertDic("体育.台球", VideoType.Sports.ToString() + "." + Sports.Billiards.ToString());
		AddVideoTypeConvertDic("体育.舞蹈", VideoType.Sports.ToString() + "." + Sports.Dance.ToString());
		AddVideoTypeConvertDic("体育.拳击", VideoType.Sports.ToString() + "." + Sports.Boxing.ToString());
		AddVideoTypeConvertDic("体育.游戏竞技", VideoType.Sports.ToString() + "." + Sports.GameCompetition.ToString());
		AddVideoTypeConvertDic("体育.体育娱乐", VideoType.Sports.ToString() + "." + Sports.SportsEntertainment.ToString());
		AddVideoTypeConvertDic("体育.足球", VideoType.Sports.ToString() + "." + Sports.Football.ToString());
		AddVideoTypeConvertDic("体育.篮球", VideoType.Sports.ToString() + "." + Sports.Basketball.ToString());
		AddVideoTypeConvertDic("体育.高尔夫", VideoType.Sports.ToString() + "." + Sports.Golf.ToString());
		AddVideoTypeConvertDic("体育.钓鱼", VideoType.Sports.ToString() + "." + Sports.Fishing.ToString());
		AddVideoTypeConvertDic("体育.赛事", VideoType.Sports.ToString() + "." + Sports.Competition.ToString());
		AddVideoTypeConvertDic("体育.精彩集锦", VideoType.Sports.ToString() + "." + Sports.Highlights.ToString());
		AddVideoTypeConvertDic("体育.极限运动", VideoType.Sports.ToString() + "." + Sports.LimitSports.ToString());
		AddVideoTypeConvertDic("体育.推荐", VideoType.Sports.ToString() + "." + Sports.Recommand.ToString());

		// Live gets a top-level label and five sub-labels here, even though
		// ColumnJsonHasDownloadDic has no flag for it.
		AddVideoTypeConvertDic("直播", VideoType.Live.ToString());
		AddVideoTypeConvertDic("直播.央视频道", VideoType.Live.ToString() + "." + Live.CCTV.ToString());
		AddVideoTypeConvertDic("直播.专业频道", VideoType.Live.ToString() + "." + Live.Professional.ToString());
		AddVideoTypeConvertDic("直播.本地频道", VideoType.Live.ToString() + "." + Live.Local.ToString());
		AddVideoTypeConvertDic("直播.卫视频道", VideoType.Live.ToString() + "." + Live.Satellite.ToString());
		AddVideoTypeConvertDic("直播.民语频道", VideoType.Live.ToString() + "." + Live.Minority.ToString());
	}


	/// <summary>
	/// Lists must be allocated before VideoTypeDic is built. The dictionary initializer copies each
	/// struct field, and a copy taken earlier would keep null lists that a later assignment on the
	/// field could not reach.
	/// </summary>
	void AddVideoType()
	{
		//VIP
		Vip_Recommand_data.videoScreenShootURL = new List<string>();
		// Each assignment writes straight into the field because it is a field, not a copy. Doing
		// the same through a local copy of the struct would leave the field's lists null.
		Vip_Recommand_data.videoSourceType = new List<int>();
		Vip_Recommand_data.videoInfo = new List<VideoInfo>();

		Vip_ThreeD_data.videoScreenShootURL = new List<string>();
		Vip_ThreeD_data.videoSourceType = new List<int>();
		Vip_ThreeD_data.videoInfo = new List<VideoInfo>();

		Vip_FourK_data.videoScreenShootURL = new List<string>();
		Vip_FourK_data.videoSourceType = new List<int>();
		Vip_FourK_data.videoInfo = new List<VideoInfo>();

		Vip_FullScreen_data.videoScreenShootURL = new List<string>();
		Vip_FullScreen_data.videoSourceType = new List<int>();
		Vip_FullScreen_data.videoInfo = new List<VideoInfo>();

		Vip_LatestOnline_data.videoScreenShootURL = new List<string>();
		Vip_LatestOnline_data.videoSourceType = new List<int>();
		Vip_LatestOnline_data.videoInfo = new List<VideoInfo>();

		Vip_HotRecommand_data.videoScreenShootURL = new List<string>();
		Vip_HotRecommand_data.videoSourceType = new List<int>();
		Vip_HotRecommand_data.videoInfo = new List<VideoInfo>();

		//影视
		Cinema_Fiction_data.videoScreenShootURL = new List<string>();
		Cinema_Fiction_data.videoSourceType = new List<int>();
		Cinema_Fiction_data.videoInfo = new List<VideoInfo>();

		Cinema_Jingsong_data.videoScreenShootURL = new List<string>();
		Cinema_Jingsong_data.videoSourceType = new List<int>();
		Cinema_Jingsong_data.videoInfo = new List<VideoInfo>();

		Cinema_City_data.videoScreenShootURL = new List<string>();
		Cinema_City_data.videoSourceType = new List<int>();
		Cinema_City_data.videoInfo = new List<VideoInfo>();

		Cinema_Juji_data.videoScreenShootURL = new List<string>();
		Cinema_Juji_data.videoSourceType = new List<int>();
		Cinema_Juji_data.videoInfo = new List<VideoInfo>();

		Cinema_Animation_data.videoScreenShootURL = new List<string>();
		Cinema_Animation_data.videoSourceType = new List<int>();
		Cinema_Animation_data.videoInfo = new List<VideoInfo>();

		Cinema_Education_data.videoScreenShootURL = new List<string>();
		Cinema_Education_data.videoSourceType = new List<int>();
		Cinema_Education_data.videoInfo = new List<VideoInfo>();

		Cinema_Pianhua_data.videoScreenShootURL = new List<string>();
		Cinema_Pianhua_data.videoSourceType = new List<int>();
		Cinema_Pianhua_data.videoInfo = new List<VideoInfo>();

		Cinema_Subject_data.videoScreenShootURL = new List<string>();
		Cinema_Subject_data.videoSourceType = new List<int>();
		Cinema_Subject_data.videoInfo = new List<VideoInfo>();

		Cinema_Recommand_data.videoScreenShootURL = new List<string>();
		Cinema_Recommand_data.videoSourceType = new List<int>();
		Cinema_Recommand_data.videoInfo = new List<VideoInfo>();

		//女神
		Beauty_Xingan_data.videoScreenShootURL = new List<string>();
		Beauty_Xingan_data.videoSourceType = new List<int>();
		Beauty_Xingan_data.videoInfo = new List<VideoInfo>();

		Beauty_Yuzhai_data.videoScreenShootURL = new List<string>();
		Beauty_Yuzhai_data.videoSourceType = new List<int>();
		Beauty_Yuzhai_data.videoInfo = new List<VideoInfo>();

		Beauty_Qingchun_data.videoScreenShootURL = new List<string>();
		Beauty_Qingchun_data.videoSourceType = new List<int>();
		Beauty_Qingchun_data.videoInfo = new List<VideoInfo>();

		Beauty_Show_data.videoScreenShootURL = new List<string>();
		Beauty_Show_data.videoSourceType = new List<int>();
		Beauty_Show_data.videoInfo = new List<VideoInfo>();

		Beauty_Star_data.videoScreenShootURL = new List<string>();
		Beauty_Star_data.videoSourceType = new List<int>();
		Beauty_Star_data.videoInfo = new List<VideoInfo>();

		Beauty_Recommand_data.videoScreenShootURL = new List<string>();
		Beauty_Recommand_data.videoSourceType = new List<int>();
		Beauty_Recommand_data.videoInfo = new List<VideoInfo>();

		//综艺
		Shows_Entertainment_data.videoScreenShootURL = new List<string>();
		Shows_Entertainment_data.videoSourceType = new List<int>();
		Shows_Entertainment_data.videoInfo = new List<VideoInfo>();

		Shows_Music_data.videoScreenShootURL = new List<string>();
		Shows_Music_data.videoSourceType = new List<int>();
		Shows_Music_data.videoInfo = new List<VideoInfo>();

		Shows_Master_data.videoScreenShootURL = new List<string>();
		Shows_Master_data.videoSourceType = new List<int>();
		Shows_Master_data.videoInfo = new List<VideoInfo>();

		Shows_Column_data.videoScreenShootURL = new List<string>();
		Shows_Column_data.videoSourceType = new List<int>();
		Shows_Column_data.videoInfo = new List<VideoInfo>();

		Shows_News_data.videoScreenShootURL = new List<string>();
		Shows_News_data.videoSourceType = new List<int>();
		Shows_News_data.videoInfo = new List<VideoInfo>();

		Shows_Recommand_data.videoScreenShootURL = new List<string>();
		Shows_Recommand_data.videoSourceType = new List<int>();
		Shows_Recommand_data.videoInfo = new List<VideoInfo>();

		//旅游
		Tour_Scenery_data.videoScreenShootURL = new List<string>();
		Tour_Scenery_data.videoSourceType = new List<int>();
		Tour_Scenery_data.videoInfo = new List<VideoInfo>();

		Tour_Humanity_data.videoScreenShootURL = new List<string>();
		Tour_Humanity_data.videoSourceType = new List<int>();
		Tour_Humanity_data.videoInfo = new List<VideoInfo>();

		Tour_Quwan_data.videoScreenShootURL = new List<string>();
		Tour_Quwan_data.videoSourceType = new List<int>();
		Tour_Quwan_data.videoInfo = new List<VideoInfo>();

		Tour_Life_data.videoScreenShootURL = new List<string>();
		Tour_Life_data.videoSourceType = new List<int>();
		Tour_Life_data.videoInfo = new List<VideoInfo>();

		Tour_Food_data.videoScreenShootURL = new List<string>();
		Tour_Food_data.videoSourceType = new List<int>();
		Tour_Food_data.videoInfo = new List<VideoInfo>();

		Tour_Recommand_data.videoScreenShootURL = new List<string>();
		Tour_Recommand_data.videoSourceType = new List<int>();
		Tour_Recommand_data.videoInfo = new List<VideoInfo>();

		//体育
		Sports_Billiards_data.videoScreenShootURL = new List<string>();
		Sports_Billiards_data.videoSourceType = new List<int>();
		Sports_Billiards_data.videoInfo = new List<VideoInfo>();

		Sports_Dance_data.videoScreenShootURL = new List<string>();
		Sports_Dance_data.videoSourceType = new List<int>();
		Sports_Dance_data.videoInfo = new List<VideoInfo>();

		Sports_Boxing_data.videoScreenShootURL = new List<string>();
		Sports_Boxing_data.videoSourceType = new List<int>();
		Sports_Boxing_data.videoInfo = new List<VideoInfo>();

		Sports_GameCompetition_data.videoScreenShootURL = new List<string>();
		Sports_GameCompetition_data.videoSourceType = new List<int>();
		Sports_GameCompetition_data.videoInfo = new List<VideoInfo>();

		Sports_SportsEntertainment_data.videoScreenShootURL = new List<string>();
		Sports_SportsEntertainment_data.videoSourceType = new List<int>();
		Sports_SportsEntertainment_data.videoInfo = new List<VideoInfo>();

		Sports_Football_data.videoScreenShootURL = new List<string>();
		Sports_Football_data.videoSourceType = new List<int>();
		Sports_Football_data.videoInfo = new List<VideoInfo>();

		Sports_Basketball_data.videoScreenShootURL = new List<string>();
		Sports_Basketball_data.videoSourceType = new List<int>();
		Sports_Basketball_data.videoInfo = new List<VideoInfo>();

		Sports_Golf_data.videoScreenShootURL = new List<string>();
		Sports_Golf_data.videoSourceType = new List<int>();
		Sports_Golf_data.videoInfo = new List<VideoInfo>();

		Sports_Fishing_data.videoScreenShootURL = new List<string>();
		Sports_Fishing_data.videoSourceType = new List<int>();
		Sports_Fishing_data.videoInfo = new List<VideoInfo>();

		Sports_Competition_data.videoScreenShootURL = new List<string>();
		Sports_Competition_data.videoSourceType = new List<int>();
		Sports_Competition_data.videoInfo = new List<VideoInfo>();

		Sports_Highlights_data.videoScreenShootURL = new List<string>();
		Sports_Highlights_data.videoSourceType = new List<int>();
		Sports_Highlights_data.videoInfo = new List<VideoInfo>();

		Sports_LimitSports_data.videoScreenShootURL = new List<string>();
		Sports_LimitSports_data.videoSourceType = new List<int>();
		Sports_LimitSports_data.videoInfo = new List<VideoInfo>();

		Sports_Recommand_data.videoScreenShootURL = new List<string>();
		Sports_Recommand_data.videoSourceType = new List<int>();
		Sports_Recommand_data.videoInfo = new List<VideoInfo>();

		//直播
		Live_CCTV_data.videoScreenShootURL = new List<string>();
		Live_CCTV_data.videoSourceType = new List<int>();
		Live_CCTV_data.videoInfo = new List<VideoInfo>();

		Live_Professional_data.videoScreenShootURL = new List<string>();
		Live_Professional_data.videoSourceType = new List<int>();
		Live_Professional_data.videoInfo = new List<VideoInfo>();

		Live_Local_data.videoScreenShootURL = new List<string>();
		Live_Local_data.videoSourceType = new List<int>();
		Live_Local_data.videoInfo = new List<VideoInfo>();

		Live_Satellite_data.videoScreenShootURL = new List<string>();
		Live_Satellite_data.videoSourceType = new List<int>();
		Live_Satellite_data.videoInfo = new List<VideoInfo>();

		Live_Minority_data.videoScreenShootURL = new List<string>();
		Live_Minority_data.videoSourceType = new List<int>();
		Live_Minority_data.videoInfo = new List<VideoInfo>();

		// The collection initializer calls Add for every pair, so a repeated key anywhere here
		// would throw ArgumentException during construction. Each value stored is a struct copy
		// that shares its field's lists.
		VideoTypeDic = new Dictionary<string, Dictionary<string, VideoData>>()
			{
				{
					VideoType.Cinema.ToString(), new Dictionary<string, VideoData>()
					{
						{ VideoType.Cinema.ToString() + "." + Cinema.Fiction.ToString(),Cinema_Fiction_data },
						{ VideoType.Cinema.ToString() + "." + Cinema.Jingsong.ToString(),Cinema_Jingsong_data },
						{ VideoType.Cinema.ToString() + "." + Cinema.City.ToString(),Cinema_City_data },
						{ VideoType.Cinema.ToString() + "." + Cinema.Juji.ToString(),Cinema_Juji_data },
						{ VideoType.Cinema.ToString() + "." + Cinema.Animation.ToString(),Cinema_Animation_data },
						{ VideoType.Cinema.ToString() + "." + Cinema.Education.ToString(),Cinema_Education_data },
						{ VideoType.Cinema.ToString() + "." + Cinema.Pianhua.ToString(),Cinema_Pianhua_data },
						{ VideoType.Cinema.ToString() + "." + Cinema.Subject.ToString(),Cinema_Subject_data },
						{ VideoType.Cinema.ToString() + "." + Cinema.Recommand.ToString(),Cinema_Recommand_data }
					}
				},
				{
					VideoType.Shows.ToString(), new Dictionary<string, VideoData>()
					{
						{ VideoType.Shows.ToString() + "." + Shows.Entertainment.ToString(),Shows_Entertainment_data },
						{ VideoType.Shows.ToString() + "." + Shows.Music.ToString(),Shows_Music_data },
						{ VideoType.Shows.ToString() + "." + Shows.Master.ToString(),Shows_Master_data },
						{ VideoType.Shows.ToString() + "." + Shows.Column.ToString(),Shows_Column_data },
						{ VideoType.Shows.ToString() + "." + Shows.News.ToString(),Shows_News_data },
						{ VideoType.Shows.ToString() + "." + Shows.Recommand.ToString(),Shows_Recommand_data }
					}
				},
				{
					VideoType.Tour.ToString(), new Dictionary<string, VideoData>()
					{
						{ VideoType.Tour.ToString() + "." + Tour.Scenery.ToString(),Tour_Scenery_data },
						{ VideoType.Tour.ToString() + "." + Tour.Humanity.ToString(),Tour_Humanity_data },
						{ VideoType.Tour.ToString() + "." + Tour.Quwan.ToString(),Tour_Quwan_data },
						{ VideoType.Tour.ToString() + "." + Tour.Life.ToString(),Tour_Life_data },
						{ VideoType.Tour.ToString() + "." + Tour.Food.ToString(),Tour_Food_data },
						{ VideoType.Tour.ToString() + "." + Tour.Recommand.ToString(),Tour_Recommand_data }
					}
				},
				{
					VideoType.Beauty.ToString(), new Dictionary<string, VideoData>()
					{
						{ VideoType.Beauty.ToString() + "." + Beauty.Qingchun.ToString(),Beauty_Qingchun_data },
						{ VideoType.Beauty.ToString() + "." + Beauty.Recommand.ToString(),Beauty_Recommand_data },
						{ VideoType.Beauty.ToString() + "." + Beauty.Yuzhai.ToString(),Beauty_Yuzhai_data },
						{ VideoType.Beauty.ToString() + "." + Beauty.Star.ToString(),Beauty_Star_data },
						{ VideoType.Beauty.ToString() + "." + Beauty.Show.ToString(),Beauty_Show_data },
						{ VideoType.Beauty.ToString() + "." + Beauty.Xingan.ToString(),Beauty_Xingan_data }
					}
				},
				{
					VideoType.Vip.ToString(), new Dictionary<string, VideoData>()
					{
						{ VideoType.Vip.ToString() + "." + Vip.FourK.ToString(),Vip_FourK_data },
						{ VideoType.Vip.ToString() + "." + Vip.Recommand.ToString(),Vip_Recommand_data },
						{ VideoType.Vip.ToString() + "." + Vip.ThreeD.ToString(),Vip_ThreeD_data },
						{ VideoType.Vip.ToString() + "." + Vip.HotRecommand.ToString(),Vip_HotRecommand_data },
						{ VideoType.Vip.ToString() + "." + Vip.FullScreen.ToString(),Vip_FullScreen_data },
						{ VideoType.Vip.ToString() + "." + Vip.LatestOnline.ToString(),Vip_LatestOnline_data }
					}
				},
				{
					VideoType.Sports.ToString(), new Dictionary<string, VideoData>()
					{
						{ VideoType.Sports.ToString() + "." + Sports.Billiards.ToString(),Sports_Billiards_data },
						{ VideoType.Sports.ToString() + "." + Sports.Dance.ToString(),Sports_Dance_data },
						{ VideoType.Sports.ToString() + "." + Sports.Boxing.ToString(),Sports_Boxing_data },
						{ VideoType.Sports.ToString() + "." + Sports.GameCompetition.ToString(),Sports_GameCompetition_data },
						{ VideoType.Sports.ToString() + "." + Sports.SportsEntertainment.ToString(),Sports_SportsEntertainment_data },
						{ VideoType.Sports.ToString() + "." + Sports.Football.ToString(),Sports_Football_data },
						{ VideoType.Sports.ToString() + "." + Sports.Basketball.ToString(),Sports_Basketball_data },
						{ VideoType.Sports.ToString() + "." + Sports.Golf.ToString(),Sports_Golf_data },
						{ VideoType.Sports.ToString() + "." + Sports.Fishing.ToString(),Sports_Fishing_data },
						{ VideoType.Sports.ToString() + "." + Sports.Competition.ToString(),Sports_Competition_data },
						{ VideoType.Sports.ToString() + "." + Sports.Highlights.ToString(),Sports_Highlights_data },
						{ VideoType.Sports.ToString() + "." + Sports.LimitSports.ToString(),Sports_LimitSports_data },
						{ VideoType.Sports.ToString() + "." + Sports.Recommand.ToString(),Sports_Recommand_data }
					}
				},
				{
					VideoType.Live.ToString(), new Dictionary<string, VideoData>()
					{
						{ VideoType.Live.ToString() + "." + Live.CCTV.ToString(),Live_CCTV_data },
						{ VideoType.Live.ToString() + "." + Live.Professional.ToString(),Live_Professional_data },
						{ VideoType.Live.ToString() + "." + Live.Local.ToString(),Live_Local_data },
						{ VideoType.Live.ToString() + "." + Live.Satellite.ToString(),Live_Satellite_data },
						{ VideoType.Live.ToString() + "." + Live.Minority.ToString(),Live_Minority_data }
					}
				},



			};


		// The numbers are written out of enum order, but each equals its member's value, for
		// example FourK 3 and LatestOnline 0. Within a group they run from 0 with no gaps.
		AddVideoTypeToInt(VideoType.Vip.ToString() + "." + Vip.FourK.ToString(), 3);
		AddVideoTypeToInt(VideoType.Vip.ToString() + "." + Vip.Recommand.ToString(), 1);
		AddVideoTypeToInt(VideoType.Vip.ToString() + "." + Vip.ThreeD.ToString(), 5);
		AddVideoTypeToInt(VideoType.Vip.ToString() + "." + Vip.FullScreen.ToString(), 4);
		AddVideoTypeToInt(VideoType.Vip.ToString() + "." + Vip.HotRecommand.ToString(), 2);
		AddVideoTypeToInt(VideoType.Vip.ToString() + "." + Vip.LatestOnline.ToString(), 0);

		// Cinema keys take 0 to 8, with Recommand at 1 as in every group.
		AddVideoTypeToInt(VideoType.Cinema.ToString() + "." + Cinema.Fiction.ToString(), 0);
		AddVideoTypeToInt(VideoType.Cinema.ToString() + "." + Cinema.Jingsong.ToString(), 2);
		AddVideoTypeToInt(VideoType.Cinema.ToString() + "." + Cinema.City.ToString(), 3);
		AddVideoTypeToInt(VideoType.Cinema.ToString() + "." + Cinema.Juji.ToString(), 4);
		AddVideoTypeToInt(VideoType.Cinema.ToString() + "." + Cinema.Animation.ToString(), 5);
		AddVideoTypeToInt(VideoType.Cinema.ToString() + "." + Cinema.Education.ToString(), 6);
		AddVideoTypeToInt(VideoType.Cinema.ToString() + "." + Cinema.Pianhua.ToString(), 7);
		AddVideoTypeToInt(VideoType.Cinema.ToString() + "." + Cinema.Subject.ToString(), 8);
		AddVideoTypeToInt(VideoType.Cinema.ToString() + "." + Cinema.Recommand.ToString(), 1);

		// Beauty keys take 0 to 5. Qingchun at 3 equals (int)Beauty.Qingchun.
		AddVideoTypeToInt(VideoType.Beauty.ToString() + "." + Beauty.Qingchun.ToString(), 3);
		AddVideoTypeToInt(VideoType.Beauty.ToString() + "." + Beauty.Recommand.ToString(), 1);
		AddVideoTypeToInt(VideoType.Beauty.ToString() + "." + Beauty.Yuzhai.ToString(), 2);
		AddVideoTypeToInt(VideoType.Beauty.ToString() + "." + Beauty.Xingan.ToString(), 0);
		AddVideoTypeToInt(VideoType.Beauty.ToString() + "." + Beauty.Star.ToString(), 4);
		AddVideoTypeToInt(VideoType.Beauty.ToString() + "." + Beauty.Show.ToString(), 5);


		// Shows keys take 0 to 5.
		AddVideoTypeToInt(VideoType.Shows.ToString() + "." + Shows.Master.ToString(), 3);
		// This line drops the ToString call, but string concatenation calls it anyway. The key is
		// still "Shows.Entertainment", the same as everywhere else.
		AddVideoTypeToInt(VideoType.Shows.ToString() + "." + Shows.Entertainment, 0);
		AddVideoTypeToInt(VideoType.Shows.ToString() + "." + Shows.Recommand.ToString(), 1);
		AddVideoTypeToInt(VideoType.Shows.ToString() + "." + Shows.News.ToString(), 5);
		AddVideoTypeToInt(VideoType.Shows.ToString() + "." + Shows.Column.ToString(), 4);
		AddVideoTypeToInt(VideoType.Shows.ToString() + "." + Shows.Music.ToString(), 2);

		// Tour keys take 0 to 5. Scenery is 0 and Food is 5.
		AddVideoTypeToInt(VideoType.Tour.ToString() + "." + Tour.Humanity.ToString(), 2);
		AddVideoTypeToInt(VideoType.Tour.ToString() + "." + Tour.Life.ToString(), 4);
		AddVideoTypeToInt(VideoType.Tour.ToString() + "." + Tour.Quwan.ToString(), 3);
		AddVideoTypeToInt(VideoType.Tour.ToString() + "." + Tour.Recommand.ToString(), 1);
		AddVideoTypeToInt(VideoType.Tour.ToString() + "." + Tour.Scenery.ToString(), 0);
		AddVideoTypeToInt(VideoType.Tour.ToString() + "." + Tour.Food.ToString(), 5);

		// Sports keys are listed mostly by name, not by number, and take 0 to 12. For example,
		// Basketball is 7 and Highlights is 11. Live adds nothing to this table.
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.Basketball.ToString(), 7);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.Billiards.ToString(), 0);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.Boxing.ToString(), 3);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.Competition.ToString(), 10);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.Dance.ToString(), 2);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.Fishing.ToString(), 9);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.Football.ToString(), 6);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.GameCompetition.ToString(), 4);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.Golf.ToString(), 8);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.Highlights.ToString(), 11);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.LimitSports.ToString(), 12);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.SportsEntertainment.ToString(), 5);
		AddVideoTypeToInt(VideoType.Sports.ToString() + "." + Sports.Recommand.ToString(), 1);


	}


	/// <summary>
	/// Unlike the other tables, this one uses Add without a duplicate check, so a second call on
	/// the same instance throws. In this class only the constructor calls it. Six flags are
	/// created, and none for Live.
	/// </summary>
	void InitColumnJsonHasDownloadDic()
	{
		ColumnJsonHasDownloadDic.Add(VideoType.Cinema.ToString(), false);
		ColumnJsonHasDownloadDic.Add(VideoType.Shows.ToString(), false);
		ColumnJsonHasDownloadDic.Add(VideoType.Tour.ToString(), false);
		ColumnJsonHasDownloadDic.Add(VideoType.Beauty.ToString(), false);
		ColumnJsonHasDownloadDic.Add(VideoType.Vip.ToString(), false);
		ColumnJsonHasDownloadDic.Add(VideoType.Sports.ToString(), false);
	}

}
