/*
 * Singleton that connects the bullet view and model at setup and pools arrows through NodePool
 * under the key bullet_arrow, the same key BulletView draws from. OnSetUp must run before the
 * other methods, which use the view it finds.
 */
using DG.Tweening;
using UnityEngine;

public class BulletController
{
    public static BulletController Instance => instance;
    private static readonly BulletController instance = new BulletController();
    BulletView bullet_view;
    BulletModel bullet_model;
    private BulletController() { }
    public void OnSetUp()
    {
        bullet_view = GameObject.Find("game/BulletView").GetComponent<BulletView>();
        bullet_view.Init();
        bullet_model = BulletModel.Instance;
        bullet_model.OnSetUp(bullet_view);
    }
    public GameObject createArrow()
    {
        return bullet_view.createArrow();
    }
    public void RecoverArrow(GameObject item)
    {
        NodePool.instance.putObj("bullet_arrow", item);
    }
    public void RecoverAll()
    {
        // Counts down so the indices stay valid if recovering an arrow detaches it from arrowBox.
        for (int i = bullet_view.arrowBox.transform.childCount - 1; i > -1; i--)
        {
            Transform child = bullet_view.arrowBox.transform.GetChild(i);
            RecoverArrow(child.gameObject);
        }
    }
}
