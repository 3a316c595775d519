/*
 * Shows the coin total and supplies pooled coin objects for the fly animation. Init also records
 * the main coin icon's screen position in MoneyModel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyView : MonoBehaviour{

	public Text main_money_lab;
	public GameObject main_money_icon;
	[Tooltip("金币的预制体")]
	public GameObject goldItem;
	[Tooltip("金币的父节点")]
	public GameObject goldBox;

	private MoneyModel money_model;

	public void Init()
	{
		money_model = MoneyModel.Instance;
		// The float total is floored for display, so 12.7 coins show as 12.
		main_money_lab.text = Mathf.Floor(money_model.Coin).ToString();
		Vector3 rel_pos = Util.NodeConvertToScreenPos(main_money_icon.transform);
		money_model.Main_coin_icon_pos = new Vector2(rel_pos.x, rel_pos.y);
		Debug.Log("Main_coin_icon_pos=" + rel_pos);
	}

	public void UpdateUi()
	{
		main_money_lab.text = Mathf.Floor(money_model.Coin).ToString();
		// Every coin change also redraws all three upgrade boxes, because affordability depends on
		// the total.
		MainUpController.Instance.checkUpDate();
	}

	//从对象池获取金币
	public GameObject CreateCoin()
	{
		// Coins come from the pool_coin pool with goldItem as the prefab. Each coin is re-parented
		// under goldBox and reset to unit scale, because it may have been returned from elsewhere.
		GameObject node = NodePool.instance.getObj("pool_coin", goldItem);
		node.transform.SetParent(goldBox.transform);
		node.transform.localScale = new Vector3(1, 1, 1);
		return node;
	}
}
