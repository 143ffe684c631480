/*
 * Adds to Character only one target reference, for a marked target.
 */
using System.Collections.Generic;
using UnityEngine;

public class 黑呆毛 : Character
{
    //普攻剑气命中后标记的目标
    public Character 普攻2a标记目标;
}
