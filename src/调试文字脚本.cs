/*
 * Places a debug label above the bound character every LateUpdate, raised by 角色体型[1] plus an
 * offset. It shows the attack and hit states, animation, super-armor level and float height, the
 * height with one decimal. Once the character reference becomes null, the label returns itself to
 * the pool.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

//测试模式下显示在角色头顶的状态文字
public class 调试文字脚本 : MonoBehaviour
{
    public Character 绑定角色;
    public TMP_Text 调试文本;
    public Vector3 显示偏移 = new Vector3(0, 1f, 0);

    public void 初始化(Character 绑定角色)
    {
        this.绑定角色 = 绑定角色;
        if (调试文本 == null)
        {
            调试文本 = GetComponentInChildren<TMP_Text>();
        }
        // Refreshing at once gives the label the right position and text before its first
        // LateUpdate.
        刷新();
    }

    void LateUpdate()
    {
        if (绑定角色 == null)
        {
            ObjectPool.Instance.PushObject(gameObject);
            return;
        }
        刷新();
    }

    void 刷新()
    {
        transform.position = 绑定角色.角色位置.position + new Vector3(0, 绑定角色.角色体型[1], 0) + 显示偏移;
        调试文本.text = "攻击状态:" + 绑定角色.攻击状态 + "\n受击状态:" + 绑定角色.受击状态 + "\n动画:" + 绑定角色.当前动画名
            + "\n霸体等级:" + 绑定角色.霸体等级 + "\n浮空高度:" + 绑定角色.浮空高度.ToString("0.0");
    }
}
