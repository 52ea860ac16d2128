/*
 * Process-wide store of UI and playback state shared between scenes, reached through a lazily
 * created singleton. Gaze-driven UI scripts register button names with a selected flag and a fill
 * image here, and scene scripts read playback choices such as the video URL, scene type and
 * missing-video flags. The Add methods ignore names already present, except that a destroyed image
 * is replaced.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIStateCenter {

	private static UIStateCenter _instance;
	/// <summary>
	/// Created on first access; held in a static field, it outlives scene loads, so state set in
	/// one scene is read in the next.
	/// </summary>
	public static UIStateCenter Instance
	{
		get{
			if(_instance == null)
				_instance = new UIStateCenter();
			return _instance;
		}
	}

	private string _currentSelectedVideoType;
	public string CurrentSelectedVideoType
	{
		get{
			return _currentSelectedVideoType;
		}
		
		set{
			_currentSelectedVideoType = value;
		}
	}

	/// <summary>
	/// UI object name to gazed-at flag, set by the pointer handlers.
	/// </summary>
	public Dictionary<string,bool> uiStateDic = new Dictionary<string, bool>();
	public Dictionary<string,Image> UIChildImageDic = new Dictionary<string, Image>();
	public Dictionary<string,Data.VideoType> VideoTypeWithUIDic = new Dictionary<string, Data.VideoType> ();
	public Dictionary<string, List<Texture>> CurrentVideoTextureDic = new Dictionary<string, List<Texture>> ();

	public Dictionary<string,Image> MainScenePageChildImageDic = new Dictionary<string, Image>();
	public Dictionary<string,Image> TutorialScenePageChildImageDic = new Dictionary<string, Image>();
	public Dictionary<int,Vector3> VideoClassObjPos = new Dictionary<int, Vector3>();


	public  Dictionary<string,string> ColumnIdDic = new Dictionary<string, string>();
	public string PlayVideoUrl = string.Empty;
	public int MainSceneTotalPageCount;
	public int MainSceneCurrentPageIndex = 1;
	public string SeriesName= string.Empty;
	public string VideoPlayColumnType = Data.VideoType.Vip.ToString();
	public string VideoPlayClassifyName = string.Empty;
	public int VideoPlayPageIndex = -1;
	public string CurrentSelectedColumnName = string.Empty;
	public string PreviousSelectedColumnName = string.Empty;
	public int CurrentSeriesIndex = -1;
	public bool DownloadJsonFinished;
	public bool DownloadLiveSDJsonFinished;
	public bool DownloadLiveHDJsonFinished;
	public bool PlayLoadingAnimation;

	public bool IsNight;
	public bool IsVideoNull;
	public string Ios2D = string.Empty;
	public bool IsFullSceneVideoNull;

	public string AndroidSceneType = string.Empty;
	/// <summary>
	/// Starts true; the full-screen return button loads MainScene while it is set and otherwise
	/// calls the Android activity.
	/// </summary>
	public bool AndroidBackToMainScene = true;
	public string AndroidSceneBg = string.Empty;

	public bool Android2D;
	public bool BackFullScene;





	public void AddUiState(string uiName,bool isSelected)
	{
		// Duplicate names are ignored, so the first registered state is kept.
		if(!uiStateDic.ContainsKey(uiName))
		{
			uiStateDic.Add(uiName,isSelected);
		}
	}

	public void DeleteUiState(string uiName,bool isSelected)
	{
		// An absent name is a no-op.
		if(!uiStateDic.ContainsKey(uiName))
			return;

		uiStateDic[uiName] = false;
		uiStateDic.Remove (uiName);
	}

	public void AddChildImage(string parentName,Image childImage)
	{
		if(!UIChildImageDic.ContainsKey(parentName))
		{
			UIChildImageDic.Add(parentName,childImage);
		}


		// Unity's bool conversion is false for destroyed objects, so an image left from an earlier
		// scene load is swapped for the new one; a still-live image is kept.
		if(UIChildImageDic.ContainsKey(parentName) && UIChildImageDic[parentName] == false)
		{
			DeleteChildImage(parentName);
			UIChildImageDic.Add(parentName,childImage);
		}
	}

	public void DeleteChildImage(string parentName)
	{

		if(!UIChildImageDic.ContainsKey(parentName))
			return;
		
		UIChildImageDic[parentName] = null;
		UIChildImageDic.Remove (parentName);
	}



	public void AddCurrentVideoTexture(string name,List<Texture> textureList)
	{
		// Existing entries are not overwritten; a second list under the same name is dropped.
		if(!CurrentVideoTextureDic.ContainsKey (name))
		{
			CurrentVideoTextureDic.Add (name,textureList);
		}
	}

	public void AddVideoType(string name,Data.VideoType type)
	{
		if(!VideoTypeWithUIDic.ContainsKey (name))
		{
			VideoTypeWithUIDic.Add(name,type);
		}
	}


	
	public void MainSceneAddChildImage(string parentName,Image childImage)
	{
		if(!MainScenePageChildImageDic.ContainsKey(parentName))
		{
			MainScenePageChildImageDic.Add(parentName,childImage);
		}
		
		
		// Same stale-image replacement as AddChildImage, for the main scene's page images.
		if(MainScenePageChildImageDic.ContainsKey(parentName) && MainScenePageChildImageDic[parentName] == false)
		{
			DeleteMainScenePageImage(parentName);
			MainScenePageChildImageDic.Add(parentName,childImage);
		}
	}


	private void DeleteMainScenePageImage(string parentName)
	{
		if(!MainScenePageChildImageDic.ContainsKey(parentName))
			return;
		
		MainScenePageChildImageDic[parentName] = null;
		MainScenePageChildImageDic.Remove (parentName);
	}
}
