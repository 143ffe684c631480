using System.Collections.Generic;
using UnityEngine;

//通灵兽特效：在场时登记到战斗对象缓存，人机据此躲避敌方通灵
public class 通灵特效脚本 : 攻击特效脚本
{
    void OnEnable()
    {
        战斗对象缓存.当前通灵列表.Add(this);
    }

    void OnDisable()
    {
        战斗对象缓存.当前通灵列表.Remove(this);
    }

    //通灵兽每个攻击帧在身前造成一次通灵伤害
    protected override void B动画事件(int 触发帧)
    {
        播放音效(0);
        战斗通用事件.Instance.屏幕抖动("单次", 2);
        生成攻击框(new Vector2(特效底座.transform.position.x + 3f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(10f, 2.5f), "通灵", 绑定角色, this,
            new float[] { 0f, 10f }, 0.2f, 150, 1, "通灵", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "暂无", 0f, "受击动作", "",
            "水平击退", 1, 1, 15f, 8f, "暂无", 0f, 0f, 0f, 0.1f, 0f, "单次", 2, 1, "打击", 1, "暂无", "暂无");
    }
}
