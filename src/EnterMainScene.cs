using UnityEngine;

public class EnterMainScene : MonoBehaviour {
		
	public void EnterMainSceneBtn()
	{
		if (UIStateCenter.Instance.PlayVideoUrl == null || UIStateCenter.Instance.PlayVideoUrl == string.Empty)
		{
			// An empty or null URL loads the main scene and marks that return should go to the
			// main scene; no player scene is loaded after it.
			UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("MainScene");
			UIStateCenter.Instance.AndroidBackToMainScene = true;
			return;
		}
		
		// Only these four strings load a scene; any other value loads nothing here.
		switch (UIStateCenter.Instance.AndroidSceneType)
		{
		case "2D":
			UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Video2DScene");
			break;
		case "3D":
			UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Video3DScene");
			break;
		case "VR":
			UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("FullScreenScene");
			break;
		case "Live":
			UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Video2DScene");
			break;
		}
		
	}
}
