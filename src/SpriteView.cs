/*
 * Holds sprite arrays assigned in the inspector and returns one by index. Each getter indexes its
 * array directly, so an index outside the array throws, and init does nothing.
 */
using UnityEngine;

public class SpriteView : MonoBehaviour {

	[Tooltip("每日任务的icon图片,以及按钮图")]
	public Sprite[] taskIcon ;

	[Tooltip("签到的图片")]
	public Sprite[] signIcon;
	
	[Tooltip("结算界面的图片   奖励的图片 以及星星的图片")]
	public Sprite[] resultIcon;

	[Tooltip("选关界面的图片  亮色星星和暗色星星")]
	public Sprite[] selectIcon;

	[Tooltip("获得怪兽界面")]
	public Sprite[] getMonsterIcon;

	[Tooltip("圆点的图片  0是亮  1是黑")]
	public Sprite[] dotIcon;



	public void init () {
	}
	
	public Sprite getTaskIAtlas (int key = 0) {
		return taskIcon[key];
	}

	public Sprite getSignIcon(int key = 0){
		return signIcon[key];
	}

	public Sprite getResultIcon(int key = 0){
		return resultIcon[key];
	}

	public Sprite getSelectIcon (int key = 0) {
		return selectIcon[key];
	}

	public Sprite getMonsterViewIcon (int key = 0) {
		return getMonsterIcon[key];
	}
	/// <summary>
	/// Per the tooltip, index 0 is the lit dot and 1 the dark one.
	/// </summary>
	public Sprite getDotIcon(int key = 0){
		return dotIcon[key];
	}
}
