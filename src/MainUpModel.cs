/*
 * Singleton state shared by the upgrade boxes. It holds each box's click mode and cost, both
 * written by MainUpView.initBox and read back on click. Its method raises a stored advance level
 * once the base level reaches a higher one.
 */
using UnityEngine;

public class MainUpModel {

	/// <summary>
	/// One entry per box. 0 pays with coins, 1 plays a rewarded ad, and 2 marks the maximum level,
	/// which UpClick ignores.
	/// </summary>
	private int[] click_type = new int[3] {0, 0, 0};
	private int[] up_coin_arr = new int[3];
	private static readonly MainUpModel instance = new MainUpModel();

	private MainUpModel() { }

	public static MainUpModel Instance
	{
		get { return instance; }
	}

    /// <summary>
    /// type 1 is ink, 2 soldiers and 3 castle. It stores and reports true only when
    /// GameData.GetAdvanceLv for the base level is above the stored advance level. Any other type,
    /// or no rise, returns false.
    /// </summary>
    public bool getAllAdvanceLv(int type = 1)
    {
        PlayerData playerData = GameData.Instance.PlayerData;
		bool is_over = false;
        if (type == 1)
        {
            int inkLv = GameData.Instance.GetAdvanceLv(playerData.Ink_lv);
            if (playerData.Ink_advace_lv < inkLv)
            {
                playerData.Ink_advace_lv = GameData.Instance.GetAdvanceLv(playerData.Ink_lv);
				is_over = true;
            }
        }
        else if (type == 2)
        {
            int soldierLv = GameData.Instance.GetAdvanceLv(playerData.Soldiers_lv);
            if (playerData.Soldies_advace_lv < soldierLv)
            {
                playerData.Soldies_advace_lv = GameData.Instance.GetAdvanceLv(playerData.Soldiers_lv);
				is_over = true;
			}
        }
        else if(type == 3)
        {
            int fortLv = GameData.Instance.GetAdvanceLv(playerData.Castle_lv);
            if (playerData.Castle_advace_lv < fortLv)
            {
                playerData.Castle_advace_lv = GameData.Instance.GetAdvanceLv(playerData.Castle_lv);
				is_over = true;
			}
        }
		return is_over;
    }

	public int[] Click_type
	{
		get
		{
			return click_type;
		}

		set
		{
			click_type = value;
		}
	}

	public int[] Up_coin_arr
	{
		get
		{
			return up_coin_arr;
		}

		set
		{
			up_coin_arr = value;
		}
	}
}
