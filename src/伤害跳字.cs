using System.Collections.Generic;
using UnityEngine;

public class 伤害跳字 : MonoBehaviour
{
    public void 初始化(int 伤害值, string 归属, bool 是否暴击) { }
    public void 初始化(int 恢复值) { }
}
