using System.Collections.Generic;
using UnityEngine;

public class 九鸣特效脚本 : 攻击特效脚本
{
    public bool 奥义可发射;
    public void 奥义长按发射(int 段数) { }
}
