/*
 * The lists start empty, so a fresh instance fails 全局管理脚本.读取键位's length checks and the defaults
 * stay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按键修改保存的键位：手机按键位置和缩放（10个），电脑按键（双方各14个）。
/// </summary>
[Serializable]
public class 存档类键位
{
    public List<Vector2> 手机键位 = new List<Vector2>();
    public List<float> 手机按键缩放 = new List<float>();
    public List<KeyCode> 电脑按键 = new List<KeyCode>();
}
