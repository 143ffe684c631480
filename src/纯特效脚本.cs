using System.Collections.Generic;
using UnityEngine;

public class 纯特效脚本 : MonoBehaviour
{
    public Character 绑定角色;
    public void 初始化(Character 绑定角色, GameObject 特效对象) { }
    public void 定时销毁(float 时间) { }
    public void 特效转阶段() { }
}
