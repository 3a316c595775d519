/*
 * Singleton that keeps the BulletView reference passed in by BulletController.OnSetUp; it stores
 * nothing else.
 */
using UnityEngine;

public class BulletModel
{
    public static BulletModel Instance => instance;
    private static readonly BulletModel instance = new BulletModel();
    private BulletView bullet_view;
    private BulletModel() { }
    public void OnSetUp(BulletView bullet_view)
    {
        this.bullet_view = bullet_view;
    }
}
