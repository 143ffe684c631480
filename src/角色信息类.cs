/*
 * A serializable pool entry holding an icon name, label, sprite and optional prefab.
 */
using System;
using UnityEngine;

/// <summary>
/// 预制体池里的一项：忍者、秘卷或通灵。选人界面按图标名称过滤，"暂无"表示池子结束。
/// </summary>
[Serializable]
public class 角色信息类
{
    public string 图标名称;
    //"n"显示为换行
    public string 展示名称;
    public Sprite 图标贴图;
    //忍者为角色预制体，秘卷通灵为空
    public GameObject 图标绑定对象;
}
