using System.Collections.Generic;
using UnityEngine;

public class 黑呆毛 : Character
{
    public Character 普攻2a标记目标;
}
