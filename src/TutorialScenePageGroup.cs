/*
 * Finds a group's Title child in Awake and lets callers prefix its name, load a texture from
 * UI/TitleTexture onto it, or destroy the whole group.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScenePageGroup : MonoBehaviour {
	

	private GameObject _title;
	private Image _publicDampingImage;
	void Awake()
	{
		_title = transform.FindChild ("Title").gameObject; 
		_publicDampingImage = Camera.main.GetComponentInChildren<Image> ();
	}
	public void SetTitleName(string  type)
	{
		_title.name = type + "." + _title.name;
	}

	public void SetTitleImage(string textureName)
	{
		_title.GetComponent<MeshRenderer> ().material.mainTexture = Resources.Load ("UI/TitleTexture/" + textureName) as Texture;
	}

	public void Destroy()
	{
		Destroy (gameObject);
	}
}
