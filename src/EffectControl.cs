using UnityEngine;

/// <summary>
/// 特效控制器
/// </summary>
public class EffectControl
{
    /// <summary>
    /// The private constructor makes the static instance the only one.
    /// </summary>
    EffectControl() { }
    public static EffectControl Instance
    {
        get
        {
            return instance;
        }
    }

    //使用第二种方法生成Singleton唯一对象  
    private static readonly EffectControl instance = new EffectControl();

    EffectView effectView;


    /// <summary>
    /// Must run before any Create call; otherwise effectView is null and those calls throw.
    /// </summary>
    public void OnSetUp() {
        // GameObject.Find returns null when the path is missing, and GetComponent would then
        // throw.
        effectView = GameObject.Find("game/EffectView").GetComponent<EffectView>();
        effectView.init();
    }
   
    /// <summary>
    /// 创建死亡特效
    /// </summary>
    /// <param name="pos"></param>
    public void CreateDeathEffct(Vector3 pos,string gameName) {
        effectView.CreateDeathEffct(pos, gameName);
    }

    /// <summary>
    /// 创建收集金币特效
    /// </summary>
    /// <param name="pos"></param>
    public void CreateShoujiEffect(Vector3 pos,string gameName) {
        effectView.CreateShoujiEffect(pos, gameName);
    }

    /// <summary>
    /// 创建烟花特效
    /// </summary>
    /// <param name="isWin"></param>
    public void CreateFirework(bool isWin) {
        effectView.CreateFirework(isWin);
    }

    /// <summary>
    /// 关闭烟花
    /// </summary>
    public void ClosefireWork() {

        effectView.ClosefireWork();
    }

    /// <summary>
    /// 创建升级效果
    /// </summary>
    public void CreateShengji(Vector3 pos,int type) {
        // The meaning of type is defined by EffectView.
        effectView.CreateShengji(pos, type);
    }

    /// <summary>
    /// 创建boss爆炸效果
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="gameName"></param>
    public void CreateBoomEffect(Vector3 pos, string gameName)
    {
        effectView.CreateBoomEffect(pos, gameName);
    }

    /// <summary>
    /// 回收所有特效
    /// </summary>
    public void RecoverAllEffect() {

        // Forwards to the view to return the effects it manages.
        effectView.RecoverAllEffect();
    }
}
