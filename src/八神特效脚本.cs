/*
 * Drives a character's attack effects from animation events. When the effect's animator reaches a
 * marked frame, the code reads the clip playing on layer 0 and, for that clip and frame, plays
 * sounds, spawns an attack box with fixed hit settings and shakes the screen. The last argument of
 * each attack box is a tag string that 命中回调 later compares to decide what happens on a hit: a
 * purple flash on the target, a hit filter, extra energy for the bound character. The tag strings
 * in both methods must match exactly.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
public class 八神特效脚本 : 攻击特效脚本
{
    public 八神庵 八神;
    /// <summary>
    /// Each clip block is tested on its own by name, so only the clip now on layer 0 reacts, and a
    /// frame with no branch does nothing. At least one clip must be playing on layer 0, or indexing
    /// [0] throws.
    /// </summary>
    protected override void B动画事件(int 触发帧)
    {
        #region 帧事件
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name=="八神光柱")
        {
            if (触发帧==1)
            {
                播放音效(0);
                播放音效(6);
                // The first hit sits one unit behind the base along 攻击方向: base x 5 and direction 1
                // give x 4. Its tag makes 命中回调 flash the target purple and add 0.5 energy.
                生成攻击框(new Vector2(特效底座.transform.position.x - 1 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(12, 2.3f), "一技能", 绑定角色, this, new float[] { 0, 18 }, 0.2f, 100, 1, "一技能"
                    , "浮空", 0, "地面受击1", "僵直", 1.5f, "地面受击1", "浮空", 0, "地面受击1", "暂无", 0, "受击动作", ""
                    , "水平击退", 1, 1, 20f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 80f, 0.1f, 0f, "暂无", 2, 0, "暂无", 4, "暂无", "八神光柱命中变紫"
                    );
                战斗通用事件.Instance.屏幕抖动("", 1);
            }
            else if (触发帧==2)
            {
                // The second hit is centred on the base, with a value of 130 instead of 100, and
                // uses 僵直 states for all three reactions.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(12, 2.3f), "一技能", 绑定角色, this, new float[] { 0, 18 }, 0.2f, 130, 1, "一技能"
                    , "僵直", 2.5f, "地面受击2", "僵直", 2.5f, "地面受击2", "僵直", 2.5f, "地面受击2", "暂无", 0, "受击动作", ""
                    , "水平击退", 1, 1, 10f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15f, 0f, 0f, "暂无", 2, 1, "自定义", 1, "暂无", "八神光柱命中变紫"
                    );
            }
        }
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "八神奥义光柱")
        {
            if (触发帧 == 0)
            {
                播放音效(1);
                播放音效(5);
                // The box is offset two units forward: base x 5 and direction -1 give x 3.
                生成攻击框(new Vector2(特效底座.transform.position.x + 2 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(16, 3), "奥义", 绑定角色, this, new float[] { 0, 18.5f }, 0.2f, 100, 1, "奥义"
                    , "击飞", 4, "空中受击1", "击飞", 4, "空中受击1", "击飞", 4, "空中受击1", "暂无", 0, "受击动作", ""
                    , "水平击退", 1, -1, 10f, 6f, "暂无", 1.5f * 攻击方向, 0.1f, 15f, 0.1f, 0f, "暂无", 2, 5, "自定义", 0, "闪紫", "八神奥义光柱命中变紫"
                    );
                战斗通用事件.Instance.屏幕抖动("", 3);
            }
            if (触发帧 == 1)
            {
                // This frame repeats the box with 200 and larger 击飞 values. Its tag also switches
                // on 八神滤镜5 on the attacker.
                生成攻击框(new Vector2(特效底座.transform.position.x + 2 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(16, 3), "奥义", 绑定角色, this, new float[] { 0, 18.5f }, 0.2f, 200, 1, "奥义"
                    , "击飞", 13, "空中受击1", "击飞", 15, "空中受击1", "击飞", 15, "空中受击1", "暂无", 0, "受击动作", ""
                    , "水平击退", 1, -1, 20f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15f, 0.15f, 0f, "暂无", 2, 2, "自定义", 1, "闪白", "八神命中闪白"
                    );
                战斗通用事件.Instance.屏幕抖动("", 2);
            }
        }
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "八神落地火")
        {
            if (触发帧 == 0)
            {
                播放音效(2);
                播放音效(4);
                播放音效(5);
                // The tag "暂无" matches no branch in 命中回调, so hits from this box trigger no
                // callback effect.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(12, 2), "一技能", 绑定角色, this, new float[] { 0, 11.5f }, 0.2f, 100, 1, "一技能"
                    , "浮空", 3f, "空中受击1", "浮空", 3, "空中受击1", "浮空", 3, "空中受击1", "暂无", 0, "受击动作", ""
                    , "水平击退", 1, 1, 10f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15f, 0.05f, 0f, "暂无", 2, 0, "打击", 1, "暂无", "暂无"
                    );
                战斗通用事件.Instance.屏幕抖动("", 1);
            }
            if (触发帧 == 1)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 1 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(14, 2), "一技能", 绑定角色, this, new float[] { 0, 8.5f }, 0.2f, 160, 1, "一技能"
                    , "击飞", 13, "空中受击1", "击飞", 15, "空中受击1", "击飞", 15, "空中受击1", "暂无", 0, "受击动作", ""
                    , "水平击退", 1, 1, 10f, 7f, "暂无", 1.5f * 攻击方向, 0.1f, 15f, 0.15f, 0f, "暂无", 2, 1, "自定义", 1, "暂无", "暂无"
                    );
                战斗通用事件.Instance.屏幕抖动("", 3);
            }
        }
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "八神起飞火")
        {
            if (触发帧 == 0)
            {
                播放音效(3);
                播放音效(4);
                播放音效(6);
                播放音效(7);
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(12, 3), "一技能", 绑定角色, this, new float[] { 0, 8.5f }, 0.2f, 110, 1, "一技能"
                    , "浮空", 3f, "空中受击1", "浮空", 3, "空中受击1", "浮空", 3, "空中受击1", "暂无", 0, "受击动作", ""
                    , "水平击退", 1, 1, 20f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15f, 0.15f, 0f, "暂无", 2, 0, "自定义", 0, "暂无", "暂无"
                    );
                战斗通用事件.Instance.屏幕抖动("", 1);
            }
            // Frame 11 is tested before frame 1, but each frame value matches one branch only, so
            // the order has no effect.
            if (触发帧 == 11)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(14, 3), "一技能", 绑定角色, this, new float[] { 0, 11.5f }, 0.2f, 110, 1, "一技能"
                    , "击飞", 5, "空中受击1", "击飞", 5, "空中受击1", "击飞", 5, "空中受击1", "暂无", 0, "受击动作", ""
                    , "水平击退", 1, 1, 20f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15f, 0.1f, 0f, "暂无", 2, 3, "斩击", 2, "暂无", "暂无"
                    );
                战斗通用事件.Instance.屏幕抖动("", 2);
            }
            if (触发帧 == 1)
            {
                // Only this hit of 八神起飞火 carries the tag that grants 2 energy on contact.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(15, 3), "一技能", 绑定角色, this, new float[] { 0, 12.5f }, 0.2f, 150, 1, "一技能"
                    , "击飞", 15, "空中受击1", "击飞", 17, "空中受击1", "击飞", 17, "空中受击1", "暂无", 0, "受击动作", ""
                    , "水平击退", 1, 1, 20f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15f, 0.15f, 0f, "暂无", 2, 4, "自定义", 1, "暂无", "八神技能命中增加能量1"
                    );
                战斗通用事件.Instance.屏幕抖动("", 3);
            }
        }
        #endregion
    }
    /// <summary>
    /// Unmatched tags fall through with no effect. Energy goes to the 绑定角色 field, not to the 特效绑定角色
    /// parameter.
    /// </summary>
    public override void 命中回调(string 回调效果, Character 特效绑定角色,Character 命中目标)
    {
        if (回调效果=="八神光柱命中变紫")
        {
            命中目标.角色贴图.material.SetFloat("_FlashAmount", 0.75f);
            命中目标.角色贴图.material.SetColor("_FlashColor", new Color(0.65f, 0f, 1f, 1f));
            // 命中滤镜 gets 2 here and 1 in the 奥义 branches.
            命中目标.命中滤镜(2f);
            绑定角色.当前能量+=0.5f;
        }
        else if (回调效果 == "八神奥义光柱命中变紫")
        {
            命中目标.角色贴图.material.SetFloat("_FlashAmount", 0.75f);
            命中目标.角色贴图.material.SetColor("_FlashColor", new Color(0.65f, 0f, 1f, 1f));
            命中目标.命中滤镜(1f);
        }
        else if (回调效果 == "八神技能命中增加能量1")
        {
            绑定角色.当前能量 += 2f;
        }
        else if (回调效果 == "八神命中闪白")
        {
            命中目标.角色贴图.material.SetFloat("_FlashAmount", 0.75f);
            // This branch sets the same purple flash as the other branches.
            命中目标.角色贴图.material.SetColor("_FlashColor", new Color(0.65f, 0f, 1f, 1f));
            命中目标.命中滤镜(1f);
            // 八神庵 is looked up under the bound character on every hit. If none is found, the call
            // on the result throws.
            绑定角色.GetComponentInChildren<八神庵>().开启滤镜("八神滤镜5");
        }
    }
}
