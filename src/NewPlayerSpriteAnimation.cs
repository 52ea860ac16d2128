/*
 * Plays a first-run sprite animation once and then loads StartScene. On Start it appends the
 * marker text NewPlayer to LoadHistroy.txt under persistentDataPath.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;

public class NewPlayerSpriteAnimation: MonoBehaviour
{
	private float animTimeInterval;//在该变量中保存每帧动画的间隔时间    
	public SpriteRenderer animRenderer;//在该变量中保存SpriteRenderer componment对象    
	public Sprite[] SpriteArray;//在该变量中保存Sprite数组    
	private int frameIndex = 0; //跟踪当前帧    
	private int animLength;//在该变量中保存精灵数组的长度（节省CPU资源）    
	private float animTimer = 0.0f;//跟踪动画时间    
	public float animSpeed = 10f;//设置动画速度    

	void Start ()//初始化变量    
	{        
		animTimeInterval = 1.0f / animSpeed;
		animLength = SpriteArray.Length;
		WriteJson ();
	}

	void Update ()
	{
		animTimer += Time.deltaTime;//累计Time.deltaTime（帧时间）            
		if (animTimer > animTimeInterval) {
			animTimer -= animTimeInterval;//当动画时间大于每帧动画间隔时间，重置动画计时器            
			//当计时器重置，动画就会进入下一帧                
			frameIndex++;
			frameIndex %= animLength;                
			//下面的代码将会使动画在最后一个元素结束后又回到第一个元素，变成永久运行的动画                   
			animRenderer.sprite = SpriteArray[frameIndex];
			Debug.Log("frameIndex=" + frameIndex);
			// With 5 sprites the load starts when index 4 is shown. If the scene has not switched
			// yet, the loop comes round and calls LoadSceneAsync again.
			if (frameIndex == animLength - 1) {
				SceneManager.LoadSceneAsync ("StartScene");
			}
		}
	}

	private void WriteJson () {
		//将是否新手标记写入文件
		Debug.Log ("WriteJson");
		// FileMode.Append creates the file if absent and writes at its end, so every run adds
		// another NewPlayer with no separator.
		FileStream fs = new FileStream (Application.persistentDataPath + "/LoadHistroy.txt", FileMode.Append, FileAccess.Write);
		StreamWriter sw = new StreamWriter (fs);
		//开始写入
		sw.Write ("NewPlayer");
		//清空缓冲区
		sw.Flush ();
		//关闭流
		sw.Close ();
	}
}
