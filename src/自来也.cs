/*
 * Adds two target references to Character: a timed mark from the sage-mode normal attack, and the
 * ultimate's grabbed target. Update counts the mark down only while time is not stopped, and
 * clears it at zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class 自来也 : Character
{
    //仙人模式普攻标记的目标，计时结束后清除
    public Character 仙自普攻标记目标;
    public float 仙自普攻标记目标计时;
    //奥义抓住的目标（奥义特效显示它的贴图）
    public Character 奥义抓取目标;

    protected override void Update()
    {
        base.Update();
        if (仙自普攻标记目标计时 > 0 && !是否时停)
        {
            仙自普攻标记目标计时 -= Time.deltaTime;
            if (仙自普攻标记目标计时 <= 0)
            {
                仙自普攻标记目标计时 = 0;
                仙自普攻标记目标 = null;
            }
        }
    }
}
