/*
 * Singleton that reacts to fort damage. FortItem reports remaining blood with an index: 1 is the
 * player's fort, 2 and 3 are its two targets, and 4 is the enemy fort. FortView is updated on
 * every hit. At zero blood, a target is marked destroyed, hidden and exploded, costs one level
 * star and switches off a skill; a fort is hidden and exploded, and 0.75 seconds later the game is
 * won or lost. BeginGame resets the view and FortModel data.
 */
using UnityEngine; 
using DG.Tweening;

/// <summary>
/// 主堡相关
/// </summary>
public class FortController
{
    private static readonly FortController instance = new FortController();

    private FortController() { }
    public static FortController Instance
    {
        get { return instance; }
    }

    #region 变量
    public FortView fort_view;
    private FortModel fort_mode;

    #endregion

    #region MONO
    public void OnSetUp()
    {
        fort_view = GameObject.Find("game/FortView").GetComponent<FortView>();
        fort_view.Init();
        fort_mode = FortModel.Instance;

    }
    #endregion



    public void BeginGame()
    {
        fort_view.BeginGame();
        fort_mode.BgeinData();

    }

    /// <summary>
    /// 被敌人攻击
    /// </summary>
    /// <param name="blood">剩余血量</param>
    public void beBaseAtk(float blood, int index)
    {
        // The view receives every hit, including hits that drop blood below zero.
        fort_view.beBaseAtk(blood, index);
        if (blood <= 0)
        {
            switch (index)
            {
                case 1://自己光塔破坏了，游戏结束吗？
                    AudioControl.Instance.PlayOrStopSoundByName("destroy", true);
                    showOrHideSelfFort(false);
                    PlayFortEffect(FortModel.Instance.GameSelfFort.transform.position, "fortBoom",2);
                    break;
                case 2:
                    // The destroyed flag makes a target's loss count once, so the star is deducted
                    // only one time.
                    if (fort_mode.Left_is_des)
                    {
                        return;
                    }
                    fort_mode.Left_is_des = true;
                    // Losing the left target turns off the vortex skill; losing the right target
                    // turns off the meteorite skill.
                    SkillController.Instance.ChangeeVortexFlag(false);
                    FortModel.Instance.GameSelfFortTargetOne.SetActive(false);
                    PlayTargetEffect(FortModel.Instance.GameSelfFortTargetOne.transform.position, "targetBoom");
                    LevelModel.Instance.Level_star -= 1;
                    break;
                case 3:
                    if (fort_mode.Right_is_des)
                    {
                        return;
                    }
                    fort_mode.Right_is_des = true;
                    SkillController.Instance.ChangeeMeteoriteFlag(false);

                    FortModel.Instance.GameSelfFortTargetTwo.SetActive(false);
                    PlayTargetEffect(FortModel.Instance.GameSelfFortTargetTwo.transform.position, "targetBoom");
                    LevelModel.Instance.Level_star -= 1;
                    break;
                case 4://玩家获得胜利动画啊
                    showOrHideEnemyFort(false);
                    PlayFortEffect(FortModel.Instance.GameEnemyFort.transform.position, "fortBoom", 1);
                    break;
            }
        }
    }

    public void showOrHideSelfFort(bool isShow)
    {
        fort_view.showOrHideSelfFort(isShow);
    }

    public void showOrHideEnemyFort(bool isShow)
    {
        fort_view.showOrHideEnemyFort(isShow);
    }


    #region 展示动画

    /// <summary>
    /// 播放目标靶子爆炸动画
    /// </summary>
    public void PlayTargetEffect(Vector3 pos,string effectName)
    {
        int num = 0;
        // A zero-length tween from 0 to 2 is used only for its OnComplete, which spawns the
        // explosion.
        DOTween.To(()=>num, x=>num=x ,2, 0f).OnComplete(delegate
        {
            EffectControl.Instance.CreateBoomEffect( pos,effectName);
        });
    }

    /// <summary>
    /// 播放炮塔爆炸动画
    /// </summary>
    public void PlayFortEffect(Vector3 pos, string effectName, int type=1)
    {
        int num = 0;
        int num1 = 0;
        DOTween.To(() => num, x => num = x, 2, 0f).OnComplete(delegate
        {
            EffectControl.Instance.CreateBoomEffect(pos, effectName);
            // The second tween waits 0.75 seconds after the explosion; type 1 then wins the game,
            // type 2 loses it, and other types do nothing.
            DOTween.To(() => num1, x => num1 = x, 2, 0.75f).OnComplete(delegate
            {
                if (type == 1)
                {
                    GameController.Instance.GameWin();
                }
                else if (type == 2)
                {
                    GameController.Instance.GameFail();
                }

            });
        });
    }
    #endregion
}
