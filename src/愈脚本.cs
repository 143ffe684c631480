using System.Collections.Generic;
using UnityEngine;

public class 愈脚本 : MonoBehaviour
{
    public void 初始化(Character 绑定角色) { }
}
