/*
 * Singleton that forwards sprite lookups by index to a SpriteView found in the scene. OnSetUp must
 * run first, since it finds game/SpriteView, calls its init, and caches it for every getter.
 */
using UnityEngine;

/// <summary>
/// 图片统一加载控制器
/// </summary>

public class SpriteControl : MonoBehaviour {
    
    private static readonly SpriteControl instance = new SpriteControl();
    public static SpriteControl Instance
    {
        get
        {
            return instance;
        }
    }
	SpriteView spriteView;

	private SpriteControl(){

	}

	public void OnSetUp(){
		spriteView = GameObject.Find("game/SpriteView").GetComponent<SpriteView>();
		spriteView.init();
	}

	//每日任务的图片
	public Sprite getTaskIAtlas (int index = 0) {
		// Every getter defaults to index 0 and passes the index straight through, so range checks
		// happen only in SpriteView's array access.
		return spriteView.getTaskIAtlas(index);
	}
	//签到的图片
	public Sprite getSignIcon(int index = 0){
		return spriteView.getSignIcon(index);
	}

	//结算界面的图片
	public Sprite getResultIcon(int index = 0){
		return spriteView.getResultIcon(index);
	}

	//选关界面的图片   亮色星星和暗色星星
	public Sprite getSelectIcon (int index = 0) {
		return spriteView.getSelectIcon(index);
	}
	//获取怪兽界面的图片
	public Sprite getMonsterViewIcon (int index = 0) {
		return spriteView.getMonsterViewIcon (index);
	}

	/// <summary>
	/// 新手指引需要的圆点
	/// </summary>
	/// <param name="index">Index.</param>
	public Sprite getDotIcon(int index = 0){
		return spriteView.getDotIcon(index);
	}

}
