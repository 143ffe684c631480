using System.Collections.Generic;
using UnityEngine;

public class 自来也 : Character
{
    public Character 仙自普攻标记目标;
    public float 仙自普攻标记目标计时;
    public Character 奥义抓取目标;
}
