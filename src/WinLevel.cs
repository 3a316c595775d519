/*
 * Lists the levels the player has reached. WinLevel shows one LevelItem for each level from 1 to
 * the player's current level, reusing existing children and hiding extra ones. Each item labels
 * its level, lights stars only for passed levels and starts that level on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour
{

    public Text name_lab;

    public Transform starBox;

    public Sprite[] img_Arr;

    private int level;


    public void Init(ServerData.LevelData levelData)
    {
        level = levelData.Level;
        int star = levelData.Star;

        // Every 20th level, such as 20 or 40, gets a second red BOSS line.
        if (level % 20 == 0)
        {

            name_lab.text = "防守日" + level + "\n<color=#FF0000>BOSS</color>";
        }
        else
        {

            name_lab.text = "防守日" + level;
        }
      

        int thislevel = GameData.Instance.PlayerData.Level;
        bool is_pass = true;
        // Only levels below the player's current level count as passed: at level 7, level 6 is
        // passed and level 7 is not.
        if (thislevel <= level)
        {

            is_pass = false;

        }
        initStarBox(star, is_pass);
    
    }

    void initStarBox(int star, bool is_pass)
    {
        Debug.Log("level=" + level + "  is_pass=" + is_pass + "  thislevel=" + level);
        for (int i = 0; i < starBox.childCount; i++)
        {

            Image item = starBox.GetChild(i).GetComponent<Image>();
            // With 3 star slots and star 2 on a passed level, slots 0 and 1 get img_Arr[0] and
            // slot 2 gets img_Arr[1]. An unpassed level shows img_Arr[1] in every slot.
            if (i < star && is_pass)
            {
                item.sprite = img_Arr[0];
            }
            else
            {
                item.sprite = img_Arr[1];
            }
        }
    }


    public void OnBtnClick()
    {
        PopupController.Instance.hideWindowByName("WinLevel");
        CancelInvoke("BeginGame");
        GameModel.Instance.Game_type = Constants.game_type_pass;
        GameUiController.Instance.StartGame(level);
  
       
    }

}

public class WinLevel : BasePop
{

    public GameObject levelItem;
    public GameObject content;


    public override void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {


        initUi();
    }

    void initUi()
    {
        int thislevel = GameData.Instance.PlayerData.Level;

        int level_count = content.transform.childCount;

        // Loops over the larger of the level and the child count. With level 5 and 3 children,
        // children 0 to 2 are reused and 3 to 4 created; with level 3 and 5 children, 3 to 4 are
        // hidden.
        int maxCount = thislevel > level_count ? thislevel : level_count;

        for (int i = 0; i < maxCount; i++)
        {
           
            if (i >= thislevel)
            {
                content.transform.GetChild(i).gameObject.SetActive(false);

            }
            else if (i >= level_count)
            {

                GameObject item = Instantiate(levelItem);
                item.SetActive(true);

                item.transform.SetParent(content.transform, false);

                // LevelData is keyed from 1, so item i shows level i + 1.
                ServerData.LevelData levelData = GameData.Instance.LevelData[i + 1];
                item.GetComponent<LevelItem>().Init(levelData);
            }
            else {

                GameObject item = content.transform.GetChild(i).gameObject ;
                item.SetActive(true);

                ServerData.LevelData levelData = GameData.Instance.LevelData[i + 1];
                item.GetComponent<LevelItem>().Init(levelData);

            }
        
        }


    }

    public void CloseWin()
    {

        PopupController.Instance.hideWindowByName("WinLevel");

    }

}
