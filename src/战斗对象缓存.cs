using System.Collections.Generic;
using UnityEngine;

public static class 战斗对象缓存
{
    public static List<Character> 当前角色列表 = new List<Character>();
    public static List<通灵特效脚本> 当前通灵列表 = new List<通灵特效脚本>();
}
