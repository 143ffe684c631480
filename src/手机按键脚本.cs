using System.Collections.Generic;
using UnityEngine;

public class 手机按键脚本 : MonoBehaviour
{
    public bool 是否按下;
}
