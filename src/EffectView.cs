/*
 * Spawns pooled particle effects for unit deaths, hits, level-ups and explosions, and runs the
 * end-of-game fireworks. Each Create method maps its name or type argument to a pool key, a
 * template object and a parent box, takes an instance from NodePool, reparents and positions it,
 * restarts its ParticleSystem and hands the key to an EffectItem, which is added on first use.
 * CreateFirework shows the side fireworks at once and, after a one-second tween, the full burst
 * and the result popup; init and ClosefireWork hide all three firework objects.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Effect视图控制
/// </summary>
public class EffectView : MonoBehaviour
{
    #region 组件
    /// <summary>
    /// Firework objects switched on and off by ClosefireWork and CreateFirework; each needs a
    /// ParticleSystem, since CreateFirework restarts them through GetComponent.
    /// </summary>
    [Header("放烟花的相关的物品")]
    public GameObject fireworkLeft;
    public GameObject fireworkRight;
    public GameObject fireworkAll;

    [Space(10)]
    [Header("特殊特效")]
    public GameObject death1Effect;//死亡粒子
    public GameObject death2Effect;
    public GameObject death3Effect;
    public GameObject shoujiEffect;//受击
    public GameObject shengjiEffct;//升级
    public GameObject jinjiEffct;//进级

    public GameObject fortExploreEffect;//炮塔大爆炸
    public GameObject targerExploreEffect;//靶子大爆炸

    public GameObject fortExploreBox;
    public GameObject targerExploreBox;

    public GameObject effectParent;

    #endregion

    #region 变量

    /// <summary>
    /// Parent boxes that pooled instances of the matching effect are placed under.
    /// </summary>
    public GameObject death1Box;
    public GameObject death2Box;
    public GameObject death3Box;

    public GameObject shoujiBox;

    public GameObject shengjiBox;
    public GameObject jinjiBox;
    #endregion

    public void init()
    {
        // Hides every firework so none is visible when a game starts.
        ClosefireWork();
    }

    /// <summary>
    /// 展示相关的Effct
    /// </summary>
    public void CreateDeathEffct(Vector3 pos, string gameName)
    {
        // The pool key, parent box and template are chosen by gameName; the key is also used as
        // the instance name and passed to EffectItem.init.
        string objName = "";
        GameObject parent = null;
        GameObject effect = null;
        switch (gameName)
        {
            case "role_evil":
                objName = "death1";
                parent = death1Box;
                effect = death1Effect;
                break;
            case "role_giantGod":
                objName = "death2";
                parent = death2Box;
                effect = death2Effect;
                break;

            case "target":
                objName = "death3";
                parent = death3Box;
                effect = death3Effect;
                // "target" deaths use the shared prefab at full scale; the default branch sets it
                // back to 0.4.
                effect.transform.localScale = new Vector3(1, 1, 1);
                break;

            // Any name other than the three above falls back to the death3 pool key, parent and
            // template.
            default:
                objName = "death3";
                parent = death3Box;
                effect = death3Effect;
                effect.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                break;
        }
        GameObject effectObj = NodePool.instance.getObj(objName, effect);
        effectObj.name = objName;
        // Reparenting and positioning happen on every call, so the object ends up under the chosen
        // box at pos whether or not it was used before.
        effectObj.transform.SetParent(parent.transform);

        if (gameName == "target")
        {
            effectObj.transform.position = pos + new Vector3(0,-120,0);
        }

        effectObj.transform.position = pos;
        // Calling Stop before Play makes the system start over from the beginning.
        effectObj.GetComponent<ParticleSystem>().Stop();
        effectObj.GetComponent<ParticleSystem>().Play();
        // EffectItem is added only the first time an object passes through here; later reuses just
        // call init again with the key.
        if (effectObj.GetComponent<EffectItem>() == null)
        {
            effectObj.AddComponent<EffectItem>();
        }
        effectObj.GetComponent<EffectItem>().init(objName);
    }

    /// <summary>
    /// 展示相关的Effct
    /// </summary>
    public void CreateShoujiEffect(Vector3 pos, string gameName)
    {
        // The hit effect always uses the single "shouji" pool key and parent; only its position
        // depends on gameName.
        GameObject shoujiObj = NodePool.instance.getObj("shouji", shoujiEffect);
        shoujiObj.transform.SetParent(shoujiBox.transform);
        shoujiObj.name = "shouji";
        // Per-unit offsets move the effect up and along z; for example, "bigMan" at (2, 0, 5)
        // gives (2, 1.4, 5.35). Names not listed leave pos unchanged.
        switch (gameName)
        {
            case "bowman":
                pos += new Vector3(0, 1, 0.2f);
                break;
            case "capsule":
                pos += new Vector3(0, 1, 0.3f);
                break;
            case "infantry":
                pos += new Vector3(0, 1, 0.3f);
                break;
            case "bigMan":
                pos += new Vector3(0, 1.4f, 0.35f);
                break;
            case "dragon":
                pos += new Vector3(0, 0.8f, 1);
                break;
            case "ultraman":
                pos += new Vector3(0, 1.8f, 0.25f);
                break;
            case "role_woodenHorse":
                pos += new Vector3(0, 1.6f, 0.7f);
                break;
            case "robot":
                pos += new Vector3(0, 1.6f, 0.5f);
                break;
            case "role_evil":
                pos += new Vector3(0, 1.6f, 0.2f);
                break;
            case "role_giantGod":
                pos += new Vector3(0, 1.6f, 0);
                break;
            // "leftFort" and "rightFort" are the names FortItem passes for target indices 2 and 3.
            case "leftFort":
                pos += new Vector3(0, 0, 2.5f);
                break;
            case "rightFort":
                pos += new Vector3(0, 2.5f, 0);
                break;
            case "selfFort":
                pos += new Vector3(0, 1.6f, 0);
                break;
            case "enemyFort":
                pos += new Vector3(0, 1.6f, 0);
                break;
        }


        shoujiObj.transform.position = pos;
        shoujiObj.GetComponent<ParticleSystem>().Stop();
        shoujiObj.GetComponent<ParticleSystem>().Play();
        if (shoujiObj.GetComponent<EffectItem>() == null)
        {
            shoujiObj.AddComponent<EffectItem>();
        }
        shoujiObj.GetComponent<EffectItem>().init("shouji");
    }


    #region  放烟花相关的
    /// <summary>
    /// 关闭烟花
    /// </summary>
    public void ClosefireWork()
    {
        fireworkAll.SetActive(false);
        fireworkRight.SetActive(false);
        fireworkLeft.SetActive(false);
    }

    /// <summary>
    /// 胜利UI中展示烟花
    /// </summary>
    public void CreateFirework(bool isWin)
    {
        // Both side fireworks are enabled and restarted immediately.
        fireworkRight.SetActive(true);
        fireworkLeft.SetActive(true);
        fireworkRight.GetComponent<ParticleSystem>().Stop();
        fireworkRight.GetComponent<ParticleSystem>().Play();
        fireworkLeft.GetComponent<ParticleSystem>().Stop();
        fireworkLeft.GetComponent<ParticleSystem>().Play();

        // Tweening a throwaway int from 0 to 3 over 1 second acts as a one-second timer; only its
        // OnComplete callback matters.
        int num = 0;
        DOTween.To(()=>num, x=>num=x ,3, 1f).OnComplete(delegate
        {
            fireworkAll.SetActive(true);
            fireworkAll.GetComponent<ParticleSystem>().Stop();
            fireworkAll.GetComponent<ParticleSystem>().Play();
            // isWin is forwarded to the WinCommonResult window as its only argument.
            PopupController.Instance.showWindowByName("WinCommonResult", new object[] { isWin }, null, null, true, null);
        });
    }
    #endregion

    /// <summary>
    /// 展示相关的特效
    /// </summary>
    public void CreateShengji(Vector3 pos, int type)
    {
        string objName = "";
        GameObject parent = null;
        GameObject effect = null;
        // Type 1 selects the shengji key, template and box, and type 2 selects the jinji ones.
        switch (type)
        {
            case 1:
                objName = "shengji";
                effect = shengjiEffct;
                parent = shengjiBox;
                break;
            case 2:
                objName = "jinji";
                effect = jinjiEffct;
                parent = jinjiBox;
                break;
        }
        GameObject effectObj = NodePool.instance.getObj(objName, effect);
        effectObj.transform.SetParent(parent.transform);
        effectObj.name = objName;
        effectObj.transform.position = pos;
        effectObj.GetComponent<ParticleSystem>().Stop();
        effectObj.GetComponent<ParticleSystem>().Play();
        if (effectObj.GetComponent<EffectItem>() == null)
        {
            effectObj.AddComponent<EffectItem>();
        }
        effectObj.GetComponent<EffectItem>().init(objName);
    }

    /// <summary>
    /// 展示相关的炮弹爆炸效果
    /// </summary>
    public void CreateBoomEffect(Vector3 pos, string gameName)
    {
        string objName = "";
        GameObject parent = null;
        GameObject effect = null;
        // "fortBoom" and "targetBoom" are the names FortController passes for the fort and target
        // explosions.
        switch (gameName)
        {
            case "fortBoom":
                objName = "fortBoom";
                parent = fortExploreBox;
                effect = fortExploreEffect;
                break;
            case "targetBoom":
                objName = "targetBoom";
                parent = targerExploreBox;
                effect = targerExploreEffect;
                break;
        }
        GameObject effectObj = NodePool.instance.getObj(objName, effect);
        effectObj.name = objName;
        effectObj.transform.SetParent(parent.transform);
        effectObj.transform.position = pos;
        effectObj.GetComponent<ParticleSystem>().Stop();
        effectObj.GetComponent<ParticleSystem>().Play();
        if (effectObj.GetComponent<EffectItem>() == null)
        {
            effectObj.AddComponent<EffectItem>();
        }
        effectObj.GetComponent<EffectItem>().init(objName);
    }

    /// <summary>
    /// 回收所有的特效
    /// </summary>
    public void RecoverAllEffect()
    {

    }
}
