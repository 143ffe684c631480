using System.Collections.Generic;
using UnityEngine;

public class 小怪血条脚本 : MonoBehaviour
{
    public void 初始化(Character 绑定小怪) { }
}
