/*
 * Heads a group of main-scene pages: it prefixes its Title child's name, sets the title texture
 * from Resources and destroys its own GameObject on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScenePageGroup : MonoBehaviour {
	private GameObject _title;

	private Image _publicDampingImage;



	void Awake(){
		_title = this.transform.FindChild ("Title").gameObject;
		_publicDampingImage = Camera.main.GetComponentInChildren<Image> ();
	}

	public void SetTitleName(string type){
		this._title.name = type + "." + this._title.name;
	}

	public void SetTitleImage(string textureName){
		// For example, "Movie" loads UI/Pic/Movie; a missing asset yields null.
		_title.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load("UI/Pic/" + textureName) as Texture;
	}

	public void Destroy(){
		GameObject.Destroy (this.gameObject);
	}



}
