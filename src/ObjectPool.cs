using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
    public static ObjectPool Instance;
    public GameObject GetObject(GameObject prefab) { return default; }
    public void PushObject(GameObject obj) { }
    public void 对象池初始化() { }
}
