/*
 * Health holder for one fort or target. Init sets starting blood from the player's levels
 * according to index, and each BeAttack subtracts damage, plays a hit sound, reports the remaining
 * blood to FortController and, for the two targets, spawns a hit effect.
 */
using DG.Tweening;
using UnityEngine;

public class FortItem : MonoBehaviour
{
    private float now_blood;//当前血量
    private int index;

    public void Init(int index)
    {
        gameObject.SetActive(true);
        this.index = index;
        // Any index other than 1 to 4 leaves now_blood as it was.
        switch (index)
        {
            case 2:
                // Targets 2 and 3 read Master_blood at Soldies_advace_lv - 1, so advance level 1
                // uses the first entry.
                now_blood = AtkAndBloodData.Master_blood[GameData.Instance.PlayerData.Soldies_advace_lv - 1];
                break;
            case 3:
                now_blood = AtkAndBloodData.Master_blood[GameData.Instance.PlayerData.Soldies_advace_lv - 1];
                break;
            case 1:
                // Forts 1 and 4 get 25 per castle level plus 475; level 1 gives 500 and level 4
                // gives 575.
                now_blood = 25 * GameData.Instance.PlayerData.Castle_lv + 475;
                break;
            case 4:
                now_blood = 25 * GameData.Instance.PlayerData.Castle_lv + 475;
                break;
        }
    }

    /// <summary>
    /// 被怪物攻击
    /// </summary>
    /// <param name="atk">怪物攻击力</param>
    public void BeAttack(float atk)
    {
        // Hidden objects ignore hits, so a target hidden after destruction stops reporting.
        if (!gameObject.activeSelf)
        {
            return;
        }
        now_blood -= atk;
        AudioControl.Instance.PlayOrStopSoundByName("hit",true);
        FortController.Instance.beBaseAtk(now_blood, index);
        if (index == 2 || index == 3)
        {
            // Index 2 maps to "leftFort" and index 3 to "rightFort", the names EffectView uses to
            // offset the hit effect.
            string name = index == 2 ? "leftFort" : "rightFort";
            EffectControl.Instance.CreateShoujiEffect(gameObject.transform.position, name);
        }
    }
}
