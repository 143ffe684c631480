/*
 * Endless-trial progress and challenge best scores, saved whole as JSON. The 72 best-score slots
 * are indexed by challenge target number.
 */
using System;

/// <summary>
/// "玩法"存档：无尽试炼的进度和祝福、强者挑战最高分。
/// </summary>
[Serializable]
public class 存档类玩法
{
    //无尽试炼
    public int 无尽试炼当前层 = 1;
    public int 无尽试炼最高层;
    public float 无尽当前血量比例 = 1;
    public int 无尽当前奥义点;
    public float 无尽当前能量;
    public bool 无尽是否再战;
    public int[] 无尽试炼中祝福 = new int[10];
    public int[] 无尽试炼大祝福 = new int[10];

    //强者挑战，按强者挑战目标序号
    public int[] 强者挑战最高分 = new int[72];
}
