/*
 * Panel of buttons that each change game state directly and then close the panel. They flip
 * AdControl.realAndroid, grant every listed boss, raise the ink, soldier and castle levels to 600,
 * fill the sign-in days and add 10000 coins. Others clear PlayerPrefs, start a typed level or jump
 * to a typed endless wave.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinGameMaster : BasePop
{
    public InputField input1;
    public InputField input2;
    public override void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {
       
    }

    public void Btn1()
    {
        AdControl.Instance.realAndroid = !AdControl.Instance.realAndroid;

        OnCloseBtnClick();
    }
    public void Btn2()
    {
        for (int i = 0; i < GameData.Instance.BossId_arr.Count; i++)
        {
            // Every listed boss gets Is_get and Is_lock set to true, which WinBossView reads as
            // status 1 or 2.
            ServerData.BossData thisBoss = GameData.Instance.BossData[GameData.Instance.BossId_arr[i].ToString()];

            thisBoss.Is_get = true;
            thisBoss.Is_lock = true;
            thisBoss.Lock_prog = 10;
        }

        OnCloseBtnClick();
    }
    public void Btn3()
    {
        GameData.Instance.PlayerData.Ink_lv = 600;

        GameData.Instance.PlayerData.Soldiers_lv = 600;

        GameData.Instance.PlayerData.Castle_lv = 600;

        // Rebuilds the soldiers at the current advance level, and the fort with 3, after the
        // levels change.
        BuildControl.Instance.initSoldier(GameData.Instance.PlayerData.Soldies_advace_lv);
        BuildControl.Instance.initFort(3);
        OnCloseBtnClick();
    }
    public void Btn4()
    {

        WinSignModel.Instance.winSignData.Day = 7;

        for (int i = 0; i < WinSignModel.Instance.winSignData.Data.Count; i++)
        {
            WinSignList signlist = WinSignModel.Instance.winSignData.Data[i];
            // Index 6 is left as it was; every other entry gets state "1".
            if (i != 6)
                signlist.State = "1";
        }
        OnCloseBtnClick();
    }
    public void Btn5()
    {
        MoneyController.Instance.ChangeCoin(10000);
        OnCloseBtnClick();
    }
    public void Btn6()
    {
        PlayerPrefs.DeleteAll();
        OnCloseBtnClick();
    }
    public void Btn7()
    {
        // int.Parse throws on empty or non-numeric text, so the panel then stays open.
        int level = int.Parse(input1.text);
        GameUiController.Instance.StartGame(level);
        OnCloseBtnClick();
    }
    public void Btn8()
    {

        int wave = int.Parse(input2.text);
        EndlessModel.Instance.Wave_count = wave;
        EndlessController.Instance.NextWave();

        OnCloseBtnClick();
    }


    public void OnCloseBtnClick()
    {
        PopupController.Instance.hideWindowByName("WinGameMaster");
    }

}
