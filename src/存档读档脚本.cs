using System.Collections.Generic;
using UnityEngine;

public class 存档读档脚本 : MonoBehaviour
{
    public static 存档类玩法 存档实例玩法;
    public static void 保存存档(string 存档类型) { }
}
