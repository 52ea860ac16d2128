/*
 * Loops a sprite loading animation while UIStateCenter.PlayLoadingAnimation is set. Otherwise it
 * hides the renderer and keeps the current frame and timer for when it resumes.
 */
using UnityEngine;

public class MainSceneSpriteAnimation: MonoBehaviour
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
		// With animSpeed 10 each frame lasts 0.1 s. Speed is read only here, so later changes have
		// no effect.
		animTimeInterval = 1.0f / animSpeed;
		animLength = SpriteArray.Length;
	}

	void Update ()
	{
		if (UIStateCenter.Instance.PlayLoadingAnimation) {
			animRenderer.GetComponent<SpriteRenderer> ().enabled = true;
			animTimer += Time.deltaTime;//累计Time.deltaTime（帧时间）            

			if (animTimer > animTimeInterval) {
				// Subtracting keeps leftover time, but at most one frame advances per Update, even
				// after a long stall.
				animTimer -= animTimeInterval;//当动画时间大于每帧动画间隔时间，重置动画计时器            
				//当计时器重置，动画就会进入下一帧
				frameIndex++;
				frameIndex %= animLength;
				//下面的代码将会使动画在最后一个元素结束后又回到第一个元素，变成永久运行的动画                  
				animRenderer.sprite = SpriteArray[frameIndex];
			}
		} else {
			animRenderer.GetComponent<SpriteRenderer> ().enabled = false;
		}
	}
}
