/*
 * On Android, the Escape (back) key calls BackToMenu with "msg" on the current Unity player
 * activity through the Java bridge.
 */
using UnityEngine;


public class  StartSceneBackAndroid : MonoBehaviour  {
	void  Update  (){
		if  (Application.platform == RuntimePlatform.Android){
			if  (Input.GetKeyDown(KeyCode.Escape)){ 
				using (AndroidJavaClass  jc  = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject  jo  =  jc.GetStatic<AndroidJavaObject>("currentActivity")) {
						jo.Call("BackToMenu","msg");
					}
				}
			}
		}
	}
}
