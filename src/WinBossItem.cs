/*
 * Shows one cell of the boss picker. An index of -1 makes a disabled placeholder with the unlock
 * graphic, while any other index picks its sprite from WinBossModel and the boss's Is_lock flag. A
 * click opens that boss in WinBossView and sends an analytics event for the id. showOrHideNowIcon
 * marks the cell whose id matches the chosen one.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinBossItem : MonoBehaviour
{
    public Image icon;
    int index;
    public Sprite[] iconArr;
    public GameObject nowIcon;
    public GameObject unlock;

    public void init(int index1 = 0)
    {
        initData(index1);
        InitUI();
    }
    public void initData(int index1)
    {
        index = index1;
        if(index == -1)
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
    }
    public void InitUI()
    {
        unlock.SetActive(false);
        icon.gameObject.SetActive(true);
        if(index == -1)
        {
            icon.gameObject.SetActive(false);
            unlock.SetActive(true);
            return;
        }
        // Each boss has two consecutive sprites, and Is_lock false picks the second, so 5002 maps
        // to 4 and becomes 5. index has to be a key in both MonsterItemIcon and BossData.
        int number = WinBossModel.Instance.MonsterItemIcon[index];
        bool status = GameData.Instance.BossData[index.ToString()].Is_lock;
        if (status == false)
        {
            number += 1;
        }
        icon.sprite = iconArr[number];
    }
    public void onBtnClick()
    {
        PopupController.Instance.postMethode<WinBossView>("WinBossView").initMonsterBox(index);
        Cps();
    }
    public void showOrHideNowIcon(int chooseIndex)
    {
        // -1 leaves the marker as it was instead of hiding it.
        if (chooseIndex == -1)
        {
            return;
        }
        bool status = chooseIndex == index;//选择中
        nowIcon.SetActive(status);
    }
    public void Cps()
    {
        // Ids 4000 to 4005 share one event, and an id not listed sends nothing.
        if(index ==4000 || index == 4001 || index == 4002 || index == 4003 || index == 4004 || index == 4005 )
        {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5001, "1");
            return;
        }
        if(index == 5001)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5009, "1");
            return;
        }
        if(index ==5002)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5003, "1");
            return;

        }
        if(index == 5003)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5006, "1");
            return;
        }
        if(index == 5004)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5012,"1");
            return;
        }
        if(index == 5005)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5015, "1");
            return;
        }
        if(index == 5006)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_5018, "1");
            return;
        }
        return;
    }
}
