/*
 * Shared projectile state (target, target position, status, attack kind, speed, damage); InitData
 * puts the bullet in its moving status.
 */
using UnityEngine;

public class BaseBullet : MonoBehaviour
{
    protected GameObject target;
    protected Vector3 target_pos;
    protected int status;
    protected string atkType;
    protected float speed = 5;
    protected float atk = 20;

    private void Start()
    {
        
    }

    public void InitData()
    {
        status = Constants.bullet_move;
    }

    private void Update()
    {
        
    }
}
