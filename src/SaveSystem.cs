using System.Collections.Generic;
using UnityEngine;

public static class SaveSystem
{
    public static void 创建具体存档(存档类键位 存档) { }
    public static 存档类键位 读取键位存档() { return default; }
}
