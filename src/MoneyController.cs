/*
 * Singleton that owns coin changes and the coin fly animation. OnSetUp must run first: it loads
 * the saved coin total into MoneyModel and initialises MoneyView. ChangeCoin applies a signed
 * amount, redraws the label and upgrade boxes, and reports the amount through NetController.
 */
using DG.Tweening;
using UnityEngine;

public class MoneyController {

	private MoneyView money_view;
	private MoneyModel money_model;
	private static readonly MoneyController instance = new MoneyController();

	private MoneyController() { }

	public static MoneyController Instance
	{
		get { return instance; }
	}

	public void OnSetUp()
	{
		money_view = GameObject.Find("game/MoneyView").GetComponent<MoneyView>();
		money_model = MoneyModel.Instance;
		money_model.Coin = GameData.Instance.PlayerData.Coin;
		money_view.Init();
	}

	public void ChangeCoin(float value)
	{
		money_model.Coin += value;
		money_view.UpdateUi();
		// Sends the change itself, not the new total; a cost of 50 is reported as -50.
		NetController.Instance.UpdateUserInfo("coin", value, 1);
	}

	//金币飞屏幕飞动画
	public void MoneyFlyByCount(int count, Vector2 pos, float money, System.Action action, Vector2 target_pos)
	{
		for (int i = 0; i < count; i++)
		{
			GameObject coin = money_view.CreateCoin();
			coin.transform.localPosition = pos;
			coin.transform.localScale = new Vector3(1f, 1f, 1f);
			// Each coin gets an offset per axis from Util.CountRoundRandom(50, 100), with its sign
			// picked by a second random draw.
			float x_rt = Util.CountRoundRandom(50, 100);
			x_rt = x_rt * (Util.CountRoundRandom(0f, 1f) > 0.5 ? 1 : -1);
			float y_rt = Util.CountRoundRandom(50, 100);
			y_rt = y_rt * (Util.CountRoundRandom(0f, 1f) > 0.5 ? 1 : -1);
			Sequence seq = DOTween.Sequence();
			int index = i;
			// The path is a 0.4 s hop to the offset point, a 0.5 s pause, then a 1 s flight to
			// target_pos, after which the coin goes back to the pool.
			seq.Append(coin.transform.DOLocalMove(new Vector2(pos.x + x_rt, pos.y + y_rt), 0.4f)).SetEase(Ease.Linear).
				AppendInterval(0.5f).
				Append(coin.transform.DOLocalMove(target_pos, 1).SetEase(Ease.InSine))
			.AppendCallback(() =>
			{
				NodePool.instance.putObj("pool_coin", coin);
				// index is copied per loop pass, so action runs once, after the last coin lands;
				// with count 0 no coin is made and action never runs.
				if (index == count - 1)
				{
					action();
				}
			});
		}
	}
}
