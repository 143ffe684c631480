/*
 * Reuses GameObjects through per-prefab queues so that objects spawned often need not be
 * instantiated every time. GetObject dequeues the first queued instance that still exists, or
 * instantiates a new one and remembers its source prefab. PushObject deactivates an instance,
 * unparents it and queues it under that prefab. Both maps live in a lazily created singleton and
 * must be emptied by 对象池初始化 when a battle scene starts.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池：GetObject取出一个激活的实例（有回收的就复用，没有就生成），位置由调用方设置；
/// PushObject隐藏并回收，留给同一预制体下次取用。战斗场景开始时对象池初始化清空（旧场景的对象已销毁）。
/// </summary>
public class ObjectPool
{
    /// <summary>
    /// A plain static object rather than a scene component, so it outlives scene loads until it is
    /// cleared.
    /// </summary>
    private static ObjectPool instance;
    public static ObjectPool Instance
    {
        get
        {
            if (instance == null) instance = new ObjectPool();
            return instance;
        }
    }

    //预制体 -> 回收的实例
    private Dictionary<GameObject, Queue<GameObject>> 对象池 = new Dictionary<GameObject, Queue<GameObject>>();
    //实例 -> 来源预制体
    private Dictionary<GameObject, GameObject> 来源 = new Dictionary<GameObject, GameObject>();

    public GameObject GetObject(GameObject prefab)
    {
        GameObject 对象 = null;
        if (对象池.TryGetValue(prefab, out var 队列))
        {
            //随场景或父物体一起销毁的跳过
            while (队列.Count > 0 && 对象 == null)
            {
                对象 = 队列.Dequeue();
            }
        }

        if (对象 == null)
        {
            对象 = Object.Instantiate(prefab);
            来源[对象] = prefab;
        }
        对象.SetActive(true);
        return 对象;
    }

    public void PushObject(GameObject obj)
    {
        if (!来源.TryGetValue(obj, out var prefab))
        {
            //不是从池里取出的，按自身回收
            prefab = obj;
            来源[obj] = obj;
        }
        if (!对象池.ContainsKey(prefab))
        {
            对象池.Add(prefab, new Queue<GameObject>());
        }
        obj.SetActive(false);
        //脱离跟随的角色或相机，免得下次取出还挂在旧父物体下
        obj.transform.SetParent(null);
        对象池[prefab].Enqueue(obj);
    }

    public void 对象池初始化()
    {
        对象池.Clear();
        来源.Clear();
    }
}
