using System.Collections.Generic;
using UnityEngine;

public class 皮卡丘脚本 : MonoBehaviour
{
    public Character 绑定角色;
    public void 皮卡丘初始化() { }
    public void 皮卡丘受击攻击() { }
    public void 皮卡丘命令攻击() { }
}
