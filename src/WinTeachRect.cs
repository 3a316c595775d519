/*
 * When a drag on the tutorial scroll area ends, every video item under the content object restarts
 * from its beginning, and six analytics events are each sent with the value "1".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WinTeachRect : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    //---------------------------------------------------------------------
    // PUBLIC PROPERTIES
    //---------------------------------------------------------------------
    [Tooltip("预制体的父节点")] public GameObject content;
    public void OnBeginDrag(PointerEventData eventData)
    {

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        for (int i = 0; i < content.transform.childCount; i++)
        {
            // Each child needs a WinTeachItem; otherwise GetComponent returns null and this call
            // throws.
            content.transform.GetChild(i).gameObject.GetComponent<WinTeachItem>().restart();
        }
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_4001, "1");
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_4002, "1");
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_4003, "1");
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_4004, "1");
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_4005, "1");
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_4006, "1");
    }
}
