/*
 * Hands out arrows from NodePool's bullet_arrow pool, passing arrowItem, and parents them under
 * arrowBox, where RecoverAll finds them.
 */
using UnityEngine;

public class BulletView : MonoBehaviour
{
    public GameObject arrowItem;
    public GameObject arrowBox;
    public void Init()
    {

    }
    public GameObject createArrow()
    {
        GameObject obj = NodePool.instance.getObj("bullet_arrow", arrowItem);
        obj.transform.SetParent(arrowBox.transform);
        return obj;
    }

    void Update()
    {

    }
}
