/*
 * Drives one character's attack effect. Each frame, Update can slide a chosen child object
 * vertically and can keep the effect pinned beside the bound character. Animation events reach
 * B动画事件, which routes them by trigger number and by the name of the clip playing on Animator layer
 * 0 into sounds, screen shakes, hit boxes and grab boxes. 子物体竖直位移 sets up the vertical slide that
 * Update then runs, and the 我爱罗强化3a events call it. 命中回调 reports one tagged hit back to the 我爱罗
 * component under the bound character, and two reserved trigger numbers clear that component's
 * sand-pit fields once their follow-up timers have run out.
 */
using UnityEngine;
using FishNet.Object;

/// <summary>
/// Overrides the Update, animation-event and hit callback of 攻击特效脚本; 绑定角色, 特效底座, 特效动画, 攻击方向 and
/// 特效限位 are inherited, not declared here.
/// </summary>
public class 我爱罗特效脚本 : 攻击特效脚本
{
    /// <summary>
    /// Children the event code can move; only element 0 is used here, as the object slid downward
    /// during 我爱罗强化3a.
    /// </summary>
    public GameObject[] 子物体;
    /// <summary>
    /// While true, Update re-places the effect beside the bound character every frame; the frame-1
    /// events of 我爱罗强化1a and 我爱罗强化2a turn it off, and nothing here turns it back on.
    /// </summary>
    public bool 是否跟随角色;
    /// <summary>
    /// Set by 子物体竖直位移 and never cleared in this class; Update also requires 上升子物体 to be non-null
    /// and above the effect before it moves anything.
    /// </summary>
    public bool 是否上升;
    /// <summary>
    /// The object Update slides; null means no slide runs.
    /// </summary>
    public GameObject 上升子物体;
    /// <summary>
    /// Change in y per second; the sign picks the direction, so the -24 passed in 我爱罗强化3a moves the
    /// child down.
    /// </summary>
    public float 上升速度;
    /// <summary>
    /// When true, the slide advances only while the child is more than 界限 above the effect.
    /// </summary>
    public bool 是否设置界限;
    /// <summary>
    /// Height above the effect's y that a limited slide must stay beyond to keep moving; 子物体竖直位移
    /// forces it to 0 when no limit is asked for.
    /// </summary>
    public float 界限;
    /// <summary>
    /// Runs the base Update first, then the optional child slide, then the optional follow step, so
    /// any follow snap happens after the slide has read the effect's position for this frame.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        // The slide only runs while the child is above the effect's own y; once it has dropped
        // below, this whole block is skipped on every later frame.
        if (上升子物体 != null && 上升子物体.transform.position.y > transform.position.y && 是否上升)
        {
            //设置上升界限
            if (是否设置界限)
            {
                // For example, with the effect at y 0 and 界限 3, a child at y 5 keeps moving, while
                // a child at y 2 stays put and 停止移动 is not reached from this branch.
                if (上升子物体.transform.position.y > transform.position.y + 界限)
                {
                    // x is snapped to the effect's x and y advances by deltaTime times speed; at
                    // 60 fps with speed -24, that is about -0.4 per frame.
                    上升子物体.transform.position = new Vector2(transform.position.x, 上升子物体.transform.position.y + Time.deltaTime * 上升速度);
                }
            }
            else
            {
                // With no limit, the child keeps moving every frame until it passes below the
                // effect.
                上升子物体.transform.position = new Vector2(transform.position.x, 上升子物体.transform.position.y + Time.deltaTime * 上升速度);
            }
            // This is checked after the move, so the frame that carries the child below the
            // effect's y is the one that calls 停止移动.
            if (上升子物体.transform.position.y < transform.position.y)
            {
                停止移动();
            }
        }
        if (是否跟随角色)
        {
            // The two-argument Vector3 sets z to 0; with the base at (10, 2) and 攻击方向 -1, the
            // effect goes to (7, 2, 0), three units ahead of the base on the facing side.
            transform.position = new Vector3(绑定角色.底座位置.transform.position.x + 3 * 攻击方向, 绑定角色.底座位置.transform.position.y);
        }
    }
    /// <summary>
    /// Only stores state for Update to act on and moves nothing itself; the parameters share names
    /// with the fields, so this. is needed to write the fields, and 界限 is zeroed whenever no limit
    /// is requested.
    /// </summary>
    void 子物体竖直位移(GameObject 子物体, float 速度, bool 是否设置界限, float 界限)
    {
        是否上升 = true;
        上升子物体 = 子物体;
        上升速度 = 速度;
        this.是否设置界限 = 是否设置界限;
        if (是否设置界限)
        {
            this.界限 = 界限;
        }
        else
        {
            this.界限 = 0;
        }
    }

    /// <summary>
    /// Public entry that forwards the clip name and frame unchanged to the inherited 特效转阶段.
    /// </summary>
    public void 我爱罗动画转(string 动画, int 帧)
    {
        特效转阶段(动画, 帧);
    }
    /// <summary>
    /// The two reserved trigger values are tested before any clip name, so they act whatever clip
    /// is playing; every other value is matched against the current clip's name, so the same number
    /// means different steps in different clips.
    /// </summary>
    protected override void B动画事件(int 触发帧)
    {
        if (触发帧 == 114514)
        {
            // The pit field is cleared only if the follow-up window has run out; while 一技能2段可接计时
            // is still positive, the reference is kept.
            if (绑定角色.一技能2段可接计时 <= 0)
            {
                绑定角色.GetComponentInChildren<我爱罗>().一技能沙坑 = null;
            }
        }
        else if (触发帧 == 114515)
        {
            // Same rule as above, for the second skill's pit and timer.
            if (绑定角色.二技能2段可接计时 <= 0)
            {
                绑定角色.GetComponentInChildren<我爱罗>().二技能沙坑 = null;
            }
        }
        else
        {
            // Each branch reads the first clip info on layer 0 again and compares its name
            // exactly, so a clip whose name matches none of these strings ignores all ordinary
            // trigger values.
            if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗1a")
            {
                if (触发帧 == 0)
                {
                    播放音效(1);
                    特效限位 = true;

                    // Hit-box centers use base x plus k times 攻击方向, so they mirror with facing;
                    // here k is 2, so a base at x 4 facing -1 puts the box at x 2.
                    生成攻击框(new Vector2(特效底座.transform.position.x + 2 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(9, 2), "普攻", 绑定角色, this, new float[] { 0, 5 }, 0.2f, 150, 0, "普攻", "击飞", 6, "空中受击2", "僵直", 0.6f, "地面受击2", "暂无", 7, "空中受击2", "暂无", 10, "空中受击2", "", "水平击退", 0, 1, 10, 7, "暂无", 0, 0, 0, 0, 0, "单次", 1, 1, "自定义", 3, "暂无", "暂无");
                }
            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗2a")
            {
                if (触发帧 == 0)
                {
                    播放音效(2);
                    特效限位 = true;
                    生成攻击框(new Vector2(特效底座.transform.position.x + 6 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(15, 2), "普攻", 绑定角色, this, new float[] { 0, 6 }, 0.2f, 30, 0, "普攻", "浮空", 2, "空中受击2", "浮空", 2, "空中受击2", "浮空", 1, "空中受击2", "暂无", 10, "空中受击2", "", "水平击退", 0, 1, 16, 10, "中心吸附", 攻击方向 * 2.5f, 0.1f, 40, 0, 0, "单次", 1, 1, "自定义", 3, "暂无", "暂无");
                }
                else if (触发帧 == 1)
                {
                    播放音效(2); 播放音效(3);
                    战斗通用事件.Instance.屏幕抖动("", 1);
                    特效限位 = true;
                    // Its final argument "我爱罗2a" is the tag that 命中回调 tests, and it is the only
                    // box in this class that passes that tag.
                    生成攻击框(new Vector2(特效底座.transform.position.x + 5 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(17, 2), "普攻", 绑定角色, this, new float[] { 0, 6 }, 0.2f, 60, 0, "普攻", "击飞", 10, "空中受击1", "击飞", 10, "空中受击1", "击飞", 12, "空中受击1", "暂无", 10, "空中受击2", "", "水平击退", 0, 1, 10, 10, "暂无", 0, 0, 0, 0.1f, 0, "暂无", 1, 2, "自定义", 3, "暂无", "我爱罗2a");
                }
            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗3a")
            {
                if (触发帧 == 0)
                {
                    播放音效(2);
                    特效限位 = true;
                    战斗通用事件.Instance.屏幕抖动("", 2);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 3 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(9, 2), "普攻", 绑定角色, this, new float[] { 0, 6 }, 0.2f, 160, 0, "普攻", "击飞", 10, "空中受击1", "击飞", 10, "空中受击1", "击飞", 12, "空中受击1", "暂无", 10, "空中受击2", "", "水平击退", 0, 1, 10, 10, "暂无", 0, 0, 0, 0.3f, 0, "暂无", 3, 3, "自定义", 3, "暂无", "暂无");
                }

            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗4a")
            {
                if (触发帧 == 0)
                {
                    播放音效(1); 播放音效(2);
                    特效限位 = true;
                    战斗通用事件.Instance.屏幕抖动("", 2);

                    // This grab box is centered on the base with no forward offset, unlike the hit
                    // boxes.
                    生成抓取框(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y), "跟随底座", new Vector2(8, 2), "我爱罗普攻抓取", 绑定角色, this, new float[] { 0, 9 }, 0.2f, 50, 1, "普攻", true, "我爱罗普攻抓取", "固定抓取", 4.5f, "抓取受击2", 2.5f, "我爱罗普攻抓取", 0, "暂无", 2, 1, 10, 20, 0, 0, "自定义", 3, 1, "暂无", 0, "暂无", "暂无", "暂无");
                }
                else if (触发帧 == 1)
                {
                    播放音效(0);
                    特效限位 = true;
                    战斗通用事件.Instance.屏幕抖动("", 1);
                    // The 0 * 攻击方向 offset keeps this box centered on the base whichever way the
                    // character faces.
                    生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(7, 2), "普攻", 绑定角色, this, new float[] { 0, 6 }, 0.2f, 150, 0, "普攻", "击飞", 12, "空中受击1", "击飞", 12, "空中受击1", "击飞", 12, "空中受击1", "击飞", 12, "空中受击2", "我爱罗普攻抓取", "水平击退", 0, 1, 10, 10, "暂无", 0, 0, 0, 0.1f, 0, "暂无", 3, 0, "自定义", 2, "暂无", "暂无");
                }
            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗强化1a")
            {
                if (触发帧 == 0)
                {
                    播放音效(2); 播放音效(3);
                    特效限位 = true;
                    战斗通用事件.Instance.屏幕抖动("", 1);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 4 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 2), "普攻", 绑定角色, this, new float[] { 0, 9 }, 0.2f, 160, 0, "普攻", "击飞", 10, "空中受击1", "击飞", 10, "空中受击1", "暂无", 12, "空中受击1", "暂无", 10, "空中受击2", "风影2技能刺抓取", "水平击退", 1, 1, 10, 10, "暂无", 0, 0, 0, 0.1f, 0, "暂无", 2, 1, "自定义", 3, "暂无", "暂无");
                }
                else if (触发帧 == 1)
                {
                    // From this event on, Update no longer moves the effect with the character.
                    是否跟随角色 = false;
                }
            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗强化2a")
            {
                if (触发帧 == 0)
                {
                    播放音效(2);
                    播放音效(3);
                    特效限位 = true;
                    战斗通用事件.Instance.屏幕抖动("", 1);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 4 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 2), "普攻", 绑定角色, this, new float[] { 0, 9 }, 0.2f, 160, 0, "普攻", "击飞", 10, "空中受击1", "击飞", 10, "空中受击1", "暂无", 12, "空中受击1", "暂无", 10, "空中受击2", "", "水平击退", 1, 1, 10, 10, "暂无", 0, 0, 0, 0.1f, 0, "暂无", 2, 1, "自定义", 3, "暂无", "暂无");
                }
                else if (触发帧 == 1)
                {
                    是否跟随角色 = false;
                }
            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗强化3a")
            {
                if (触发帧 == 0)
                {
                    播放音效(1);
                    // The -1 * 攻击方向 offset puts this box one unit behind the base rather than
                    // ahead of it.
                    生成攻击框(new Vector2(特效底座.transform.position.x - 1 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(12, 2), "普攻", 绑定角色, this, new float[] { 0, 9 }, 0.2f, 50, 0, "普攻", "浮空", 2, "空中受击1", "浮空", 2, "空中受击1", "浮空", 2, "空中受击1", "暂无", 10, "空中受击2", "", "水平击退", 1, 1, 25, 7, "水平吸附", 攻击方向 * 6, 0.1f, 50, 0.1f, 0, "暂无", 2, 2, "自定义", 3, "暂无", "暂无");
                    // The arguments are passed straight to the inherited 水平移动.
                    水平移动(8, 45);
                    // Starts a downward slide of 子物体[0] at 24 units per second with no limit;
                    // Update stops it once it falls below the effect.
                    子物体竖直位移(子物体[0], -24, false, 0);
                    特效限位 = true;
                }
                else if (触发帧 == 1)
                {
                    播放音效(2); 播放音效(0);
                    战斗通用事件.Instance.屏幕抖动("", 2);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 1 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(14, 2.2f), "普攻", 绑定角色, this, new float[] { 0, 9 }, 0.2f, 150, 0, "普攻", "击飞", 12, "空中受击1", "击飞", 12, "空中受击1", "击飞", 12, "空中受击1", "暂无", 10, "空中受击2", "", "水平击退", 1, 1, 10, 10, "暂无", 0, 0, 0, 0.2f, 0, "暂无", 2, 0, "自定义", 4, "暂无", "暂无");
                }
            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗2技能")
            {
                if (触发帧 == 0)
                {
                    特效限位 = true;
                    播放音效(7);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 3.5f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(15, 2.5f), "二技能", 绑定角色, this, new float[] { 0, 6 }, 0.1f, 100, 1, "二技能", "浮空", 2, "空中受击2", "浮空", 2, "空中受击2", "浮空", 2, "空中受击2", "暂无", 0, "受击动作", "", "暂无", 1, 1, 10, 10, "水平吸附", 攻击方向 * 6, 0.1f, 50, 0, 0, "单次", 1, 4, "自定义", 3, "暂无", "暂无");
                }
                else if (触发帧 == 1)
                {
                    播放音效(7);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 6 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 2.5f), "二技能", 绑定角色, this, new float[] { 0, 7 }, 0.1f, 100, 1, "二技能", "浮空", 2, "空中受击2", "浮空", 2, "空中受击2", "浮空", 2, "空中受击2", "暂无", 0, "受击动作", "", "暂无", 1, 1, 10, 10, "水平吸附", 攻击方向 * 6, 0.1f, 30, 0, 0, "单次", 1, 4, "自定义", 3, "暂无", "暂无");
                }
                else if (触发帧 == 2)
                {
                    播放音效(11);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 6 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(22, 2.7f), "二技能", 绑定角色, this, new float[] { 0, 6 }, 0.1f, 300, 1, "二技能", "击飞", 15, "空中受击2", "击飞", 17, "空中受击2", "击飞", 17, "空中受击2", "暂无", 0, "受击动作", "", "暂无", 1, 1, 100, 20, "暂无", 0, 0, 0, 0.3f, 0, "暂无", 3, 5, "自定义", 2, "闪白", "暂无");
                    战斗通用事件.Instance.屏幕抖动("", 3);
                    播放音效(2);
                }
                else if (触发帧 == 3)
                {
                    // Hands the base position and facing to the 我爱罗 component found under the
                    // bound character, which builds the pit.
                    绑定角色.GetComponentInChildren<我爱罗>().生成二技能沙坑(特效底座.transform.position, 攻击方向);
                }

            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗2技能2段")
            {
                if (触发帧 == 0)
                {
                    播放音效(1); 播放音效(4);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 7 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(18, 2.5f), "二技能", 绑定角色, this, new float[] { 0, 6 }, 0.15f, 80, 1, "二技能", "浮空", 3, "空中受击2", "浮空", 3, "空中受击2", "浮空", 3, "空中受击2", "暂无", 0, "受击动作", "", "暂无", 1, 1, 10, 10, "水平吸附", 攻击方向 * 4, 0.1f, 30, 0, 0, "单次", 1, 1, "自定义", 3, "暂无", "暂无");
                }
                else if (触发帧 == 1)
                {
                    播放音效(0);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 8 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(18, 2.5f), "二技能", 绑定角色, this, new float[] { 0, 7.5f }, 0.15f, 80, 1, "二技能", "击飞", 5, "空中受击2", "击飞", 5, "空中受击2", "击飞", 5, "空中受击2", "暂无", 0, "受击动作", "", "暂无", 1, 1, 10, 10, "暂无", 5 * 攻击方向, 0.1f, 50, 0, 0, "单次", 1, 2, "自定义", 3, "暂无", "暂无");
                }
                else if (触发帧 == 2)
                {
                    播放音效(11);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 8 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 2.7f), "二技能", 绑定角色, this, new float[] { 0, 8 }, 0.15f, 200, 1, "二技能", "击飞", 15, "空中受击1", "击飞", 17, "空中受击1", "击飞", 17, "空中受击1", "暂无", 0, "受击动作", "", "暂无", 1, 2, -20, 20, "暂无", 0, 0, 0, 0.3f, 0, "暂无", 3, 0, "自定义", 2, "闪白", "暂无");
                    战斗通用事件.Instance.屏幕抖动("", 3);
                    播放音效(2);
                }

            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗1技能")
            {
                if (触发帧 == 0)
                {
                    播放音效(7);
                    战斗通用事件.Instance.屏幕抖动("", 2);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 7 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(16, 2.5f), "一技能", 绑定角色, this, new float[] { 0, 6 }, 0.15f, 100, 1, "一技能", "浮空", 3, "空中受击1", "浮空", 3, "空中受击1", "浮空", 3, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 2, 1, 10, 10, "水平吸附", 攻击方向 * 3, 0.1f, 50, 0, 0, "暂无", 1, 2, "自定义", 3, "暂无", "暂无");
                }
                else if (触发帧 == 1)
                {
                    战斗通用事件.Instance.屏幕抖动("", 1);
                    // Passes "不底座" where most boxes pass "跟随底座", and uses a 7 * 攻击方向 value in the
                    // later argument list.
                    生成抓取框(new Vector2(特效底座.transform.position.x + 9 * 攻击方向, 特效底座.transform.position.y), "不底座", new Vector2(21, 2.2f), "我爱罗1技能抓取", 绑定角色, this, new float[] { 0, 9 }, 0.2f, 250, 1, "一技能", true, "我爱罗1技能抓取", "固定抓取", 1, "抓取受击2", 7, "我爱罗1技能抓取", 7 * 攻击方向, "暂无", 2, 1, 10, 20, 0, 0, "暂无", 3, 1, "自定义", 3, "暂无", "暂无", "暂无");
                }
                else if (触发帧 == 2)
                {
                    播放音效(9);
                    战斗通用事件.Instance.屏幕抖动("", 3);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 9 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 2.7f), "一技能", 绑定角色, this, new float[] { 0, 8 }, 0.1f, 300, 1, "一技能", "击飞", 15, "空中受击2", "击飞", 17, "空中受击2", "击飞", 17, "空中受击2", "击飞", 17, "空中受击2", "我爱罗1技能抓取", "暂无", 1, 2, -20, 20, "暂无", 0, 0, 0, 0.3f, 0, "暂无", 3, 3, "自定义", 2, "闪白", "暂无");
                    // The pit is created 4 units ahead of the base on the facing side, at the
                    // base's height.
                    绑定角色.GetComponentInChildren<我爱罗>().生成一技能沙坑(new Vector2(特效底座.transform.position.x + 4 * 攻击方向, 特效底座.transform.position.y), 攻击方向);
                }
            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗1技能2段")
            {
                if (触发帧 == 0)
                {
                    播放音效(0);
                    战斗通用事件.Instance.屏幕抖动("", 2);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 9 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(18, 2.5f), "一技能", 绑定角色, this, new float[] { 0, 7 }, 0.15f, 200, 1, "一技能", "浮空", 3, "空中受击1", "浮空", 3, "空中受击1", "浮空", 3, "空中受击1", "暂无", 0, "受击动作", "", "暂无", 1, 1, 10, 10, "水平吸附", 攻击方向, 0.1f, 50, 0.6f, 0, "暂无", 1, 4, "打击", 2, "暂无", "暂无");
                }
                else if (触发帧 == 1)
                {
                    播放音效(1);
                    战斗通用事件.Instance.屏幕抖动("", 1);
                    // Same grab setup as the first-stage version, but with a smaller box (18 by
                    // 2.2) and 1 * 攻击方向 where the first stage passes 7 * 攻击方向.
                    生成抓取框(new Vector2(特效底座.transform.position.x + 9 * 攻击方向, 特效底座.transform.position.y), "不底座", new Vector2(18, 2.2f), "我爱罗1技能抓取", 绑定角色, this, new float[] { 0, 7 }, 0.2f, 250, 1, "一技能", true, "我爱罗1技能抓取", "固定抓取", 1, "抓取受击2", 7, "我爱罗1技能抓取", 1 * 攻击方向, "暂无", 2, 1, 10, 20, 0, 0, "暂无", 3, 5, "自定义", 3, "暂无", "暂无", "暂无");
                }
                else if (触发帧 == 2)
                {
                    播放音效(11);
                    战斗通用事件.Instance.屏幕抖动("", 3);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 9 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 2.7f), "一技能", 绑定角色, this, new float[] { 0, 7 }, 0.2f, 300, 1, "一技能", "击飞", 15, "空中受击2", "击飞", 17, "空中受击2", "击飞", 17, "空中受击2", "击飞", 17, "空中受击2", "我爱罗1技能抓取", "暂无", 1, 2, -20, 20, "暂无", 0, 0, 0, 0.3f, 0, "暂无", 3, 2, "自定义", 2, "闪白", "暂无");
                }

            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗子技能收沙")
            {
                if (触发帧 == 0)
                {
                    // Both 收沙 events spawn boxes 9 units ahead with a 20-wide float pair, far
                    // wider than the other events use.
                    生成攻击框(new Vector2(特效底座.transform.position.x + 9f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(15f, 3.4f), "普攻", 绑定角色, this, new float[] { 0, 20 }, 0.15f, 50, 1, "普攻", "击飞", 2, "空中受击2", "击飞", 2, "空中受击2", "击飞", 2, "空中受击2", "暂无", 0, "受击动作", "", "暂无", 1, 1, 10, 10, "中心吸附", 攻击方向, 0.1f, 10, 0, 0, "单次", 1, 11, "自定义", 4, "暂无", "暂无");
                }
                else if (触发帧 == 1)
                {
                    战斗通用事件.Instance.屏幕抖动("", 2);
                    生成攻击框(new Vector2(特效底座.transform.position.x + 9 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(18, 2.5f), "普攻", 绑定角色, this, new float[] { 0, 20 }, 0.15f, 100, 1, "普攻", "击飞", 13, "空中受击1", "击飞", 13, "空中受击1", "击飞", 13, "空中受击1", "暂无", 0, "受击动作", "", "暂无", 1, 1, 10, 10, "水平吸附", 攻击方向, 0.1f, 50, 0, 0, "暂无", 1, 12, "自定义", 2, "暂无", "暂无");
                }

            }
            else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "我爱罗奥义")
            {
                // The trigger values are tested out of numeric order, but each is distinct, so the
                // order does not change the result; 20, 21, 22 and 24 only play sounds.
                if (触发帧 == 0)
                {
                    特效限位 = true;
                    生成攻击框(new Vector2(特效底座.transform.position.x + 10 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(32, 4f), "奥义", 绑定角色, this, new float[] { 0, 13 }, 0.15f, 100, 1, "奥义", "浮空", 3, "空中受击2", "浮空", 3, "空中受击2", "浮空", 3, "空中受击2", "暂无", 0, "受击动作", "", "暂无", 1, 1, 10, 10, "水平吸附", 攻击方向 * 5, 0.1f, 50, 0, 0, "暂无", 1, 1, "自定义", 3, "暂无", "暂无");
                    战斗通用事件.Instance.屏幕抖动("", 2);
                }
                else if (触发帧 == 20)
                {
                    播放音效(10);
                }
                else if (触发帧 == 1)
                {
                    生成攻击框(new Vector2(特效底座.transform.position.x + 10 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(32, 4f), "奥义", 绑定角色, this, new float[] { 0, 15 }, 0.1f, 100, 1, "奥义", "击飞", 15, "空中受击2", "击飞", 17, "空中受击2", "击飞", 17, "空中受击2", "暂无", 0, "受击动作", "", "暂无", 1, 1, -20, 20, "暂无", 0, 0, 0, 0.3f, 0, "暂无", 3, 2, "自定义", 3, "闪白", "暂无");
                    战斗通用事件.Instance.屏幕抖动("", 3);
                }
                else if (触发帧 == 2)
                {
                    战斗通用事件.Instance.屏幕抖动("", 2);
                    // The two grab boxes in this sequence, at frames 2 and 3, share the same size
                    // and offset but pass different values (2 and "抓取受击1" here, 0 and "躺地" at
                    // frame 3).
                    生成抓取框(new Vector2(特效底座.transform.position.x + 10 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(32, 4), "我爱罗奥义抓取", 绑定角色, this, new float[] { 0, 15 }, 0.2f, 100, 1, "奥义", true, "我爱罗奥义抓取", "固定抓取", 2, "抓取受击1", 2.5f, "我爱罗奥义抓取", 0 * 攻击方向, "暂无", 2, 1, 10, 20, 0, 0, "单次", 3, 0, "打击", 1, "暂无", "暂无", "暂无");
                }
                else if (触发帧 == 21)
                {
                    播放音效(11);
                }
                else if (触发帧 == 22)
                {
                    播放音效(4);
                }
                else if (触发帧 == 3)
                {
                    战斗通用事件.Instance.屏幕抖动("", 2);
                    生成抓取框(new Vector2(特效底座.transform.position.x + 10 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(32, 4), "我爱罗奥义抓取", 绑定角色, this, new float[] { 0, 15 }, 0.2f, 150, 1, "奥义", true, "我爱罗奥义抓取", "固定抓取", 0, "躺地", 3, "我爱罗奥义抓取", 0 * 攻击方向, "暂无", 2, 1, 10, 20, 0, 0, "单次", 3, 6, "自定义", 4, "暂无", "暂无", "暂无");
                }
                else if (触发帧 == 4)
                {
                    生成攻击框(new Vector2(特效底座.transform.position.x + 10 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(32, 4f), "奥义", 绑定角色, this, new float[] { 0, 15 }, 0.15f, 100, 1, "奥义", "浮空", 3, "空中受击2", "浮空", 3, "空中受击2", "浮空", 3, "空中受击2", "暂无", 0, "受击动作", "", "暂无", 1, 1, 10, 10, "水平吸附", 攻击方向 * 5, 0.1f, 50, 0, 0, "单次", 1, 1, "自定义", 4, "暂无", "暂无");
                    战斗通用事件.Instance.屏幕抖动("", 2);
                }
                else if (触发帧 == 24)
                {
                    播放音效(10);
                }
                else if (触发帧 == 5)
                {
                    生成攻击框(new Vector2(特效底座.transform.position.x + 10 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(32, 4f), "奥义", 绑定角色, this, new float[] { 0, 15 }, 0.1f, 100, 1, "奥义", "击飞", 15, "空中受击2", "击飞", 17, "空中受击2", "击飞", 17, "空中受击2", "暂无", 0, "受击动作", "", "暂无", 1, 2, -20, 20, "暂无", 0, 0, 0, 0.3f, 0, "暂无", 3, 2, "自定义", 3, "闪白", "暂无");
                    战斗通用事件.Instance.屏幕抖动("", 3);
                }
                else if (触发帧 == 6)
                {
                    播放音效(11);
                    // Only this final box passes "我爱罗奥义抓取" in the slot where most boxes pass an
                    // empty string.
                    生成攻击框(new Vector2(特效底座.transform.position.x + 10 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(32, 4f), "奥义", 绑定角色, this, new float[] { 0, 15 }, 0.15f, 300, 1, "奥义", "击飞", 15, "空中受击1", "击飞", 17, "空中受击1", "击飞", 17, "空中受击1", "击飞", 17, "空中受击1", "我爱罗奥义抓取", "暂无", 1, 2, -20, 20, "暂无", 0, 0, 0, 0.3f, 0, "暂无", 3, 0, "自定义", 2, "闪白", "暂无");
                    战斗通用事件.Instance.屏幕抖动("", 3);
                }
            }
        }
    }

    /// <summary>
    /// Sets the 二a命中 flag on the 我爱罗 component under the bound character when a hit carries the
    /// "我爱罗2a" tag; every other tag is ignored.
    /// </summary>
    public override void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
        if (回调效果 == "我爱罗2a")
        {
            绑定角色.GetComponentInChildren<我爱罗>().二a命中 = true;
        }
    }

    public override void 抓取回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
        if (回调效果 == "我爱罗奥义抓取")
        {
        }
    }


}
