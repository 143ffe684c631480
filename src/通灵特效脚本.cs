/*
 * Registers a summoned creature in 战斗对象缓存.当前通灵列表 while enabled, and removes it when disabled, so
 * pooled reuse keeps the list current. Each frame event plays a sound, shakes the screen and
 * strikes a 10×2.5 box centered 3 units ahead. When 负面效果类型 is set, that box applies the debuff
 * through the same callback path as 秘卷特效脚本. The event may also write a death note and, for "新春木龙",
 * scatter red packets.
 */
using System.Collections.Generic;
using UnityEngine;

//通灵兽特效：在场时登记到战斗对象缓存，人机据此躲避敌方通灵
public class 通灵特效脚本 : 攻击特效脚本
{
    //带负面效果的通灵兽（蛞蝓的酸），命中时挂上
    public string 负面效果类型 = "暂无";
    public float 负面效果时长;
    public float 负面效果比例;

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
        普通一击(new Vector2(特效底座.transform.position.x + 3f * 攻击方向, 特效底座.transform.position.y), new Vector2(10f, 2.5f), "通灵",
            负面效果类型 != "暂无" ? "负面效果" : "暂无");
        //夜神月
        写下死亡笔记();
        //新春木龙：最后一击撒下三个红包，只有召唤者能捡
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "新春木龙" && 触发帧 == 1)
        {
            // i runs −1, 0, 1, placing packets 3 units left, at the center and 3 units right;
            // Random.Range(0, 2) yields 0 or 1, picking "红包1" or "红包2".
            for (int i = -1; i <= 1; i++)
            {
                GameObject 红包 = 绑定角色.生成攻击特效(通用特效预制体[0], new Vector2(特效底座.transform.position.x + 3f * i, 特效底座.transform.position.y),
                    new Vector2(1, 1), 攻击方向, Random.Range(0, 2) == 0 ? "红包1" : "红包2", 绑定角色, 归属, "暂无", 0);
                红包.GetComponent<新春木龙红包脚本>().红包初始化();
            }
        }
    }

    public override void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
        if (回调效果 == "负面效果")
        {
            秘卷特效脚本.挂负面效果(命中目标, 负面效果类型, 负面效果时长, 负面效果比例);
        }
    }
}
