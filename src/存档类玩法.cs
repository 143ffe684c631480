using System.Collections.Generic;
using UnityEngine;

public class 存档类玩法
{
    public int[] 强者挑战最高分;
    public int 无尽当前奥义点;
    public float 无尽当前能量;
    public float 无尽当前血量比例;
    public bool 无尽是否再战;
    public int[] 无尽试炼中祝福;
    public int[] 无尽试炼大祝福;
    public int 无尽试炼当前层;
    public int 无尽试炼最高层;
}
