/*
 * Handles each animation frame event of a scroll effect in one of three ways. If the object
 * carries a death note, the event only records the owner and the nearest enemy. Otherwise, if a
 * debuff type is set, a zero-damage detection box tagged "负面效果" is spawned, and 命中回调 applies the
 * debuff to whatever it touches. Any other scroll strikes a standard 普通一击. 挂负面效果 is static, so
 * 通灵特效脚本 uses it as well.
 */
using System.Collections.Generic;
using UnityEngine;

//秘卷特效：毒池、火炎阵每个触发帧放一次检测框，碰到的敌人挂上负面效果；死亡笔记记下施术者和目标；其余攻击秘卷每个触发帧打一下
public class 秘卷特效脚本 : 攻击特效脚本
{
    public string 负面效果类型 = "暂无";
    public float 负面效果时长;
    public float 负面效果比例;
    public Vector2 检测范围 = new Vector2(6f, 2f);

    protected override void B动画事件(int 触发帧)
    {
        if (写下死亡笔记())
        {
            return;
        }
        if (负面效果类型 != "暂无")
        {
            // Zero damage and strength, "检测" against air, standing and lying targets, hit sound
            // index -1, lasting 0.2 s while following the base; the only outcome is the "负面效果"
            // callback.
            生成攻击框(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y), "跟随底座", 检测范围, "秘卷", 绑定角色, this,
                new float[] { 0f, 3f }, 0.2f, 0, 0, "暂无", "检测", 0f, "", "检测", 0f, "", "检测", 0f, "", "暂无", 0f, "", "",
                "暂无", 0, 0, 0f, 0f, "暂无", 0f, 0f, 0f, 0f, 0f, "暂无", 0, -1, "暂无", 0, "暂无", "负面效果");
        }
        //其余攻击秘卷：每个触发帧在特效所在处造成一次秘卷伤害
        else
        {
            普通一击(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y), 检测范围, "秘卷", "暂无");
        }
    }

    public override void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
        if (回调效果 == "负面效果")
        {
            挂负面效果(命中目标, 负面效果类型, 负面效果时长, 负面效果比例);
        }
    }

    //已有负面效果时重新初始化（时长、比例刷新，触发间隔接着算）
    public static void 挂负面效果(Character 命中目标, string 类型, float 时长, float 比例)
    {
        // Reuses a 负面效果脚本 already on the target and adds one only when missing, so this path keeps
        // at most one per target.
        负面效果脚本 负面效果 = 命中目标.GetComponent<负面效果脚本>();
        if (负面效果 == null)
        {
            负面效果 = 命中目标.gameObject.AddComponent<负面效果脚本>();
        }
        负面效果.初始化(命中目标, 类型, 时长, 比例);
    }
}
