/*
 * Arrow projectile: Init records a target, damage and attack kind, and tints the arrow and its
 * trail by side. checkIsCollider then damages a fort or a soldier and returns the arrow to
 * BulletController. Init must run before checkIsCollider, which reads target, atk and atkType.
 */
using UnityEngine;

public class ArrowItem : BaseBullet
{
    public GameObject blue;
    public GameObject red;
    private float distanceToTarget;
    public Material[] materials;
    public TrailRenderer trail_renderer;

    public void Init(GameObject target,float atk,string atkType,bool isself)
    {
        this.atk = atk;
        this.target = target;
        this.atkType = atkType;
        target_pos = target.transform.position;
        distanceToTarget = Vector3.Distance(transform.position, target.transform.position);
        // The side picks the material: index 0 for the shooter's own side and 1 otherwise, so
        // materials needs at least two entries.
        int index = isself ? 0 : 1;
        gameObject.GetComponent<Renderer>().material = materials[index];
        trail_renderer.material = materials[index];
        InitData();
    }


    void Recover()
    {
        status = Constants.bullet_des;
        trail_renderer.Clear();
        BulletController.Instance.RecoverArrow(gameObject);
    }

    public void checkIsCollider()
    {
        // Damage is skipped if the target was deactivated while the arrow flew, but the arrow is
        // recovered either way.
        if(target.activeSelf)
        {
            switch(atkType)
            {
                case "Attack_fort":
                    target.GetComponent<FortItem>().BeAttack(atk);
                    break;
                case "Attack_role":
                    target.GetComponent<BaseSoldiers>().BaseBeAtk(atk, 0);
                    break;
            }
        }
        Recover();
    }
}
