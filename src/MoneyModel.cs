/*
 * Singleton holding the coin total as a float, plus the main coin icon's screen position, which
 * MoneyView.Init sets.
 */
using UnityEngine;

public class MoneyModel {
	
	private float coin;
	private Vector2 main_coin_icon_pos;

	private static readonly MoneyModel instance = new MoneyModel();

	private MoneyModel() { }

	public static MoneyModel Instance
	{
		get { return instance; }
	}

	public float Coin
	{
		get
		{
			return coin;
		}

		set
		{
			coin = value;
		}
	}

	public Vector2 Main_coin_icon_pos
	{
		get
		{
			return main_coin_icon_pos;
		}

		set
		{
			main_coin_icon_pos = value;
		}
	}
}
