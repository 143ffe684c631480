/*
 * Plays a character's sword-wave, skill and ultimate effects by reacting to animation events.
 * B动画事件 gets a frame label, reads the name of the clip playing on animator layer 0 and picks one
 * branch per clip. For each label it spawns hit boxes or grab boxes, shakes the screen, sets
 * camera close-ups, blur and sounds. Every box is placed on 特效底座's y, shifted along x by an offset
 * times 攻击方向. The last string of many boxes equals a 回调效果 value tested in 命中回调, which adds energy
 * and, for the sword wave, shares the 普攻剑气是否命中 gate with frame 2. The 奥义咖喱棒 clip ends by spawning
 * a 奥义爆炸 effect, and that effect's own branch finishes the sequence and restores the camera.
 */
using FishNet.Object; // 引入FishNet的网络对象命名空间
using FishNet;
using UnityEngine;

/// <summary>
/// 特效动画, 特效底座, 攻击方向, 绑定角色, 归属 and helpers such as 生成攻击框 and 特效转阶段 are not declared here and come
/// through 攻击特效脚本. Every clip lookup indexes [0] on layer 0's clip info, so a clip must be playing
/// there when an event fires, or the index throws.
/// </summary>
public class 黑呆毛特效脚本 : 攻击特效脚本
{
    /// <summary>
    /// Only frame 1 of the 奥义文字 clip writes this transform's localRotation, so it must be assigned
    /// before that clip plays, or the write throws a NullReferenceException.
    /// </summary>
    public Transform 奥义文字贴图;
    /// <summary>
    /// 用于控制普攻剑气是否已命中目标的标志。
    /// 将此值设置为 true 表示剑气已成功命中目标，设置为 false 表示未命中。
    /// </summary>
    public bool 普攻剑气是否命中 = false;
    /// <summary>
    /// 特效动画事件单独执行内容
    /// </summary>
    /// <param name="触发帧"></param>
    protected override void B动画事件(int 触发帧)
    {
        // 确认当前播放动画
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "普攻剑气")
        {
            //动画帧
            if (触发帧 == 1)
            {
                // 特效设定
                是否飞行物 = true;
                // These flags are set before the hit box below is created, so they are already in
                // place on the first frame the box exists.
                特效限位 = true;
                // The reset opens the one-time 普攻剑气爆炸 branch of 命中回调 again each time this clip
                // reaches frame 1. Without it, an instance that plays the clip again would ignore
                // the first hit of the new wave.
                普攻剑气是否命中 = false;
                // 攻击设定
                生成攻击框(new Vector2(特效底座.transform.position.x - 0.5f * 攻击方向, 特效底座.transform.position.y),
                "跟随底座", new Vector2(5f, 1.8f),
                "普攻", 绑定角色, this, new float[] { 0f, 6f }, 0.45f, 60, 0, "普攻",
                "浮空", 1.5f, "空中受击2",
                "僵直", 0.7f, "地面受击1",
                "浮空", 1.5f, "空中受击2",
                "暂无", 0, "受击动作", "", "水平击退", 0, 1, 15f, 7f, "暂无", 0f * 攻击方向, 0.15f, 25, 0, 0, "单次", 1, 2, "自定义", 0, "闪黑","普攻剑气爆炸");

                // The box above reports 普攻剑气爆炸. On its first hit, 命中回调 issues its own 水平移动(4, 20)
                // and the same 特效转阶段("", 10) call that frame 2 makes.
                水平移动(19, 60);
            }
            else if (触发帧 == 2)
            {
                // 模仿真正的命中回调
                普攻剑气是否命中 = true;
                // The flag was set just before this call, so a hit reported after frame 2 fails
                // the == false test in 命中回调. It then cannot switch stage a second time or
                // overwrite 普攻2a标记目标.
                特效转阶段("", 10);
            }
            else if (触发帧 == 3)
            {
                // This second wave box reports 普攻剑气标记. Each reported hit records the target on 黑呆毛
                // and adds 0.5 energy, so two hits add 1.0.
                生成攻击框(new Vector2(特效底座.transform.position.x - 0.5f * 攻击方向, 特效底座.transform.position.y),
                   "跟随底座", new Vector2(8f, 2f),
                          "普攻", 绑定角色, this, new float[] { 0f, 6.5f }, 0.2f, 80, 0, "普攻",
                          "击飞", 13f, "空中受击1",
                          "击飞", 15f, "空中受击1",
                          "击飞", 15f, "空中受击1",
                         "暂无", 0, "受击动作", "", "水平击退", 0, 1, 15f, 7f, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.2f, 0, "单次", 2, 2, "自定义", 0, "暂无", "普攻剑气标记");
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "普攻5a剑气")
        {

            // 普攻5a has two boxes, one per frame, and both report 普攻5a命中, so a target caught by
            // both adds 0.7 energy twice, 1.4 in all.
            if (触发帧 == 1)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                战斗通用事件.Instance.屏幕抖动("",2);
                // Worked example: with the base at x = 10 and 攻击方向 = -1, the offset -4f * 攻击方向
                // gives 10 + 4 = 14. With 攻击方向 = 1 it gives 6, so the box mirrors with the facing.
                生成攻击框(new Vector2(特效底座.transform.position.x - 4f * 攻击方向, 特效底座.transform.position.y),
                             "跟随底座", new Vector2(16f, 2f),
                            "普攻", 绑定角色, this, new float[] { 0f, 6 }, 0.2f, 100, 0, "普攻",
                 "浮空", 2, "空中受击2",
                "僵直", 1, "地面受击1",
                "浮空", 2, "空中受击2",
                "暂无", 0, "受击动作", "", "水平击退", 0, 1, 15f, 10f, "水平吸附", 5.5f * 攻击方向, 0.12f, 45, 0.05f, 0, "暂无", 1, 1, "自定义", 0, "暂无", "普攻5a命中");
            }
            else if (触发帧 == 2)
            {
                // The 0f offset centres this box on the base. It is wider than frame 1's box, 20
                // by 2 against 16 by 2, and uses 水平吸附 only on frame 1.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                            "跟随底座", new Vector2(20f, 2f),
                           "普攻", 绑定角色, this, new float[] { 0f, 6 }, 0.2f, 150, 0, "普攻",
                "击飞", 16f, "空中受击1",
               "击飞", 18f, "空中受击1",
               "击飞", 18f, "空中受击1",
               "暂无", 0, "受击动作", "", "水平击退", 0, 1, 15f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.25f, 0, "暂无", 1, 1, "自定义", 0, "闪黑", "普攻5a命中");
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "一技能1段剑气")
        {
            // 一技能1段 spawns two boxes that both report 一技能命中, so each reported hit adds 0.5 energy.
            if (触发帧 == 1)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                // Example: with base x = 0 and 攻击方向 = 1 the centre is at x = 9. Frame 2 moves it
                // to 13 and widens it from 20 to 25.
                生成攻击框(new Vector2(特效底座.transform.position.x + 9f * 攻击方向, 特效底座.transform.position.y),
                            "跟随底座", new Vector2(20f, 2f),
                           "一技能", 绑定角色, this, new float[] { 0f, 7 }, 0.2f, 250, 1, "一技能",
                "浮空", 2.5f, "空中受击2",
               "浮空", 2.5f, "空中受击2",
               "浮空", 2.5f, "空中受击2",
               "暂无", 0, "受击动作", "", "水平击退", 1, 1, 18f, 7f, "暂无", 2f * 攻击方向, 0.15f, 50, 0.1f, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能命中");
            }
            else if (触发帧 == 2)
            {
                // The third reaction triple here starts with 暂无 rather than 击飞, while the first
                // two use 击飞 14f and 16f.
                生成攻击框(new Vector2(特效底座.transform.position.x + 13f * 攻击方向, 特效底座.transform.position.y),
                "跟随底座", new Vector2(25f, 2f),
               "一技能", 绑定角色, this, new float[] { 0f, 10 }, 0.2f, 350, 1, "一技能",
"击飞", 14f, "空中受击1",
               "击飞", 16f, "空中受击1",
               "暂无", 16f, "空中受击1",
               "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.25f, 0, "定格", 1, 1, "自定义", 0, "闪黑", "一技能命中");
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "一技能2段剑气")
        {
            // 一技能2段 mirrors the two-box layout of 一技能1段 with offsets 8.3 and 12. It reports
            // 一技能命中2, which adds only 0.3 per hit.
            if (触发帧 == 1)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                生成攻击框(new Vector2(特效底座.transform.position.x + 8.3f * 攻击方向, 特效底座.transform.position.y),
                            "跟随底座", new Vector2(18f, 2.4f),
                           "一技能", 绑定角色, this, new float[] { 0f, 6.5f }, 0.2f, 120, 1, "一技能",
                "浮空", 1.5f, "空中受击2",
               "浮空", 1.5f, "空中受击2",
               "浮空", 1.5f, "空中受击2",
               "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15f, 7f, "暂无", 0f * 攻击方向, 0.15f, 50, 0, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能命中2");
            }
            else if (触发帧 == 2)
            {
                // The vertical pair stays { 0f, 6.5f } on both frames of this clip, unlike 一技能1段,
                // which raises it from 7 to 10 on its second box.
                生成攻击框(new Vector2(特效底座.transform.position.x + 12f * 攻击方向, 特效底座.transform.position.y),
                "跟随底座", new Vector2(25f, 2.4f),
               "一技能", 绑定角色, this, new float[] { 0f, 6.5f }, 0.2f, 200, 1, "一技能",
"击飞", 14f, "空中受击1",
               "击飞", 16f, "空中受击1",
               "击飞", 16f, "空中受击1",
               "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.25f, 0, "定格", 1, 1, "自定义", 0, "闪黑", "一技能命中2");
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "一技能组合技剑气")
        {

            // The combo runs in three steps: a hit box on frame 1, a grab box on frame 2 and a
            // finishing hit box on frame 3. Frames 1 and 2 report 一技能组合技命中, worth 0.7 energy per
            // hit.
            if (触发帧 == 1)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                // The box sits 4.7 ahead and is narrow, 11 by 2.5. The 31-wide boxes of frames 2
                // and 3 sit 15 ahead.
                生成攻击框(new Vector2(特效底座.transform.position.x + 4.7f * 攻击方向, 特效底座.transform.position.y),
                            "跟随底座", new Vector2(11f, 2.5f),
                           "一技能", 绑定角色, this, new float[] { 0f, 6.5f }, 0.2f, 230, 2, "组合技",
                "浮空", 1.8f, "空中受击2",
               "浮空", 1.8f, "空中受击2",
               "浮空", 1.8f, "空中受击2",
               "暂无", 0, "受击动作", "", "水平击退", 2, 1, 15f, 10f, "暂无", 0f * 攻击方向, 0.15f, 50, 0, 0, "单次", 1, 2, "自定义", 0, "闪黑", "一技能组合技命中");
            }
            else if (触发帧 == 2)
            {
                // The grab label 黑呆毛组合技一抓取 is repeated verbatim in frame 3's hit box, so keep the
                // two strings in step when renaming.
                生成抓取框(new Vector2(特效底座.transform.position.x + 15f * 攻击方向, 特效底座.transform.position.y),
                "跟随底座", new Vector2(31f, 2.5f),
               "二技能", 绑定角色, this, new float[] { 0f, 6.5f }, 0.2f, 250, 2, "组合技",
                true, "黑呆毛组合技一抓取",
               "固定抓取", 1.8f, "空中受击2", 1.5f, "黑呆毛组合技一抓取", 攻击方向 * 0f,
               "水平击退", 2, 1, 4f, 10f, 0f, 0f, "单次", 1, 2, "自定义", 0, "闪黑", "一技能组合技命中", "暂无");
                // On this frame the shake comes after the grab box is created, while most other
                // frames shake first.
                战斗通用事件.Instance.屏幕抖动("", 1);
            }
            else if (触发帧 == 3)
            {
                战斗通用事件.Instance.屏幕抖动("", 2);
                // This call has a longer argument list. A fourth reaction triple (击飞, 19f) and
                // then the grab label take the slot that other calls fill with "暂无", 0, "受击动作",
                // "".
                生成攻击框(new Vector2(特效底座.transform.position.x + 15f * 攻击方向, 特效底座.transform.position.y),
                "跟随底座", new Vector2(31f, 2.5f),
               "一技能", 绑定角色, this, new float[] { 0f, 6.5f }, 0.2f, 300, 2, "组合技",
"击飞", 16f, "空中受击1",
               "击飞", 18f, "空中受击1",
               "击飞", 18f, "空中受击1",
               "击飞", 19f, "空中受击1",
               "黑呆毛组合技一抓取", "水平击退", 2, 1, 15f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.3f, 0, "两次", 2, 2, "自定义", 0, "闪黑",
               "一技能组合技命中");

            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "解放普攻4段剑气")
        {
            // Although tagged 普攻, these boxes report 一技能命中, so each hit adds the same 0.5 energy
            // as 一技能1段.
            if (触发帧 == 1)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                // This matches 一技能1段's frame 1 in offset and reactions. It differs in width (21),
                // in the 30f/5f pair and in tag and value (150).
                生成攻击框(new Vector2(特效底座.transform.position.x + 9f * 攻击方向, 特效底座.transform.position.y),
                            "跟随底座", new Vector2(21f, 2f),
                           "普攻", 绑定角色, this, new float[] { 0f, 7 }, 0.2f, 150, 1, "普攻",
                "浮空", 2.5f, "空中受击2",
               "浮空", 2.5f, "空中受击2",
               "浮空", 2.5f, "空中受击2",
               "暂无", 0, "受击动作", "", "水平击退", 1, 1, 30f, 5f, "暂无", 2f * 攻击方向, 0.15f, 50, 0, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能命中");
            }
            else if (触发帧 == 2)
            {
                // The second box reuses 一技能1段's layout and its leading-暂无 third triple, with the
                // value lowered from 350 to 200.
                生成攻击框(new Vector2(特效底座.transform.position.x + 13f * 攻击方向, 特效底座.transform.position.y),
                "跟随底座", new Vector2(25f, 2f),
               "普攻", 绑定角色, this, new float[] { 0f, 10 }, 0.2f, 200, 1, "普攻",
"击飞", 14f, "空中受击1",
               "击飞", 16f, "空中受击1",
               "暂无", 16f, "空中受击1",
               "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.25f, 0, "定格", 1, 1, "自定义", 0, "闪黑", "一技能命中");
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "解放普攻8段剑气")
        {
            // These boxes report 一技能命中2, so each hit adds 0.3 energy, as in 一技能2段, whose offsets
            // 8.3 and 12 are reused here.
            if (触发帧 == 1)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                生成攻击框(new Vector2(特效底座.transform.position.x + 8.3f * 攻击方向, 特效底座.transform.position.y),
                            "跟随底座", new Vector2(18f, 2.5f),
                           "普攻", 绑定角色, this, new float[] { 0f, 7 }, 0.2f, 100, 1, "普攻",
                "浮空", 1.8f, "空中受击2",
               "浮空", 1.8f, "空中受击2",
               "浮空", 1.8f, "空中受击2",
               "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15f, 7f, "暂无", 0f * 攻击方向, 0.15f, 50, 0, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能命中2");
            }
            else if (触发帧 == 2)
            {
                // The box is the same as 一技能2段 frame 2 except for tag, height 2.5, vertical value
                // 7 and value 200.
                生成攻击框(new Vector2(特效底座.transform.position.x + 12f * 攻击方向, 特效底座.transform.position.y),
                "跟随底座", new Vector2(25f, 2.5f),
               "普攻", 绑定角色, this, new float[] { 0f, 7 }, 0.2f, 200, 1, "普攻",
"击飞", 14f, "空中受击1",
               "击飞", 16f, "空中受击1",
               "击飞", 16f, "空中受击1",
               "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15f, 10f, "暂无", 1.5f * 攻击方向, 0.1f, 15, 0.25f, 0, "定格", 1, 1, "自定义", 0, "闪黑", "一技能命中2");
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "小奥义特效")
        {
            // 小奥义 labels run 1, 11, 2, 21, 3, 4, 41, 5, 6. The camera close-up opened here is
            // restored only at label 6.
            if (触发帧 == 1)
            {
                // The close-up is centred 4.3 above the base, and label 4 later moves it to 5
                // above with 1.25 in place of 0.95.
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x , 特效底座.transform.position.y + 4.3f),
                    60f, 4f, 0.95f, 60f);
                特效单次限位(0f);
            }
            // Labels are plain integers matched by equality, and 11, 21 and 41 are distinct from
            // 1, 2 and 4. Each label therefore enters one block at most, whether it sits in a
            // separate if or in the else-if chain.
            if (触发帧 == 11)
            {
                // This grab box opens 黑呆毛小奥义抓取, the label that label 5's finishing hit box
                // repeats.
                生成抓取框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                           "跟随底座", new Vector2(14f, 5f),
                          "二技能", 绑定角色, this, new float[] { 0f, 20 }, 0.2f, 100, 2, "奥义",
                true, "黑呆毛小奥义抓取",
               "固定抓取", 4f, "空中受击1", 5f, "黑呆毛小奥义抓取", 攻击方向 * 4.5f,
               "暂无", 2, 1, 2f, 10f, 0f, 0f, "单次", 2, 0, "暂无", 4, "闪黑", "暂无",
               "小奥义抓取");
            }
            if (触发帧 == 2)
            {
                // Sound 4 always plays on this label, and one of 1, 2 or 3 is added at random
                // after it.
                播放音效(4);
                // UnityEngine's int Random.Range excludes its maximum, so 音效编号 is 0, 1 or 2, and
                // the final else handles 2.
                int 音效编号 = Random.Range(0, 3);
                if (音效编号 == 0)
                {
                    播放音效(1);
                }
               else if (音效编号 == 1)
                {
                    播放音效(2);
                }
                else 
                {
                    播放音效(3);
                }
                战斗通用事件.Instance.屏幕抖动("", 2);
                战斗通用事件.Instance.屏幕抖动("", 2);
                // Camera.main must exist and carry a RadialBlur component. Otherwise GetComponent
                // yields null and the call throws.
                Camera.main.GetComponent<RadialBlur>().波动(1f, 40f);
            }
            if (触发帧 == 21)
            {
                // Label 21 plays sound 0 with no box, between the grab on 11 and the hits on 3 and
                // 41.
                播放音效(0);
                战斗通用事件.Instance.屏幕抖动("", 2);
                战斗通用事件.Instance.屏幕抖动("", 2);
            }
            else if (触发帧 == 3)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                战斗通用事件.Instance.屏幕抖动("", 2);
                // Labels 3 and 41 spawn the same 14-by-5 centred box with 中心吸附 and { 0f, 12 }.
                // They differ in the value after 0.2f (200 against 130), in one trailing integer
                // and in 闪黑 against 暂无.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                           "跟随底座", new Vector2(14f, 5f),
                          "二技能", 绑定角色, this, new float[] { 0f, 12 }, 0.2f, 200, 1, "奥义",
                "浮空", 4f, "空中受击1",
                "浮空", 4f, "空中受击1",
               "浮空", 4f, "空中受击1",
               "暂无", 14f, "空中受击1", "", "水平击退", 1, 1, 2f, 5f, "中心吸附", 4.5f * 攻击方向, 0.1f, 25f, 0.2f, 0f, "暂无", 2, 2, "自定义", 0, "闪黑", "暂无");
               
            }
            else if (触发帧 ==4)
            {
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x , 特效底座.transform.position.y + 5),
                    60f, 4f, 1.25f, 60f);
                战斗通用事件.Instance.屏幕抖动("", 2);
                // 径向模糊 is used here, while label 2 calls 波动 on the same component.
                Camera.main.GetComponent<RadialBlur>().径向模糊(6f, 1.8f);

            }
            else if (触发帧 == 41)
            {

                战斗通用事件.Instance.屏幕抖动("", 2);
                战斗通用事件.Instance.屏幕抖动("", 2);
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                            "跟随底座", new Vector2(14f, 5f),
                           "二技能", 绑定角色, this, new float[] { 0f, 12 }, 0.2f, 130, 1, "奥义",
                 "浮空", 4f, "空中受击1",
                "浮空", 4f, "空中受击1",
               "浮空", 4f, "空中受击1",
               "暂无", 14f, "空中受击1", "", "水平击退", 1, 1, 2f, 5f, "中心吸附", 4.5f * 攻击方向, 0.1f, 25f, 0.2f, 0f, "暂无", 2, 1, "自定义", 0, "暂无", "暂无");
            }
            else if (触发帧 == 5)
            {
                战斗通用事件.Instance.屏幕抖动("", 2);
                战斗通用事件.Instance.屏幕抖动("", 2);
                // The finishing box repeats the grab label 黑呆毛小奥义抓取 in the slot described at the
                // combo's frame 3.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                    "跟随底座", new Vector2(14f, 5f),
                   "二技能", 绑定角色, this, new float[] { 0f, 10 }, 0.2f, 150, 1, "奥义",
"击飞", 14f, "空中受击1",
               "击飞", 15f, "空中受击1",
               "击飞", 15f, "空中受击1",
               "击飞", 16f, "空中受击1",
               "黑呆毛小奥义抓取", "水平击退", 1, 1, 10f, 10f, "暂无", 1.5f * 攻击方向, 0.04f, 25, 0.25f, 0, "暂无", 2, 1, "自定义", 0, "闪黑", "暂无");
            }
            else if (触发帧 == 6)
            {
                // 镜头恢复 follows the close-ups set on labels 1 and 4 of this clip.
                战斗通用事件.Instance.镜头恢复();
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义1段")
        {
            // Label 0 is checked in its own if ahead of the chain that starts at label 1.
            if (触发帧 == 0)
            {
                特效单次限位(-2f);
            }
            if (触发帧 == 1)
            {
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x + 0f * 攻击方向 , 特效底座.transform.position.y + 2),
                    30f, 4f, 0.9f, 30f);
                // The label 有马奥义抓取 is opened by grab boxes on labels 1, 22 and 3 and is then
                // repeated by label 4's hit box.
                生成抓取框(new Vector2(特效底座.transform.position.x + 2f * 攻击方向, 特效底座.transform.position.y),
                           "跟随底座", new Vector2(15f, 3f),
                          "奥义", 绑定角色, this, new float[] { 0f, 6 }, 0.2f, 50, 2, "奥义",
                          true, "有马奥义抓取",
                          "固定抓取", 0.1f, "地面受击2", 4f, "有马奥义抓取", 攻击方向 * 0f,
                          "暂无", 2, 1, 2f, 10f, 0f, 0f, "暂无", 1, 0, "暂无", 4, "暂无", "暂无",
                          "暂无");
            }
            else if(触发帧 ==21)
            {
             // The 0f horizontal value and "打击", 1 differ from the surrounding boxes, which pass
             // 攻击方向-scaled values and 4.
             生成攻击框(new Vector2(特效底座.transform.position.x + 5f * 攻击方向, 特效底座.transform.position.y),
                    "不跟随", new Vector2(15f, 4),
                   "奥义", 绑定角色, this, new float[] { 0f, 10 }, 0.2f, 250, 1, "奥义",
                   "击飞", 6f, "空中受击1",
                  "击飞", 6f, "空中受击1",
                  "击飞", 6f, "空中受击1",
                 "暂无", 0,  "受击动作", "", "水平击退", 1, 1, 10f, 10f, "暂无", 0f,  0.1f, 15f, 0f, 0f, "单次", 1, 1, "打击",1,
                 "暂无",
                 "暂无");
            }
            else if (触发帧 == 22)
            {
                // The grab on label 22 is smaller than label 1's (10 by 3 against 15 by 3) and is
                // centred 2 units ahead.
                生成抓取框(new Vector2(特效底座.transform.position.x + 2f * 攻击方向, 特效底座.transform.position.y),
                           "不跟随底座", new Vector2(10f, 3),
                               "奥义", 绑定角色, this, new float[] { 0f, 9 }, 0.2f, 300, 2, "奥义",
                                 true, "有马奥义抓取",
                                 "固定抓取", 4f, "空中受击1", 3f, "有马奥义抓取", 攻击方向 * 0f,
                                 "暂无", 2, 1, 2f, 10f, 0f, 0f, "单次", 2, 1, "打击", 4, "闪白",
                              "暂无", "暂无");
            }
            else if (触发帧 == 3)
            {
                // This grab uses reaction 躺地 with a 0f value, and the close-up after it is
                // tighter, with values 8 and 8f where earlier ones use 30 or 60.
                生成抓取框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                           "不跟随底座", new Vector2(10f, 3f),
                          "奥义", 绑定角色, this, new float[] { 0f, 7 }, 0.2f, 50, 2, "奥义",
                          true, "有马奥义抓取",
                          "固定抓取", 0f, "躺地", 2f, "有马奥义抓取", 攻击方向 * 0f,
                          "暂无", 2, 1, 2f, 10f, 0f, 0f, "暂无", 1, 0, "暂无", 4, "暂无", "暂无",
                          "暂无");
                  战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y + 2f),
                      8, 2f, 0.8f, 8f);
            }
            else if (触发帧 == 4)
            {
                战斗通用事件.Instance.屏幕抖动("", 2);
                // The final hit carries the largest value in this file, 800. It uses 定格 and
                // reports 暂无, so 命中回调 adds no energy for it.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                    "不跟随底座", new Vector2(6f, 2.5f),
                   "奥义", 绑定角色, this, new float[] { 0f, 6 }, 0.2f, 800, 2, "奥义",
                        "击飞", 13f, "空中受击1",
                       "击飞", 14f, "空中受击1",
                       "击飞", 14f, "空中受击1",
                       "击飞", 15f, "空中受击1",
                       "有马奥义抓取", "水平击退", 2, 1, 10f, 5f, "暂无", 0f, 0f, 0f, 0.3f, 0, "定格", 1, 4, "打击", 4 , "闪红",
                       "暂无");
            }
            else if (触发帧 == 5)
            {
                // This is the last handled label of 奥义1段. It calls 动画停止解除 on the bound character.
                绑定角色.动画停止解除();
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义文字")
        {
            if (触发帧 == 1)
            {
                // A 180-degree turn about Y is the quaternion (0, 1, 0, 0), whose y component is
                // exactly 1. This test compares that component only.
                if (特效底座.transform.rotation.y == 1)
                {
                    // print writes to the Unity console, naming which branch ran.
                    print("翻转");
                    // The text receives the same (0, 1, 0, 0) quaternion the base was tested
                    // against.
                    奥义文字贴图.localRotation = new Quaternion(0, 1, 0, 0);
                }
                else
                {
                    print("不翻转");
                    奥义文字贴图.localRotation = new Quaternion(0, 0, 0, 0);
                }
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义咖喱棒")
        {
            if (触发帧 == 1)
            {
                // 奥义咖喱棒 raises its close-up from 6 to 11 above the base on label 21 and settles at
                // 5 on labels 3 and 4.
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 6f),
                    60, 4f, 1.1f, 60);
                Camera.main.GetComponent<RadialBlur>().波动(1f, 30f);
                // This grab box, 30 by 6 with { 0f, 25 }, opens 黑呆毛奥义抓取. The hit boxes that later
                // repeat that label belong to the spawned 奥义爆炸 effect, not to this clip.
                生成抓取框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                           "跟随底座", new Vector2(30f, 6f),
                          "奥义", 绑定角色, this, new float[] { 0f, 25 }, 0.2f, 150, 2, "奥义",
                          true, "黑呆毛奥义抓取",
                          "固定抓取", 18f, "空中受击2", 4f, "黑呆毛奥义抓取", 攻击方向 * 10f,
                          "暂无", 2, 1, 2f, 10f, 0f, 0f, "单次", 2, 2, "暂无", 4, "闪黑", "暂无",
                          "暂无");
            }
            else if (触发帧 == 2)
            {
                战斗通用事件.Instance.屏幕抖动("", 2);
                战斗通用事件.Instance.屏幕抖动("", 2);
            }
            else if (触发帧 == 21)
            {
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 11f),
                    60, 4f, 1.55f, 60);
                战斗通用事件.Instance.屏幕抖动("", 2);
                战斗通用事件.Instance.屏幕抖动("", 2);
                // This pulse is stronger than label 1's: 1.5 and 50 against 1 and 30.
                Camera.main.GetComponent<RadialBlur>().波动(1.5f, 50);
            }
            else if (触发帧 == 3)
            {
                

                // Random.Range(0, 3) yields 0 to 2, so exactly one of sounds 5, 6 or 7 plays on
                // each pass.
                int 音效编号 = Random.Range(0, 3);
                if (音效编号 == 0)
                {
                    播放音效(5);
                }
                else if (音效编号 == 1)
                {
                    播放音效(6);
                }
                else if (音效编号 == 2)
                {
                    播放音效(7);
                }    
                 
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 5),
                    60, 4f, 1.1f, 60);
                 Camera.main.GetComponent<RadialBlur>().径向模糊(3f, 0.4f);
            }
            else if (触发帧 == 4)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                战斗通用事件.Instance.屏幕抖动("", 2);
                // Unlike the other close-ups in this clip, this one is shifted 6 units along 攻击方向.
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x + 6 * 攻击方向, 特效底座.transform.position.y + 5f),
                    8, 4f, 1.1f, 60);
                // Example: with base x = 0 and 攻击方向 = 1 the 40-wide box is centred at x = 18.
                // Labels 41 and 42 repeat this position with other values.
                生成抓取框(new Vector2(特效底座.transform.position.x + 18f * 攻击方向, 特效底座.transform.position.y),
                         "跟随底座", new Vector2(40f, 6f),
                        "奥义", 绑定角色, this, new float[] { 0f, 20 }, 0.2f, 300, 2, "奥义",
                        true, "黑呆毛奥义抓取",
                        "固定抓取", 1f, "空中受击2", 4f, "黑呆毛奥义抓取", 攻击方向 * 0f,
                        "暂无", 2, 1, 2f, 10f, 0f, 0f, "单次", 2, 2, "暂无", 4, "闪黑", "暂无",
                        "暂无");
            }
            else if (触发帧 == 41)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                战斗通用事件.Instance.屏幕抖动("", 1);
                生成抓取框(new Vector2(特效底座.transform.position.x + 18f * 攻击方向, 特效底座.transform.position.y),
                         "跟随底座", new Vector2(40f, 6f),
                        "奥义", 绑定角色, this, new float[] { 0f, 14 }, 0.2f, 100, 2, "奥义",
                        true, "黑呆毛奥义抓取",
                        "固定抓取", 1f, "空中受击2", 4f, "黑呆毛奥义抓取", 攻击方向 * 0f,
                        "暂无", 2, 1, 2f, 10f, 0f, 0f, "单次", 2, 2, "暂无", 4, "闪黑", "暂无",
                        "暂无");
            }
            else if (触发帧 == 42)
            {
                // Label 42 changes the grab to 8f and 空中受击1 with 3f, while labels 4 and 41 use 1f
                // and 空中受击2 with 4f.
                生成抓取框(new Vector2(特效底座.transform.position.x + 18f * 攻击方向, 特效底座.transform.position.y),
                         "跟随底座", new Vector2(40f, 6f),
                        "奥义", 绑定角色, this, new float[] { 0f, 14 }, 0.2f, 150, 2, "奥义",
                        true, "黑呆毛奥义抓取",
                        "固定抓取", 8f, "空中受击1", 3f, "黑呆毛奥义抓取", 攻击方向 * 0f,
                        "暂无", 2, 1, 2f, 10f, 0f, 0f, "单次", 2, 2, "暂无", 4, "闪黑", "暂无",
                        "暂无");

            }
            else if (触发帧 == 5)
            {
              // The spawn uses 技能预制体[0], so that array must hold at least one element. It places
              // the effect 15 units along 攻击方向 and passes 奥义爆炸, the clip name handled by the next
              // branch, whose label 3 issues the 镜头恢复 this clip never calls.
              绑定角色.生成攻击特效(绑定角色.技能预制体[0], new Vector2(特效底座.transform.position.x + 15 * 攻击方向, 特效底座.transform.position.y), new Vector2(1f, 1f), 攻击方向, "奥义爆炸", 绑定角色,归属,"暂无",0);
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义爆炸")
        {
            if (触发帧 == 1)
            {
                // 奥义爆炸 opens at 12 above the base, then drops the close-up to 10 on label 2 before
                // its wider boxes on 21 and 22.
                特效单次限位(0);
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 12f),
                    60, 4f, 1.5f, 60);
            }
            else if (触发帧 == 11)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                // Boxes in this clip report 暂无, which 命中回调 does not match, so the explosion adds
                // no energy.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                   "跟随底座", new Vector2(35f, 7f),
                  "二技能", 绑定角色, this, new float[] { 0f, 25 }, 0.2f, 80, 1, "奥义",
                        "浮空", 7f, "空中受击1",
                       "击飞", 12f, "空中受击1",
                       "击飞", 12f, "空中受击1",
                       "暂无", 14f, "空中受击1", "", "水平击退", 1, 1, 2f, 5f, "暂无", 0f * 攻击方向, 0.1f, 25f, 0f, 0f, "暂无", 2, 1, "打击", 7, "暂无", "暂无");
            }
            else if (触发帧 == 12)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                // Label 12 repeats 黑呆毛奥义抓取, the label opened by 奥义咖喱棒's grab boxes, so both clips
                // must keep the same string.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                  "跟随底座", new Vector2(35f, 7f),
                 "二技能", 绑定角色, this, new float[] { 0f, 25 }, 0.2f, 100, 1, "奥义",
                       "击飞", 14f, "空中受击1",
                      "击飞", 12f, "空中受击1",
                      "击飞", 12f, "空中受击1",
                      "击飞", 14f, "空中受击1",
                      "黑呆毛奥义抓取", "水平击退", 1, 1, 2f, 5f, "暂无", 0f * 攻击方向, 0.1f, 25f, 0.2f, 0f, "暂无", 2, 1, "打击", 7, "暂无", "暂无");
            }
            else if (触发帧 == 2)
            {
               战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y + 10f),
                    60, 4f, 1.5f, 60);
            }
            else if (触发帧 == 21)
            {
                // Labels 21 and 22 use the widest boxes here, 38 by 8 with { 0f, 35 }. They differ
                // only in the value after 0.2f (60 against 80), the first reaction's 浮空 against
                // 击飞, and 3f against 10f.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                 "跟随底座", new Vector2(38f, 8),
                "二技能", 绑定角色, this, new float[] { 0f, 35 }, 0.2f, 60, 1, "奥义",
                      "浮空", 10f, "空中受击1",
                     "击飞", 12f, "空中受击1",
                     "击飞",  12f, "空中受击1",
                     "暂无", 14f, "空中受击1", "", "水平击退", 1, 1, 3f, 5f, "暂无", 0f * 攻击方向, 0.1f, 25f, 0f, 0f, "暂无", 2,  1, "自定义", 0,
                     "闪黑", "暂无");
            }
            else if (触发帧 == 22)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y),
                   "跟随底座", new Vector2(38f, 8f),
                  "二技能", 绑定角色, this, new float[] { 0f, 35 }, 0.2f, 80, 1, "奥义",
                          "击飞", 10f, "空中受击1",
                         "击飞", 12f, "空中受击1",
                         "击飞", 12f, "空中受击1",
                         "暂无", 14f, "空中受击1", "", "水平击退", 1, 1, 10f, 5f, "暂无", 0f * 攻击方向, 0.1f, 25f, 0.2f, 0f, "暂无", 2, 1, "自定义", 0,
                          "闪黑", "暂无");
            }
            else if (触发帧 == 3)
            {
                // 镜头恢复 closes the close-ups opened on labels 1 and 2 of this clip and on the 奥义咖喱棒
                // clip that spawned it.
                战斗通用事件.Instance.镜头恢复();
            }
        }
    }

    /// <summary>
    /// 回调效果 is tested against fixed strings in order, and any other value, such as 暂无 or null,
    /// falls through with no effect. 特效绑定角色 is not read, and energy always goes to the inherited
    /// 绑定角色.
    /// </summary>
    public override void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
       
        // The == false test lets this branch run once per wave, until frame 1 of 普攻剑气 resets the
        // flag. Repeated 普攻剑气爆炸 hits after that are ignored.
        if (回调效果 == "普攻剑气爆炸" &&  普攻剑气是否命中==false)
        {
            // The flag is raised before the stage change, so a second report during the same wave
            // cannot enter this branch again.
            普攻剑气是否命中 = true;
            水平移动(4, 20);
            // The cast on the next line throws InvalidCastException if 绑定角色 is not a 黑呆毛, and the
            // 普攻剑气标记 branch casts the same way.
            特效转阶段("", 10);//转到爆炸阶段
            ((黑呆毛)绑定角色).普攻2a标记目标 = 命中目标;
            
        }
        else if (回调效果 == "普攻剑气标记")
        {
            ((黑呆毛)绑定角色).普攻2a标记目标 = 命中目标;
            // Energy is added per callback with no cap applied here, so three marking hits add
            // 1.5.
            绑定角色.当前能量 += 0.5f;
        }
        else if (回调效果 == "普攻5a命中")
        {
            // 普攻5a命中 is reported by both 普攻5a boxes, so one target hit by both gains 1.4.
            绑定角色.当前能量 += 0.7f;
        }
        else if (回调效果 == "一技能组合技命中")
        {
            // 一技能组合技命中 is reported on combo frames 1 and 2, so up to 1.4 per target.
            绑定角色.当前能量 += 0.7f;

        }
        else if (回调效果 == "一技能命中")
        {
            // 一技能命中 is shared by 一技能1段 and 解放普攻4段, so both add 0.5 per hit.
            绑定角色.当前能量 += 0.5f;
        }
        else if (回调效果 == "一技能命中2")
        {
            // 一技能命中2 is shared by 一技能2段 and 解放普攻8段, so both add 0.3 per hit.
            绑定角色.当前能量 += 0.3f;
        }

    }
}
