/*
 * Reacts to animation events on an effect object. It reads the name of the clip playing on
 * Animator layer 0 and the trigger frame, then spawns hit boxes, copies a sprite or moves the
 * camera for the 黄泉火山, 奥义螺旋丸 and 奥义抓取 clips. 命中回调 reacts to the tag 自来也普攻标记, which the 黄泉火山 hit
 * boxes carry as their last argument. On such a hit it stores the struck Character and a 1.5 timer
 * on the bound 自来也.
 */
using UnityEngine;

public class 自来也其他脚本 : 攻击特效脚本
{
    /// <summary>
    /// Set on 奥义抓取 frame 1 to the grabbed target's sprite, or to null when there is no target.
    /// </summary>
    public SpriteRenderer 绑定贴图;
    /// <summary>
    /// Each clip block is a separate if that reads the clip name again, so only the block for the
    /// current clip runs. Layer 0 must have a playing clip, because element [0] of the clip info
    /// array is indexed directly.
    /// </summary>
    protected override void B动画事件(int 触发帧)
    {
        // 大招
        //黄泉火山
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "黄泉火山")
        {
            if (触发帧 == 1)
            {
                // The 0f * 攻击方向 term gives no horizontal offset, so the 20 by 3 box is centred on
                // the effect base whichever way it faces.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20f, 3f), "普攻火2", 绑定角色, this, new float[] { 0, 7 }, 0.08f, 80, 1, "一技能", "击飞", 3f, "空中受击1", "僵直", 0.8f, "地面受击1", "击飞", 10f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 1f, 8f, "暂无", 0f * 攻击方向, 0.1f, 10f, 0f, 0f, "单次", 2, 1, "打击", 1, "暂无", "自来也普攻标记");
            }

            if (触发帧 == 3)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20f, 3f), "普攻火2", 绑定角色, this, new float[] { 0, 8 }, 0.08f, 200, 1, "一技能", "击飞", 14f, "空中受击1", "击飞", 16f, "空中受击1", "击飞", 16f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 4f, 8f, "暂无", 0f * 攻击方向, 0.1f, 10f, 0.2f, 0f, "单次", 2, 1, "打击", 1, "暂无", "自来也普攻标记");
            }
        }

        // 螺旋丸
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义螺旋丸")
        {
            if (触发帧 == 1)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20f, 5f), "螺旋丸", 绑定角色, this, new float[] { 0, 12 }, 0.08f, 120, 1, "奥义", "浮空", 3f, "空中受击1", "击飞", 6f, "空中受击1", "击飞", 6f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 6f, 8f, "水平吸附", 0f * 攻击方向, 0.1f, 10f, 0f, 0f, "单次", 1, 0, "打击", 1, "暂无", "");
            }

            if (触发帧 == 2)
            {
                // Compared with frame 1, this box is wider (22 instead of 20) and passes -8f *
                // 攻击方向 where frame 1 passes zero.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(22f, 5f), "普攻火2", 绑定角色, this, new float[] { 0, 12 }, 0.08f, 300, 1, "奥义", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 6f, 8f, "水平吸附", -8f * 攻击方向, 0.1f, 20f, 0.2f, 0f, "单次", 2, 1, "打击", 1, "暂无", "");
            }
        }

        // 奥义抓取
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义抓取")
        {
            if (触发帧 == 1)
            {
                // A direct cast, so 绑定角色 must be a 自来也 here or the cast throws
                // InvalidCastException.
                自来也 自来也角色 = (自来也)绑定角色;
                // Clearing the sprite when there is no target keeps the image from an earlier grab
                // from staying visible.
                if (自来也角色.奥义抓取目标 != null)
                {
                    绑定贴图.sprite = 自来也角色.奥义抓取目标.角色贴图.sprite;
                }
                else
                {
                    绑定贴图.sprite = null;
                }

                // The first close-up is centred 3 units behind the base along 攻击方向 and 1 unit up.
                // Later trigger values centre on the base and change the fourth argument to 0.9,
                // 0.8, 0.7 or 1.2.
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x - 3f * 攻击方向, 特效底座.transform.position.y + 1f), 60f, 1f, 1.1f, 10f);
            }

            if (触发帧 == 2)
            {
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y + 1f), 60f, 1f, 0.9f, 10f);
            }

            if (触发帧 == 23)
            {
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y + 1f), 60f, 1f, 0.8f, 10f);
            }

            if (触发帧 == 233)
            {
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y + 1f), 60f, 2.5f, 0.7f, 10f);
            }

            if (触发帧 == 2333)
            {
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x + 0f * 攻击方向, 特效底座.transform.position.y + 1f), 60f, 1f, 1.2f, 10f);
            }

            if (触发帧 == 5)
            {
                // Frame 5 ends the close-ups started by the other trigger values.
                战斗通用事件.Instance.镜头恢复();
            }

            if (触发帧 == 3)
            {
                // These boxes are placed from 绑定角色.底座位置 instead of 特效底座, so they centre on the
                // character rather than on the effect.
                生成攻击框(new Vector2(绑定角色.底座位置.position.x + 0f * 攻击方向, 绑定角色.底座位置.position.y), "跟随底座", new Vector2(20f, 5f), "螺旋丸", 绑定角色, this, new float[] { 0, 12 }, 0.08f, 100, 1, "奥义", "浮空", 3f, "空中受击1", "击飞", 6f, "空中受击1", "击飞", 6f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 6f, 8f, "水平吸附", 0f * 攻击方向, 0.1f, 10f, 0f, 0f, "单次", 1, 0, "打击", 1, "暂无", "");
            }

            if (触发帧 == 4)
            {
                生成攻击框(new Vector2(绑定角色.底座位置.position.x + 0f * 攻击方向, 绑定角色.底座位置.position.y), "跟随底座", new Vector2(22f, 5f), "普攻火2", 绑定角色, this, new float[] { 0, 12 }, 0.08f, 200, 1, "奥义", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 6f, 4f, "水平吸附", -6f * 攻击方向, 0.1f, 45f, 0.2f, 0f, "单次", 2, 1, "打击", 1, "暂无", "");
            }
        }
    }

    /// <summary>
    /// Only the 自来也普攻标记 tag is handled. Each new tagged hit overwrites the stored target and
    /// restarts its timer at 1.5.
    /// </summary>
    public override void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
        if (回调效果 == "自来也普攻标记")
        {
            if (命中目标 != null)
            {
                if (特效绑定角色 != null)
                {
                    特效绑定角色.GetComponent<自来也>().仙自普攻标记目标计时 = 1.5f;
                    特效绑定角色.GetComponent<自来也>().仙自普攻标记目标 = 命中目标;
                }
            }
        }
    }
}
