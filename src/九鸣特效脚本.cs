/*
 * Handles one character's attack effects. Each animation event is dispatched on the clip now
 * playing in 特效动画 and on the event's frame tag; the matching branch plays sounds, shakes the
 * screen and spawns hit boxes through the inherited 生成攻击框. The long-press ultimate runs as a small
 * state: tag 0 of "奥义长按" arms 奥义可发射, the public 奥义长按发射 can fire it toward a chosen spot, and tag 1
 * fires in place if that has not happened yet. Shuriken hits return the effect to the pool through
 * 命中回调.
 */
using System.Collections.Generic;
using UnityEngine;

public class 九鸣特效脚本 : 攻击特效脚本
{
    //奥义长按：特效出现后可按普攻发射，方向决定落点
    public bool 奥义可发射;

    /// <summary>
    /// Each branch matches the clip name on layer 0, then the frame tag; unlisted clips and tags do
    /// nothing.
    /// </summary>
    protected override void B动画事件(int 触发帧)
    {
        #region 普攻五段分身
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "5a1")
        {
            if (触发帧 == 0)
            {
                播放音效(0);
                //特殊序号1为上挑分身，0为横扫分身
                生成攻击框(new Vector2(特效底座.transform.position.x + 1f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(8f, 2f), "分身", 绑定角色, this,
                    new float[] { 0f, 7f }, 0.15f, 80, 0, "普攻", "击飞", 特殊序号 == 1 ? 12f : 6f, "空中受击1", "击飞", 特殊序号 == 1 ? 12f : 6f, "空中受击1", "暂无", 0f, "空中受击1", "暂无", 0f, "受击动作", "",
                    "水平击退", 0, 1, 15f, 8f, "暂无", 0f, 0f, 0f, 0.1f, 0f, "单次", 1, 1, "自定义", 2, "暂无", "暂无");
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "5a2" || 特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "5a3")
        {
            if (触发帧 == 0)
            {
                播放音效(0);
                // 5a2 and 5a3 share one hit box, 9 by 2 and centred 1.5 times 攻击方向 from the base,
                // which deals 100 against 80 for 5a1.
                生成攻击框(new Vector2(特效底座.transform.position.x + 1.5f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(9f, 2f), "分身", 绑定角色, this,
                    new float[] { 0f, 7f }, 0.15f, 100, 0, "普攻", "击飞", 8f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "暂无", 0f, "受击动作", "",
                    "水平击退", 0, 1, 25f, 6f, "暂无", 0f, 0f, 0f, 0.15f, 0f, "两次", 2, 7, "自定义", 3, "暂无", "暂无");
            }
        }
        #endregion
        #region 手里剑
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "手里剑飞行")
        {
            if (触发帧 == 0)
            {
                是否飞行物 = true;
                播放音效(1);
                水平移动(30f, 45f);
                // The final argument "手里剑命中" is the callback tag that 命中回调 matches, which sends
                // this effect back to the pool on a hit.
                生成攻击框(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y), "跟随底座", new Vector2(3f, 1.5f), "一技能", 绑定角色, this,
                    new float[] { 0f, 6f }, 0.6f, 80, 1, "一技能", "击飞", 6f, "空中受击1", "僵直", 0.5f, "地面受击1", "暂无", 0f, "受击动作", "暂无", 0f, "受击动作", "",
                    "水平击退", 0, 1, 10f, 8f, "暂无", 0f, 0f, 0f, 0.05f, 0f, "单次", 1, 3, "斩击", 1, "暂无", "手里剑命中");
            }
        }
        #endregion
        #region 组合技
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "组合技1")
        {
            if (触发帧 == 0)
            {
                播放音效(2);
                // Both combo stages shake the screen and spawn a "不跟随" box; stage one is larger
                // and stronger (16 by 3, 250) than stage two (14 by 3, 200).
                战斗通用事件.Instance.屏幕抖动("两次", 2);
                生成攻击框(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y), "不跟随", new Vector2(16f, 3f), "组合技", 绑定角色, this,
                    new float[] { 0f, 12f }, 0.2f, 250, 1, "组合技", "击飞", 15f, "空中受击1", "击飞", 15f, "空中受击1", "击飞", 15f, "空中受击1", "暂无", 0f, "受击动作", "",
                    "水平击退", 1, 1, 20f, 8f, "中心吸附", 0f, 0.1f, 30f, 0.2f, 0f, "暂无", 2, 5, "打击", 5, "闪白", "暂无");
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "组合技2")
        {
            if (触发帧 == 0)
            {
                播放音效(2);
                战斗通用事件.Instance.屏幕抖动("单次", 3);
                生成攻击框(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y), "不跟随", new Vector2(14f, 3f), "组合技", 绑定角色, this,
                    new float[] { 0f, 10f }, 0.2f, 200, 1, "组合技", "击飞", 12f, "空中受击1", "击飞", 12f, "空中受击1", "击飞", 12f, "空中受击1", "暂无", 0f, "受击动作", "",
                    "水平击退", 1, 1, 25f, 8f, "暂无", 0f, 0f, 0f, 0.15f, 0f, "暂无", 2, 5, "打击", 5, "暂无", "暂无");
            }
        }
        #endregion
        #region 奥义
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义前段")
        {
            if (触发帧 == 0)
            {
                播放音效(3);
                // Over three tags the front stage escalates: 120 and 150 with 浮空, then a 400 击飞 on
                // tag 2.
                生成奥义攻击框(0f, 120, "浮空", 4f);
            }
            else if (触发帧 == 1)
            {
                生成奥义攻击框(0f, 150, "浮空", 6f);
            }
            else if (触发帧 == 2)
            {
                战斗通用事件.Instance.屏幕抖动("定格", 2);
                生成奥义攻击框(0f, 400, "击飞", 17f);
                //九鸣在奥义中定格，特效结束时放开
                绑定角色.动画停止解除();
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义长按")
        {
            if (触发帧 == 0)
            {
                播放音效(3);
                // Arms the release; 奥义长按发射 returns without doing anything while this flag is
                // false.
                奥义可发射 = true;
            }
            else if (触发帧 == 1)
            {
                //蓄满仍未发射时自动在原地发射
                if (奥义可发射)
                {
                    奥义长按发射(1);
                }
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义长按发射")
        {
            if (触发帧 == 0)
            {
                战斗通用事件.Instance.屏幕抖动("两次", 3);
                生成奥义攻击框(0f, 200, "浮空", 6f);
            }
            else if (触发帧 == 1)
            {
                战斗通用事件.Instance.屏幕抖动("定格", 3);
                生成奥义攻击框(0f, 600, "击飞", 17f);
                绑定角色.动画停止解除();
            }
        }
        #endregion
    }

    //1原地 2向身后 3向身前
    public void 奥义长按发射(int 落点方向)
    {
        // The flag is cleared before anything else, so whichever comes first fires, a manual call
        // or the automatic one at tag 1, and the other is ignored.
        if (!奥义可发射)
        {
            return;
        }
        奥义可发射 = false;
        播放音效(2);
        // Example with 攻击方向 = 1 and the base at x = 3: option 2 moves it to x = -7 and option 3 to
        // x = 13. Any other value, including 1, leaves the base where it is.
        if (落点方向 == 2)
        {
            特效底座.transform.position = new Vector3(特效底座.transform.position.x - 10f * 攻击方向, 特效底座.transform.position.y, 特效底座.transform.position.z);
        }
        else if (落点方向 == 3)
        {
            特效底座.transform.position = new Vector3(特效底座.transform.position.x + 10f * 攻击方向, 特效底座.transform.position.y, 特效底座.transform.position.z);
        }
        特效单次限位(0);
        // The base moves before the clip switches, so the release's hit boxes, which read the
        // base's x, land at the new spot.
        特效转阶段("奥义长按发射", 0);
    }

    /// <summary>
    /// Every ultimate hit is a 24 by 4 box placed at the base's x plus 偏移 times 攻击方向, but at the
    /// height of the character's 底座位置. 效果 and 参数 fill all three hit-reaction slots.
    /// </summary>
    void 生成奥义攻击框(float 偏移, int 伤害, string 效果, float 参数)
    {
        生成攻击框(new Vector2(特效底座.transform.position.x + 偏移 * 攻击方向, 绑定角色.底座位置.position.y), "不跟随", new Vector2(24f, 4f), "奥义", 绑定角色, this,
            new float[] { 0f, 20f }, 0.2f, 伤害, 2, "奥义", 效果, 参数, "空中受击1", 效果, 参数, "空中受击1", 效果, 参数, "空中受击1", "暂无", 0f, "受击动作", "",
            "水平击退", 2, 1, 10f, 8f, "中心吸附", 0f, 0.1f, 30f, 0.1f, 0f, "暂无", 2, 5, "自定义", 3, "闪白", "暂无");
    }

    public override void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
        if (回调效果 == "手里剑命中")
        {
            对象池销毁();
        }
    }
}
