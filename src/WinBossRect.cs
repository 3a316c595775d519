/*
 * Pages a horizontal ScrollRect of boss cells, six to a page. Start counts the pages and creates
 * one dot per page. A drag end picks the nearest snap value, and Update eases the scroll toward it
 * whenever no drag is active. initDot highlights the dot for the current page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 翻页的滑动框,利用ScrollRect,松手后回弹到最近的页.
/// </summary>
public class WinBossRect : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    [Tooltip("圆点的预制体")]
    public GameObject dot;
    [Tooltip("圆点的父节点")]
    public GameObject dotParent;

    public Sprite[] dotIcon;

    void Start()
    {
        //初始化拖动框
        srect = GetComponent<ScrollRect>();

        // Integer division, so 12 bosses give 2 pages; above six, BossCount is already a multiple
        // of six.
        totalPages = WinBossModel.Instance.BossCount / countPerPage;


        for (int i = 0; i < totalPages; i++)
        {
            var go = Instantiate(dot);
            go.SetActive(true);
            go.transform.SetParent(dotParent.transform, false);

        }
        initDot();
    }
    ScrollRect srect;

    float speed;

    bool isDrag;
    float totalPages;//滑动框的总个数
    int countPerPage;

    public WinBossRect()
    {
        speed = 10;
        countPerPage = 6;
        // The snap points start at {0, 1}; CalcListPageValue sets one a page, from 0 to 1.
        listPageValue = new List<float>() { 0, 1 };
    }
    List<float> listPageValue;
    float targetPos;
    float nowIndex;
    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
    }
    //计算结束时滑块应该在的位置.采用就近原则,哪个距离最近就到哪个位置
    public void OnEndDrag(PointerEventData eventData)
    {
        float posX = srect.horizontalNormalizedPosition;
        int index = 0;
        float offset = Mathf.Abs(listPageValue[index] - posX);

        // The strict < keeps the lower index on a tie. With snap values {0, 1/3, 2/3, 1} and a
        // position of 0.4, index 1 wins.
        for (int i = 1; i < listPageValue.Count; i++)
        {
            float temp = Mathf.Abs(posX - listPageValue[i]);
            if (temp < offset)
            {
                index = i;
                offset = temp;
            }
        }
        targetPos = listPageValue[index];
        nowIndex = index;
        initDot();
        isDrag = false;
    }
    //滑块划分区域
    public void CalcListPageValue()
    {
        listPageValue = new List<float>() { 0, 1 };
        // Inserts evenly spaced interior values, so 4 pages give {0, 1/3, 2/3, 1}.
        for (float i = 1; i < totalPages - 1; i++)
        {
            listPageValue.Insert((int)i, i / (totalPages - 1));
        }
    }


    void Update()
    {
        if (!isDrag)
        {//如果拖动框没有在拖动,则向滑动框应该在的位置滑动.就形成了.拖动->不拖动时滑动,直到滑动到指定的区域就停止.
            // Covers a fixed share of the remaining gap each frame, about 1/6 at 60 fps, so the
            // motion slows as it nears the target.
            srect.horizontalNormalizedPosition = Mathf.Lerp(srect.horizontalNormalizedPosition, targetPos, Time.deltaTime * speed);
        }
    }

    public void initDot()
    {
        for (int i = 0; i < dotParent.transform.childCount; i++)
		{
            // Sprite 0 marks the current page and sprite 1 every other dot, so dotIcon needs two
            // sprites.
            var n = (i == nowIndex)? 0:1;
            dotParent.transform.GetChild(i).GetComponent<Image>().sprite = dotIcon[n];
		}
    }
}
