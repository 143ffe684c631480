/*
 * Holds only shared static lists, which persist across scenes; nothing here adds or removes
 * entries.
 */
using System.Collections.Generic;

/// <summary>
/// 场上的角色和通灵，人机用来找目标；角色和通灵启用时自己加入，停用时移出。
/// </summary>
public static class 战斗对象缓存
{
    public static List<Character> 当前角色列表 = new List<Character>();
    public static List<通灵特效脚本> 当前通灵列表 = new List<通灵特效脚本>();
}
