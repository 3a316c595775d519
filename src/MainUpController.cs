/*
 * Refreshes the three upgrade boxes in MainUpView, in the order ink, soldiers, castle, from the
 * player's levels and current coins. OnSetUp finds and initialises the view and then fills all
 * three boxes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUpController {

	private MainUpView mainUp_view;
	private GameData gameData;

	private static readonly MainUpController instance = new MainUpController();

	private MainUpController() { }

	public static MainUpController Instance
	{
		get { return instance; }
	}

	public void OnSetUp()
	{
		mainUp_view = GameObject.Find("game/MainUpView").GetComponent<MainUpView>();
		mainUp_view.Init();
		gameData = GameData.Instance;
		checkUpDate();
	}

	/// <summary>
	/// 更新箭塔、兵营、主城升级界面
	/// </summary>
	/// <param name="index">-1-全部 0-箭塔 1-兵营 2-主城</param>
	public void checkUpDate(int index = -1)
	{
		int ink_lv = gameData.PlayerData.Ink_lv;
		int soldier_lv = gameData.PlayerData.Soldiers_lv;
		int castle_lv = gameData.PlayerData.Castle_lv;
		int[] all_lv_arr = { ink_lv, soldier_lv, castle_lv };
		int all_count = 3;
		for (int i = 0; i < all_count; i++)
		{
			if (index == -1 || index == i)
			{
				int up_lv = all_lv_arr[i];
				int up_coin = getUpCoin(up_lv);
				// A box counts as affordable only when the coins cover the cost; MainUpView uses
				// this to choose between paying and watching an ad.
				bool is_up = MoneyModel.Instance.Coin >= up_coin;
				mainUp_view.initBox(i, up_lv, up_coin, is_up);
			}
		}
	}

	/// <summary>
	/// The cost shown for level lv is 11n² + 56n - 106 with n = lv + 1; for example, lv 1 gives 44
	/// + 112 - 106 = 50 coins.
	/// </summary>
	private int getUpCoin(int lv)
	{
		lv += 1;
		return (int)(11 * Mathf.Pow(lv, 2) + 56 * lv - 106);
	}
}
