/*
 * Recycles GameObjects in per-key stacks. getObj pops the most recently returned object for a key,
 * or instantiates the given prefab when that key's stack is empty. putObj deactivates an object,
 * parents it under a holder object and pushes it back. Start must have run before putObj, because
 * Start creates that holder and sets the static instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class NodePool : MonoBehaviour
{
    public static NodePool instance;
    Dictionary<string, GameList<GameObject>> obj_pool = new Dictionary<string, GameList<GameObject>>();
    GameObject CatchBox;

    void Start()
    {
        instance = this;
        CatchBox = new GameObject();
        CatchBox.name = "CatchBox";

    }
    /// <summary>
    /// 获取节点
    /// </summary>
    /// <param name="name">类型</param>
    /// <param name="obj">预制体</param>
    /// <returns></returns>
    public GameObject getObj(string name, GameObject obj)
    {
        GameObject node = null;
        if (!obj_pool.ContainsKey(name))
        {
            obj_pool.Add(name, new GameList<GameObject>());
        }

        int nums = obj_pool[name].Count;//可用obj数量

        if (nums > 0)
        {
            // Taking from the end means removal shifts nothing. The reused object stays parented
            // under CatchBox until something reparents it.
            node = obj_pool[name][nums - 1];
            obj_pool[name].RemoveAt(nums - 1);
        }
        else
        {
            node = GameObject.Instantiate(obj);
            
        }
        node.SetActive(true);
        return node;
    }
    /// <summary>
    /// 返回节点
    /// </summary>
    /// <param name="name"></param>
    /// <param name="obj"></param>
    public void putObj(string name, GameObject obj)
    {
        if (!obj_pool.ContainsKey(name))
        {
            obj_pool[name] = new GameList<GameObject>();
        }
        obj.SetActive(false);
        obj.transform.SetParent(CatchBox.transform);
        obj_pool[name].Add(obj);
    }
}
