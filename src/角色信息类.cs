using System.Collections.Generic;
using UnityEngine;

public class 角色信息类
{
    public string 图标名称;
    public GameObject 图标绑定对象;
    public Sprite 图标贴图;
    public string 展示名称;
}
