using System.Collections.Generic;
using UnityEngine;

public class 存档类键位
{
    public List<float> 手机按键缩放 = new List<float>();
    public List<Vector2> 手机键位 = new List<Vector2>();
    public List<KeyCode> 电脑按键 = new List<KeyCode>();
}
