/*
 * Shows the gameMaster panel after a tap sequence: five or more taps on the first button, then a
 * tap on the second while the LocalData.GameMaster flag is set.
 */
using DG.Tweening;
using UnityEngine;
// 游戏管理器 开关控制
public class GameMasterView : MonoBehaviour
{
    public GameObject gameMaster;
    bool isPost;
    private void Start()
    {
        gameMaster.SetActive(false);
    }

    /// <summary>
    /// Each tap starts its own 2-second timer that zeroes the count, so the taps must all land
    /// within 2 seconds of the earliest pending one.
    /// </summary>
    public void OnGame1Click()
    {
        GameMasterModel.Instance.Game1Count++;
       
        float number = 0;
        DOTween.To(() => number, x => number = x, 3.5f, 2).OnComplete(() =>
        {

           
            GameMasterModel.Instance.Game1Count = 0;
        });

    }

    public void OnGame2Click()
    {

        // isPost lets the panel open at most once for each view instance.
        if (isPost)
        {
            return;
        }

        if (GameMasterModel.Instance.Game1Count <= 4 ||!GameData.Instance.LocalData.GameMaster)
        {
            return;
        }


        gameMaster.SetActive(true);
        isPost = true;

    }




}
