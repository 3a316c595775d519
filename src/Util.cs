/*
 * Static helpers for distance, angle, random numbers, quadratic Bezier points, scaling a world
 * position to the canvas, and UTF-8 decoding that drops a leading byte order mark. It also holds
 * DOTween loops that scale, rotate or move an object forever.
 */
using UnityEngine;
using System.Text;
using DG.Tweening;
using System.Security.Cryptography;

using System;

public class Util
{
    /// <summary>
    ///计算两个坐标之间的距离
    /// </summary> 
    public static float CountDis(Vector3 pos1, Vector3 pos2)
    {
        return (pos1 - pos2).magnitude;
    }
    /// <summary>
    /// 节点呼吸,没返回值
    /// </summary>
    public static void objBreath(GameObject obj = null)
    {

        // Each cycle grows to 1.2 over 0.5 s and shrinks back over 0.5 s, then the last tween's
        // completion calls the method again, so it repeats until the tweens are killed. obj has to
        // be an existing object.
        obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f).OnComplete(()=> { obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).OnComplete(() => { objBreath(obj); }); });
    }
    /// <summary>
    /// 节点抖动,没返回值
    /// </summary>
    public static void objJitter(GameObject obj = null)
    {

        // Rotates on z to +20, back to 0, then to −20 degrees, 0.3 s each. The next cycle starts
        // from −20, so later swings go from −20 straight to +20.
        obj.transform.DORotate(new Vector3(0, 0, 20), 0.3f).OnComplete(() => { obj.transform.DORotate(new Vector3(0, 0, 0), 0.3f).OnComplete(() => { obj.transform.DORotate(new Vector3(0, 0, -20), 0.3f).OnComplete(() => { objJitter(obj); }); }); });

    }
    /// <summary>
    /// 节点移动
    /// </summary>
    public static void objMove(GameObject obj = null)
    {

        // Each leg reads localPosition when it starts, so the return leg moves back by 30,30 from
        // wherever the first leg ended.
        obj.transform.DOLocalMove(obj.transform.localPosition + new Vector3(30, 30, 0), (float)0.5).OnComplete(() => { obj.transform.DOLocalMove(obj.transform.localPosition + new Vector3(-30, -30, 0), (float)0.5).OnComplete(() => { objMove(obj); }); });

    }

    /// <summary>
    /// 计算角度
    /// </summary>
    public static float CountAngle(float delX, float delY)
    {
        // angle is the 0..90 degree reference angle of the absolute deltas, and the branches place
        // it by quadrant. For example, delX −1 and delY −1 give 45 and then 225, while delX 1 and
        // delY −1 give −45. Results span (−90, 270], and (0,0) gives 0.
        float angle = Mathf.Atan2(Mathf.Abs(delY), Mathf.Abs(delX)) / Mathf.PI * 180;

        float angleResult;

        if (delX > 0)
        {
            if (delY < 0)
            {
                angleResult = angle * -1;
            }
            else if (delY > 0)
            {
                angleResult = angle;
            }
            else
            {
                angleResult = 0;
            }
        }
        else if (delX < 0)
        {
            if (delY < 0)
            {
                angleResult = angle + 180;
            }
            else if (delY > 0)
            {
                angleResult = 180 - angle;
            }
            else
            {
                angleResult = 180;
            }
        }
        else
        {
            if (delY > 0)
            {
                angleResult = 90;
            }
            else if (delY < 0)
            {
                angleResult = 270;
            }
            else
            {
                angleResult = 0;
            }
        }
        return angleResult;
    }

    /// <summary>
    /// 整数取随机数
    /// </summary>
    public static int CountRoundRandom(int min, int max)
    {
        // Unity's integer Range excludes max, so (0, 3) returns 0, 1 or 2. The float overload
        // below includes max.
        return UnityEngine.Random.Range(min, max);
    }
    /// <summary>
    /// 浮点型取随机数
    /// </summary>
    public static float CountRoundRandom(float min, float max)
    {
        return UnityEngine.Random.Range(min, max);
    }
    /// <summary>
    /// 将世界坐标转换为ui坐标
    /// </summary>
    public static Vector3 NodeConvertToScreenPos(Transform transform)
    {
        Vector3 pos = transform.position;

        // Finds the object named "Canvas" on every call and divides x and y by its local scale. z
        // passes through unchanged.
        GameObject canvasObj = GameObject.Find("Canvas");

        float screenPosX = (pos.x / canvasObj.transform.localScale.x);
        float screenPosY = (pos.y / canvasObj.transform.localScale.y);

        return new Vector3(screenPosX, screenPosY, pos.z);
    }
    /// <summary>
    /// 返回贝塞尔曲线的二次方的值
    /// </summary>
    /// <returns></returns>
    public static Vector3 BezierMath2(Vector3 p0, Vector3 p1, Vector3 p2, float t)
    {
        // t = 0 returns p0 and t = 1 returns p2. t = 0.5 gives 0.25·p0 + 0.5·p1 + 0.25·p2.
        return (1 - t) * (1 - t) * p0 + 2 * (1 - t) * t * p1 + t * t * p2;
    }
    /// <summary>
    /// 将byte[]转换为字符串并用UTF8编码返回
    /// </summary>
    /// <param value="buffer">byte[]</param>
    /// <returns></returns>
    public static string GetUTF8String(byte[] buffer)
    {
        if (buffer == null)
        {
            return null;
        }
        // A buffer of fewer than 3 bytes is decoded as it is; a lone 3-byte BOM gives "".
        if (buffer.Length < 3)
        {
            return Encoding.UTF8.GetString(buffer);
        }
        // These three bytes are the UTF-8 byte order mark. When they lead the buffer, decoding
        // starts at offset 3; otherwise the whole buffer is decoded.
        byte[] bomBuffer =
        {
            0xef,0xbb, 0xbf
        };
        if (buffer[0] == bomBuffer[0]
                 && buffer[1] == bomBuffer[1]
                 && buffer[2] == bomBuffer[2])
        {
            return new UTF8Encoding(false).GetString(buffer, 3, buffer.Length - 3);
        }
        return Encoding.UTF8.GetString(buffer);
    }
}
