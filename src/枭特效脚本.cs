/*
 * Drives the hit timing of one character's attack effects. An integer marker arrives in B动画事件,
 * which reads the name of the clip playing on animator layer 0 and then runs that clip's block for
 * the marker. The blocks spawn damage boxes with 生成攻击框 or grab boxes with 生成抓取框, placed at the
 * 特效底座 position and shifted along x by a multiple of 攻击方向. They also add camera close-ups, screen
 * shake, RadialBlur effects, sounds and 时停 on 绑定角色. The hit callback is overridden with an empty
 * body.
 */
using UnityEngine;

/// <summary>
/// Derives from 攻击特效脚本, whose members this class uses without declaring them: 特效动画, 特效底座, 攻击方向,
/// 绑定角色, 是否飞行物, and the box and sound helpers.
/// </summary>
public class 枭特效脚本 : 攻击特效脚本
{
    /// <summary>
    /// Public fields are serialized by Unity, so this Transform and the flag below can be set per
    /// prefab in the Inspector.
    /// </summary>
    public Transform 奥义文字贴图;
    public bool 普攻剑气是否命中;

    /// <summary>
    /// Overrides the base marker handler. It dispatches first on the exact name of the current clip
    /// and then on the marker value, so the same marker number means different actions in different
    /// clips.
    /// </summary>
    override protected void B动画事件(int 触发帧)
    {
        // Every branch re-reads GetCurrentAnimatorClipInfo(0)[0], which needs at least one clip on
        // layer 0; an empty array makes the [0] index throw. Names are compared exactly, so
        // renaming a clip in the Animator makes its branch stop firing. A clip name or marker that
        // matches nothing does nothing.
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "一技能飞弹")
        {
            if (触发帧 == 1)
            {
                // Marker 1 only flags the effect as a projectile, before any box spawns. The
                // airborne variants below have no marker-1 branch, so this method does not set the
                // flag for them.
                是否飞行物 = true;
            }
            else if (触发帧 == 2)
            {
                // The box x is the base x plus 5 times 攻击方向. With the base at x = 3 and 攻击方向 = -1,
                // the box centres at 3 + 5 × -1 = -2. Markers 2, 3 and 4 use offsets 5, 10 and 10
                // and widen the box from 15 to 24 to 24.5, so each later box covers more ground
                // ahead.
                生成攻击框(new Vector2(特效底座.transform.position.x + 5 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(15, 2), "一技能", 绑定角色, this, new float[] { 0, 5.5f }, 0.15f, 200, 1, "一技能", "浮空", 1.6f, "空中受击2", "僵直", 1.3f, "地面受击2", "击飞", 8f, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.05f, 0, "单次", 1, 1, "斩击", 2, "暂无", "暂无");
            }
            else if (触发帧 == 3)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 10 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(24, 2), "一技能", 绑定角色, this, new float[] { 0, 5.5f }, 0.15f, 200, 1, "一技能", "浮空", 1.6f, "空中受击2", "僵直", 1.3f, "地面受击2", "击飞", 8f, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.05f, 0, "单次", 1, 1, "斩击", 2, "暂无", "暂无");
            }
            else if (触发帧 == 4)
            {
                // The third box differs from the first two in several ways. It passes 0.2f and 300
                // instead of 0.15f and 200, puts 击飞 in all three state slots, and passes 2 in
                // place of 1 after 单次.
                生成攻击框(new Vector2(特效底座.transform.position.x + 10 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(24.5f, 2), "一技能", 绑定角色, this, new float[] { 0, 5.5f }, 0.2f, 300, 1, "一技能", "击飞", 12f, "空中受击1", "击飞", 14f, "空中受击1", "击飞", 14f, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.26f, 0, "单次", 2, 1, "斩击", 2, "暂无", "暂无");
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "一技能飞弹（枭）")
        {
            if (触发帧 == 1)
            {
                是否飞行物 = true;
            }
            else if (触发帧 == 2)
            {
                // This 枭 variant repeats the ground pattern with a longer reach. It uses offsets
                // 8, 12 and 12, widths 20, 28 and 28.5, and 6.8 in place of 5.5 in the float
                // array.
                生成攻击框(new Vector2(特效底座.transform.position.x + 8 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 2), "一技能", 绑定角色, this, new float[] { 0, 6.8f }, 0.15f, 200, 1, "一技能", "浮空", 2f, "空中受击2", "僵直", 1.3f, "地面受击2", "击飞", 8f, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.05f, 0, "单次", 1, 1, "斩击", 2, "暂无", "暂无");
            }
            else if (触发帧 == 3)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 12 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(28, 2), "一技能", 绑定角色, this, new float[] { 0, 6.8f }, 0.15f, 200, 1, "一技能", "浮空", 2f, "空中受击2", "僵直", 1.3f, "地面受击2", "击飞", 8f, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.05f, 0, "单次", 1, 1, "斩击", 2, "暂无", "暂无");
            }
            else if (触发帧 == 4)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 12 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(28.5f, 2), "一技能", 绑定角色, this, new float[] { 0, 6.8f }, 0.2f, 300, 1, "一技能", "击飞", 13f, "空中受击1", "击飞", 15f, "空中受击1", "击飞", 15f, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.25f, 0, "单次", 2, 1, "斩击", 2, "暂无", "暂无");
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "一技能飞弹空中1（枭）")
        {
            if (触发帧 == 2)
            {
                // The first airborne variant uses boxes 3 tall instead of 2 and passes 11 in the
                // float array. With no marker-1 branch, its first action is the box at marker 2.
                生成攻击框(new Vector2(特效底座.transform.position.x + 9 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 3), "一技能", 绑定角色, this, new float[] { 0, 11 }, 0.15f, 200, 1, "一技能", "浮空", 2.5f, "空中受击2", "僵直", 1.3f, "地面受击2", "击飞", 8f, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.05f, 0, "单次", 1, 1, "斩击", 2, "暂无", "暂无");
            }
            else if (触发帧 == 3)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 11 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(24, 3), "一技能", 绑定角色, this, new float[] { 0, 11 }, 0.15f, 200, 1, "一技能", "浮空", 2.5f, "空中受击2", "僵直", 1.3f, "地面受击2", "击飞", 8f, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.05f, 0, "单次", 1, 1, "斩击", 2, "暂无", "暂无");
            }
            else if (触发帧 == 4)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 11 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(25, 3), "一技能", 绑定角色, this, new float[] { 0, 11 }, 0.2f, 300, 1, "一技能", "击飞", 13f, "空中受击1", "击飞", 15f, "空中受击1", "击飞", 15f, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.26f, 0, "单次", 2, 1, "斩击", 2, "暂无", "暂无");
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "一技能飞弹空中2（枭）")
        {
            if (触发帧 == 2)
            {
                // An offset of 0 × 攻击方向 is 0 for either sign, so all three boxes centre on the
                // base x. They grow only in width: 25, then 35, then 35.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(25, 3), "一技能", 绑定角色, this, new float[] { 0, 13 }, 0.15f, 200, 1, "一技能", "浮空", 2.5f, "空中受击2", "僵直", 1.3f, "地面受击2", "击飞", 8f, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.05f, 0, "单次", 1, 1, "斩击", 2, "暂无", "暂无");
            }
            else if (触发帧 == 3)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(35, 3), "一技能", 绑定角色, this, new float[] { 0, 13 }, 0.15f, 200, 1, "一技能", "浮空", 2.5f, "空中受击2", "僵直", 1.3f, "地面受击2", "击飞", 8f, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.05f, 0, "单次", 1, 1, "斩击", 2, "暂无", "暂无");
            }
            else if (触发帧 == 4)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(35, 3), "一技能", 绑定角色, this, new float[] { 0, 13 }, 0.2f, 300, 1, "一技能", "击飞", 13f, "空中受击1", "击飞", 15f, "空中受击1", "击飞", 15f, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.26f, 0, "单次", 2, 1, "斩击", 2, "暂无", "暂无");
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "普攻飞弹")
        {
            if (触发帧 == 1)
            {
                // Marker 1 only shakes the screen; the first box comes at marker 2.
                战斗通用事件.Instance.屏幕抖动("", 1);
            }
            else if (触发帧 == 2)
            {
                // The skill boxes pass 200 and 1 in these slots, but this box passes 60 and 0. It
                // also labels the hit 普攻 and uses 水平吸附 with a factor of 2f × 攻击方向.
                生成攻击框(new Vector2(特效底座.transform.position.x + 5.7f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(16, 2), "一技能", 绑定角色, this, new float[] { 0, 8.5f }, 0.15f, 60, 0, "普攻", "浮空", 2.5f, "空中受击2", "僵直", 1.3f, "地面受击2", "击飞", 8f, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 0, 1, 15, 10, "水平吸附", 2f * 攻击方向, 0.1f, 15, 0.05f, 0, "单次", 1, 1, "斩击", 2, "暂无", "暂无");
            }
            else if (触发帧 == 3)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                // The closing hit shakes the screen and spawns its box under the same marker. It
                // passes 0.2f and 80 in place of the first hit's 0.15f and 60.
                生成攻击框(new Vector2(特效底座.transform.position.x + 5.7f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(16.3f, 2), "一技能", 绑定角色, this, new float[] { 0, 8.5f }, 0.2f, 80, 0, "普攻", "击飞", 10, "空中受击1", "僵直", 1.3f, "地面受击1", "击飞", 13f, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 0, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.2f, 0, "单次", 1, 1, "斩击", 2, "暂无", "暂无");
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义特效1")
        {
            if (触发帧 == 1)
            {
                // Marker 1 opens the sequence. It calls 特效单次限位(0), opens a close-up 4 units above
                // the base, then spawns a grab box 22 wide that passes 攻击方向 × 4.
                特效单次限位(0);
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 4), 60, 4, 0.9f, 60);
                生成抓取框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(22, 4), "二技能", 绑定角色, this, new float[] { 0, 12 }, 0.2f, 100, 2, "奥义", true, "枭奥义抓取", "固定抓取", 0, "地面受击1", 5, "枭奥义抓取", 攻击方向 * 4, "暂无", 2, 1, 2, 10, 0, 0, "单次", 2, 0, "暂无", 4, "暂无", "暂无", "暂无");
            }

            else if (触发帧 == 11)
            {
                // The markers in this chain are tested out of numeric order. Each integer matches
                // at most one branch, so the order of the chain does not change behaviour. Values
                // 11, 12 and 13 are separate markers, not parts of marker 1.
                播放音效(5);
            }
            else if (触发帧 == 12)
            {
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 4), 60, 4, 1.1f, 60);
            }
            else if (触发帧 == 13)
            {
                播放音效(6);
            }
            else if (触发帧 == 2)
            {
                // Camera.main must exist and carry a RadialBlur component; otherwise GetComponent
                // returns null and the call throws. Two identical shake calls run back to back
                // here, and again at markers 3 and 6.
                Camera.main.GetComponent<RadialBlur>().径向模糊(3f, 0.3f);
                战斗通用事件.Instance.屏幕抖动("", 1);
                战斗通用事件.Instance.屏幕抖动("", 1);
                生成抓取框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(15, 4), "奥义", 绑定角色, this, new float[] { 0, 20 }, 0.2f, 400, 2, "奥义", true, "枭奥义抓取", "固定抓取", 0.4f, "空中受击2", 5, "枭奥义抓取", 攻击方向 * 0, "暂无", 2, 1, 2, 10, 0, 0, "暂无", 2, 2, "打击", 4, "闪白", "暂无", "暂无");
            }
            else if (触发帧 == 3)
            {
                Camera.main.GetComponent<RadialBlur>().反色(0.3f);
                战斗通用事件.Instance.屏幕抖动("", 2);
                战斗通用事件.Instance.屏幕抖动("", 2);
                生成抓取框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(15, 4), "奥义", 绑定角色, this, new float[] { 0, 20 }, 0.2f, 200, 2, "奥义", true, "枭奥义抓取", "固定抓取", 0.5f, "抓取受击1", 5, "枭奥义抓取", 攻击方向 * 0, "暂无", 2, 1, 2, 10, 0, 0, "暂无", 2, 3, "打击", 4, "闪白", "暂无", "暂无");
            }
            else if (触发帧 == 31)
            {
                // Each close-up is recentred on the base position at the moment of the call. This
                // one sits 3.5 above the base; marker 42 moves it to 9 above, and marker 51 brings
                // it back to 4.
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 3.5f), 60, 4, 1, 60);
            }
            else if (触发帧 == 4)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                // Between grabs, marker 4 spawns an ordinary damage box. It passes 枭奥义抓取 and uses
                // 中心吸附 with a zero x factor.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(28, 4), "二技能", 绑定角色, this, new float[] { 0, 12 }, 0.2f, 200, 1, "奥义", "浮空", 4, "空中受击1", "浮空", 4, "空中受击1", "浮空", 4, "空中受击1", "击飞", 8f, "空中受击1", "枭奥义抓取", "水平击退", 1, 1, 2, 5, "中心吸附", 0 * 攻击方向, 0.1f, 25, 0.15f, 0, "暂无", 2, 3, "打击", 7, "闪黑", "暂无");
            }
            else if (触发帧 == 41)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                // From marker 41 on, the grabs name 枭奥义抓取2 instead of 枭奥义抓取. This one passes 9.5f
                // and 下落 in the slots where marker 2 passed 0.4f and 空中受击2.
                生成抓取框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 4), "奥义", 绑定角色, this, new float[] { 0, 20 }, 0.2f, 200, 2, "奥义", true, "枭奥义抓取2", "固定抓取", 9.5f, "下落", 4, "枭奥义抓取2", 攻击方向 * 0, "暂无", 2, 1, 2, 10, 0, 0, "暂无", 2, 3, "打击", 4, "闪白", "暂无", "暂无");
            }
            else if (触发帧 == 42)
            {
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 9), 60, 4, 1.1f, 60);
            }
            else if (触发帧 == 5)
            {
                播放音效(8);
                Camera.main.GetComponent<RadialBlur>().径向模糊(3f, 0.3f);
                战斗通用事件.Instance.屏幕抖动("", 1);
                战斗通用事件.Instance.屏幕抖动("", 2);
                // This grab passes 600, the largest value of the sequence. The earlier grabs pass
                // 100 at marker 1, 400 at marker 2, and 200 at markers 3 and 41.
                生成抓取框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(26, 4), "奥义", 绑定角色, this, new float[] { 0, 20 }, 0.2f, 600, 2, "奥义", true, "枭奥义抓取2", "固定抓取", 9, "抓取受击1", 5, "枭奥义抓取2", 攻击方向 * 0, "暂无", 2, 1, 2, 10, 0, 0, "暂无", 2, 5, "打击", 4, "闪白", "暂无", "暂无");
            }
            else if (触发帧 == 51)
            {
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 4), 60, 4, 1.1f, 60);
                // Sound 7 plays only when 生成随机数 returns 0, and any other result plays 9. How often
                // each sound is heard therefore depends on whether that range includes 1. 时停 on
                // the owner follows whichever sound plays.
                if (MyTools.生成随机数(0, 1) == 0)
                {
                    播放音效(7);
                }
                else
                {
                    播放音效(9);
                }
                绑定角色.时停(1);
            }
            else if (触发帧 == 6)
            {
                Camera.main.GetComponent<RadialBlur>().波动(0.8f, 40);
                战斗通用事件.Instance.屏幕抖动("", 2);
                战斗通用事件.Instance.屏幕抖动("", 2);
            }
            else if (触发帧 == 7)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(18, 3), "二技能", 绑定角色, this, new float[] { 0, 14 }, 0.2f, 200, 1, "奥义", "暂无", 8, "空中受击1", "暂无", 10, "空中受击1", "暂无", 10, "空中受击1", "击飞", 3f, "空中受击1", "枭奥义抓取2", "水平击退", 1, 1, 15, 5, "暂无", 4.5f * 攻击方向, 0.1f, 25, 0.1f, 0, "暂无", 2, 0, "暂无", 0, "闪白", "暂无");
                // 镜头恢复 comes after the clip's last box and is the only camera reset in this clip.
                // If the clip stops before marker 7, the close-ups opened at markers 1, 12, 31, 42
                // and 51 are not reset from here.
                战斗通用事件.Instance.镜头恢复();
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义特效2")
        {
            if (触发帧 == 1)
            {
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 4), 60, 4, 1.1f, 60);
                // 奥义特效2 opens like the first ultimate, with two differences: it uses a 25-wide
                // grab named 枭奥义2抓取, and it makes no 特效单次限位 call.
                生成抓取框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(25, 4), "二技能", 绑定角色, this, new float[] { 0, 12 }, 0.2f, 100, 2, "奥义", true, "枭奥义2抓取", "固定抓取", 0, "地面受击1", 4, "枭奥义2抓取", 攻击方向 * 4, "暂无", 2, 1, 2, 10, 0, 0, "单次", 2, 0, "暂无", 4, "暂无", "暂无", "暂无");
            }
            else if (触发帧 == 2)
            {
                播放音效(0);
                // Marker 2 freezes time on the owner and starts the 波动 blur before spawning its
                // grab.
                绑定角色.时停(1);
                Camera.main.GetComponent<RadialBlur>().波动(1, 30);
                生成抓取框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(25, 4), "奥义", 绑定角色, this, new float[] { 0, 20 }, 0.2f, 200, 2, "奥义", true, "枭奥义2抓取", "固定抓取", 0, "空中受击2", 4, "枭奥义2抓取", 攻击方向 * 0, "暂无", 2, 1, 2, 10, 0, 0, "暂无", 2, 0, "暂无", 4, "闪白", "暂无", "暂无");
            }
            else if (触发帧 == 21)
            {
                播放音效(1);
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 4), 60, 4, 1f, 60);
            }
            else if (触发帧 == 3)
            {
                // Between grabs, markers 3, 41, 42 and 43 spawn damage boxes. Markers 41 and 42
                // make identical calls, while 43 switches to 击飞 with 12f and 14f.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(25, 4), "二技能", 绑定角色, this, new float[] { 0, 12 }, 0.2f, 80, 1, "奥义", "浮空", 4, "空中受击1", "浮空", 4, "空中受击1", "浮空", 4, "空中受击1", "暂无", 8f, "空中受击1", "", "水平击退", 1, 1, 2, 5, "中心吸附", 0 * 攻击方向, 0.1f, 25, 0.15f, 0, "暂无", 2, 0, "斩击", 2, "闪黑", "暂无");
            }
            else if (触发帧 == 31)
            {
                生成抓取框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(25, 4), "奥义", 绑定角色, this, new float[] { 0, 20 }, 0.2f, 100, 2, "奥义", true, "枭奥义2抓取", "固定抓取", 4, "下落", 5, "枭奥义2抓取", 攻击方向 * 0, "暂无", 2, 1, 2, 10, 0, 0, "暂无", 2, 0, "暂无", 4, "闪白", "暂无", "暂无");
            }
            else if (触发帧 == 32)
            {
                播放音效(2);
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 4), 60, 4, 1.1f, 60);
            }
            else if (触发帧 == 41)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(25, 4), "二技能", 绑定角色, this, new float[] { 0, 15 }, 0.2f, 300, 1, "奥义", "浮空", 5, "空中受击1", "浮空", 5, "空中受击1", "浮空", 5, "空中受击1", "暂无", 8f, "空中受击1", "", "水平击退", 1, 1, 5, 10, "暂无", 0 * 攻击方向, 0.1f, 25, 0.25f, 0, "暂无", 2, 0, "斩击", 2, "闪黑", "暂无");
            }
            else if (触发帧 == 42)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(25, 4), "二技能", 绑定角色, this, new float[] { 0, 15 }, 0.2f, 300, 1, "奥义", "浮空", 5, "空中受击1", "浮空", 5, "空中受击1", "浮空", 5, "空中受击1", "暂无", 8f, "空中受击1", "", "水平击退", 1, 1, 5, 10, "暂无", 0 * 攻击方向, 0.1f, 25, 0.25f, 0, "暂无", 2, 0, "斩击", 2, "闪黑", "暂无");
            }
            else if (触发帧 == 43)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(25, 4), "二技能", 绑定角色, this, new float[] { 0, 15 }, 0.2f, 300, 1, "奥义", "击飞", 12f, "空中受击1", "击飞", 14f, "空中受击1", "击飞", 14f, "空中受击1", "暂无", 8f, "空中受击1", "", "水平击退", 1, 1, 5, 10, "暂无", 0 * 攻击方向, 0.1f, 25, 0.25f, 0, "暂无", 2, 0, "斩击", 2, "闪黑", "暂无");
                // This clip resets the camera twice. The first reset is here, after the box at
                // marker 43; the second is at marker 6, after the close-up opened at marker 5.
                战斗通用事件.Instance.镜头恢复();
            }
            else if (触发帧 == 5)
            {
                播放音效(3);
                // This close-up sits 8 above the base and passes 8, 2, 1.3f, 8. Every other
                // close-up in this file passes 60, 4, a scale, 60.
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 8), 8, 2, 1.3f, 8);
                战斗通用事件.Instance.屏幕抖动("", 1);
                生成抓取框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(25, 4), "奥义", 绑定角色, this, new float[] { 0, 15 }, 0.2f, 300, 2, "奥义", true, "枭奥义2抓取", "固定抓取", 0, "地面受击2", 4, "枭奥义2抓取", 攻击方向 * 0, "暂无", 2, 1, 2, 10, 0, 0, "暂无", 2, 0, "打击", 4, "闪红", "暂无", "暂无");
                绑定角色.时停(1);
            }
            else if (触发帧 == 51)
            {
                播放音效(4);
            }
            else if (触发帧 == 6)
            {
                战斗通用事件.Instance.镜头恢复();
                战斗通用事件.Instance.屏幕抖动("", 2);
                // This last box is the only one in the file spawned with 不跟随底座; every other box
                // uses 跟随底座. After its 暂无 slot it passes zeros where the others pass a direction
                // factor, 0.1f and a count of 15 or 25.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "不跟随底座", new Vector2(18, 3), "奥义", 绑定角色, this, new float[] { 0, 10 }, 0.2f, 100, 2, "奥义", "击飞", 13f, "空中受击1", "击飞", 14f, "空中受击1", "击飞", 14f, "空中受击1", "击飞", 15f, "空中受击1", "枭奥义2抓取", "水平击退", 2, 1, 10, 5, "暂无", 0, 0, 0, 0.2f, 0, "单次", 1, 6, "暂无", 4, "闪红", "暂无");

            }
        }
    }

    /// <summary>
    /// Overrides the base hit callback with an empty body. Whatever the base version would do on a
    /// hit does not run for this effect, and the arguments are ignored.
    /// </summary>
    public override void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
    }

}
