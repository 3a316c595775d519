/*
 * Damage hitbox: init stores attack, type and side, and each trigger entry of an active
 * BaseSoldiers from the other side calls BaseBeAtk on it.
 */
using UnityEngine;

public class Stick : MonoBehaviour
{
    private float atk;
    private int type;
    private bool isSelf;

    public void init(float atk1,int type1,bool isSelf1)
    {
        atk = atk1;
        type = type1;
        isSelf = isSelf1;
    }

    private void OnTriggerEnter(Collider collider)
    {
        GameObject ThisGameObject = collider.gameObject;
        BaseSoldiers baseSoldier = collider.gameObject.GetComponent<BaseSoldiers>();
        if(baseSoldier == null || !ThisGameObject.activeSelf)
        {
            return;
        }
        // Same-side soldiers are ignored, so the hitbox never damages its owner's allies.
        if (baseSoldier.IsSelf == isSelf)
            return;
        baseSoldier.BaseBeAtk(atk, 0);
    }
}
