using System.Collections.Generic;
using UnityEngine;

public class 对战继承信息类
{
    public int 当前奥义点数;
    public float 当前血量比例;
}
