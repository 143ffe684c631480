/*
 * The defaults mean a full health ratio and zero ultimate points.
 */
using System;

/// <summary>
/// 小队轮换时带到下一场的状态（血量比例、奥义点数），选人界面每次打开时重置。
/// </summary>
[Serializable]
public class 对战继承信息类
{
    public float 当前血量比例 = 1;
    public int 当前奥义点数;
}
