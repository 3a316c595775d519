using UnityEngine;
/// <summary>
/// Singleton forwarding to the BuildView at "game/BuildView". OnSetUp must run before any other
/// call.
/// </summary>
public class BuildControl
{
    public static BuildControl Instance => instance;
    private static readonly BuildControl instance = new BuildControl();
    BuildView build_view;
    private BuildControl() { }
    /// <summary>
    /// 初始化
    /// </summary>
    public void OnSetUp()
    {
        build_view = GameObject.Find("game/BuildView").GetComponent<BuildView>();
        build_view.Init();
    }

    /// <summary>
    /// 初始化兵种UI
    /// </summary>
    /// <param name="index"></param>
    public void initSoldier(int index = 1)
    {
        build_view.initSoldier(index);
    }

    /// <summary>
    /// 初始化城堡UI
    /// </summary>
    /// <param name="index"></param>
    public void initFort(int index = 1)
    {
        build_view.initFort(index);
    }

    /// <summary>
    /// 初始化背景地图
    /// </summary>
    public void initMainMap()
    {
        build_view.initMap();
    }

    /// <summary>
    /// 初始化游戏地图
    /// </summary>
    public void initGameMap(int level = 0)
    {
        // The enemy fort is rebuilt before the map; both use the same level.
        build_view.initGameEnemyFort(level);
        build_view.initGameMap(level);
    }
    /// <summary>
    /// 生成武器升级效果
    /// </summary>
    /// <param name="type"></param>
    public void soldierUpgrade(int type)
    {
        build_view.soldierUpgrade(type);
    }
}
