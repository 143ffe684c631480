/*
 * Runs a summoned toad effect that hops, breathes fire, grabs with its tongue and can be ridden.
 * Animation events, split by clip name and trigger frame, spawn hit and grab boxes, count hops up
 * to a cap of three and call 特效转阶段. Update keeps the effect base inside the map edges while 特效限位
 * is set. During the riding, fire and tongue clips it also pins the base to the bound character
 * plus 跟随偏移. Hops combine 水平移动 with a coroutine that moves the base in a straight line over time.
 * Tagged hits record a mark target on the bound 自来也.
 */
using System.Collections;
using UnityEngine;

public class 自来也特效脚本 : 攻击特效脚本
{
    public bool 是否命中;

    public int 循环次数;
    /// <summary>
    /// Incremented on frame 1 of each 蛤蟆移动 hop and cleared by 重置蛤蟆状态. It is checked against 最大移动次数
    /// on 蛤蟆移动 frame 4, 蛤蟆喷火 frame 1 and 蛤蟆吐舌 frame 4.
    /// </summary>
    public int 移动次数计数;
    private const int 最大移动次数 = 3;
    /// <summary>
    /// Becomes true once the third hop has been counted, for example after three 蛤蟆移动 frame 1
    /// events starting from zero.
    /// </summary>
    public bool 是否达到最大移动次数 => 移动次数计数 >= 最大移动次数;
    /// <summary>
    /// Half-width and half-height of the box around the effect base used for the enemy search. The
    /// horizontal value also sets the width of every hop hit box.
    /// </summary>
    private const float 蛤蟆索敌水平范围 = 14f;
    private const float 蛤蟆索敌竖直范围 = 4f;
    [HideInInspector]
    public Vector3 跟随偏移 = Vector3.zero;
    [HideInInspector]
    public int 蛤蟆y方向指令;
    [HideInInspector]
    public bool 是否骑乘状态;
    [HideInInspector]
    public bool 是否跟随角色;

    void Awake()
    {
        缓存特效动画();
    }

    /// <summary>
    /// The lookup runs again here so a re-enabled object with no Animator cached gets one. When one
    /// is already cached, the null check makes this call do nothing.
    /// </summary>
    void OnEnable()
    {
        缓存特效动画();
    }

    /// <summary>
    /// Prefers an Animator on this object and falls back to the first one found in the children.
    /// </summary>
    private void 缓存特效动画()
    {
        if (特效动画 == null)
        {
            特效动画 = GetComponent<Animator>();
            if (特效动画 == null)
            {
                特效动画 = GetComponentInChildren<Animator>();
            }
        }
    }

    /// <summary>
    /// Puts the toad back to defaults: no hops counted, not riding or following, stopped, grounded,
    /// and bounds off with zero margin.
    /// </summary>
    public void 重置蛤蟆状态()
    {
        移动次数计数 = 0;
        是否骑乘状态 = false;
        是否跟随角色 = false;
        是否停止移动 = true;
        是否落地 = true;
        特效限位 = false;
        特效限位裕度 = 0f;
    }

    /// <summary>
    /// Searches every Character in the scene on each call. It skips those on the same 角色归属 as the
    /// bound character, invincible ones and those whose 受击状态 is "死亡", and returns on the first
    /// match. Example: base at (0,0); an enemy at (13,3) matches, one at (15,0) does not.
    /// </summary>
    private bool 是否存在可追击敌人()
    {
        if (绑定角色 == null)
        {
            return false;
        }

        Character[] 角色列表 = FindObjectsOfType<Character>();
        foreach (Character 角色 in 角色列表)
        {
            if (角色 == null)
            {
                continue;
            }

            if (角色.角色归属 == 绑定角色.角色归属 || 角色.是否无敌 || 角色.受击状态 == "死亡")
            {
                continue;
            }

            if (Mathf.Abs(角色.底座位置.position.x - 特效底座.transform.position.x) <= 蛤蟆索敌水平范围 &&
                Mathf.Abs(角色.底座位置.position.y - 特效底座.transform.position.y) <= 蛤蟆索敌竖直范围)
            {
                return true;
            }
        }

        return false;
    }

    protected override void Update()
    {
        base.Update();
        // Only a y outside the y edges widened by the margin triggers this; x alone never does.
        // Example with y edges -5 and 5 and margin 2: at y = 7.5 the toad stops, y becomes 5, and
        // x is clamped to the x edges widened by 2.
        if (特效限位)
        {
            if (特效底座.transform.position.y <= 战斗通用事件.Instance.地图y轴边缘[0] - 特效限位裕度 ||
                特效底座.transform.position.y >= 战斗通用事件.Instance.地图y轴边缘[1] + 特效限位裕度)
            {
                是否停止移动 = true;
                特效底座.transform.position = new Vector3(
                    Mathf.Clamp(特效底座.transform.position.x, 战斗通用事件.Instance.地图x轴边缘[0] - 特效限位裕度, 战斗通用事件.Instance.地图x轴边缘[1] + 特效限位裕度),
                    Mathf.Clamp(特效底座.transform.position.y, 战斗通用事件.Instance.地图y轴边缘[0], 战斗通用事件.Instance.地图y轴边缘[1]));
            }
        }
        // Following applies only in these four clips; in other clips the base keeps its own
        // position even when 是否跟随角色 is set.
        if (是否跟随角色 && 绑定角色 != null)
        {
            if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "骑蛤蟆移动" ||
                特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "骑蛤蟆待机" ||
                特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "蛤蟆喷火" ||
                特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "骑蛤蟆吐舌")
            {
                特效底座.transform.position = new Vector3(绑定角色.底座位置.position.x + 跟随偏移.x, 绑定角色.底座位置.position.y + 跟随偏移.y, 0f);
            }
        }
    }

    protected override void B动画事件(int 触发帧)
    {
        // 二技能蛤蟆
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "蛤蟆移动")
        {
            // Frame 1 counts the hop, turns on bounds with a margin of 2 and turns the stored y
            // command into a vertical offset.
            if (触发帧 == 1)
            {
                播放音效(0);
                特效限位 = true;
                特效限位裕度 = 2f;
                移动次数计数++;

                float 蛤蟆y方向 = 0f;
                if (蛤蟆y方向指令 == 1)
                {
                    蛤蟆y方向 = 2.2f;
                }
                else if (蛤蟆y方向指令 == -1)
                {
                    蛤蟆y方向 = -1.5f;
                }

                水平移动(10f, 45f);
                // The short coroutine moves 0.5 units at speed 10, so it lasts 0.05 s. The longer
                // 3 unit move at speed 30 lasts 0.1 s and starts only for a non-zero vertical
                // offset, as the 0.01 threshold ensures.
                StartCoroutine(斜向移动Coroutine(0.5f, 10f, 蛤蟆y方向));

                if (Mathf.Abs(蛤蟆y方向) > 0.01f)
                {
                    StartCoroutine(斜向移动Coroutine(3f, 30f, 蛤蟆y方向));
                }

                蛤蟆y方向指令 = 0;

                // The box is centred 2 units behind the base along 攻击方向 and is as wide as the
                // enemy search range. Its last argument is the tag that 命中回调 reacts to.
                生成攻击框(new Vector2(特效底座.transform.position.x - 2f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(蛤蟆索敌水平范围, 2.5f), "二技能蛙跳", 绑定角色, this, new float[] { 0, 7 }, 0.15f, 100, 1, "二技能", "击飞", 6f, "空中受击1", "击飞", 8f, "空中受击1", "击飞", 8f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 15f, 6f, "中心吸附", 1f * 攻击方向, 0.1f, 80f, 0.1f, 0f, "单次", 1, 1, "打击", 1, "暂无", "自来也普攻标记");
            }
            if (触发帧 == 2)
            {
                // Frames 2 and 3 set the bounds with a margin of 2 again before spawning their
                // hits.
                特效限位 = true;
                特效限位裕度 = 2f;
                生成攻击框(new Vector2(特效底座.transform.position.x - 2f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(蛤蟆索敌水平范围, 2.5f), "二技能蛙跳", 绑定角色, this, new float[] { 0, 7 }, 0.1f, 120, 1, "二技能", "浮空", 3f, "空中受击1", "击飞", 8f, "空中受击1", "击飞", 8f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 15f, 8f, "中心吸附", 1f * 攻击方向, 0.1f, 45f, 0f, 0f, "单次", 1, 1, "打击", 1, "暂无", "自来也普攻标记");
            }
            if (触发帧 == 3)
            {
                特效限位 = true;
                特效限位裕度 = 2f;
                // The landing effect is placed at the same 2 unit rear offset as the hit box and
                // does not follow the base.
                生成纯特效(通用特效预制体[0], new Vector2(特效底座.transform.position.x - 攻击方向 * 2, 特效底座.transform.position.y), new Vector2(1f, 1f), 攻击方向, "蛤蟆下砸特效", "不跟随", this);
                生成攻击框(new Vector2(特效底座.transform.position.x - 2f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(蛤蟆索敌水平范围, 2.5f), "二技能蛙跳", 绑定角色, this, new float[] { 0, 7 }, 0.1f, 180, 1, "二技能", "击飞", 12f, "空中受击1", "击飞", 12f, "空中受击1", "击飞", 12f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 15f, 8f, "中心吸附", 1f * 攻击方向, 0.1f, 45f, 0.1f, 0f, "单次", 1, 1, "打击", 1, "暂无", "自来也普攻标记");

                播放音效(4);
            }
            if (触发帧 == 4)
            {
                // The cap is checked first, so once three hops are counted the enemy search is
                // skipped and the method returns.
                if (移动次数计数 >= 最大移动次数)
                {
                    特效转阶段("", 0);
                    return;
                }
                if (是否存在可追击敌人())
                {
                    特效转阶段("", 0);
                }
                else
                {
                    特效转阶段("", 0);
                }
            }
        }

        // 二技能骑蛤蟆移动
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "骑蛤蟆移动")
        {
            // Unlike 蛤蟆移动, these frames play no sound on frame 1, count no hop and start no
            // movement. The position comes from the follow step in Update.
            if (触发帧 == 1)
            {
                特效限位 = true;
                特效限位裕度 = 2f;
                生成攻击框(new Vector2(特效底座.transform.position.x - 2f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(蛤蟆索敌水平范围, 2.5f), "二技能蛙跳", 绑定角色, this, new float[] { 0, 7 }, 0.1f, 80, 1, "二技能", "击飞", 6f, "空中受击1", "击飞", 8f, "空中受击1", "击飞", 8f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 15f, 6f, "中心吸附", 1f * 攻击方向, 0.1f, 80f, 0f, 0f, "单次", 1, 1, "打击", 1, "暂无", "自来也普攻标记");
            }

            if (触发帧 == 2)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x - 2f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(蛤蟆索敌水平范围, 2.5f), "二技能蛙跳", 绑定角色, this, new float[] { 0, 7 }, 0.1f, 100, 1, "二技能", "浮空", 3f, "空中受击1", "击飞", 8f, "空中受击1", "击飞", 8f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 15f, 8f, "中心吸附", 1f * 攻击方向, 0.1f, 40f, 0f, 0f, "单次", 1, 1, "打击", 1, "暂无", "自来也普攻标记");
            }

            if (触发帧 == 3)
            {
                生成纯特效(通用特效预制体[0], new Vector2(特效底座.transform.position.x - 攻击方向 * 2, 特效底座.transform.position.y), new Vector2(1f, 1f), 攻击方向, "蛤蟆下砸特效", "不跟随", this);
                生成攻击框(new Vector2(特效底座.transform.position.x - 2f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(蛤蟆索敌水平范围, 2.5f), "二技能蛙跳", 绑定角色, this, new float[] { 0, 7 }, 0.1f, 120, 1, "二技能", "击飞", 10f, "空中受击1", "击飞", 12f, "空中受击1", "击飞", 12f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 15f, 8f, "中心吸附", 1f * 攻击方向, 0.1f, 40f, 0.15f, 0f, "单次", 1, 1, "打击", 1, "暂无", "自来也普攻标记");

                播放音效(4);
            }
            if (触发帧 == 4)
            {
                if (是否骑乘状态)
                {
                    特效转阶段("", 0);
                }
                else
                {
                    特效转阶段("", 0);
                }
            }
        }

        // 二技能蛤蟆待机
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "蛤蟆待机")
        {
            if (触发帧 == 1)
            {
                特效转阶段("", 0);
            }
        }

        // 二技能蛤蟆喷火
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "蛤蟆喷火")
        {
            if (触发帧 == 1)
            {
                // The fire clip checks the hop cap on its first frame instead of its fourth.
                if (移动次数计数 >= 最大移动次数)
                {
                    特效转阶段("", 0);
                    return;
                }
                else
                {
                    特效转阶段("", 0);
                }
            }
        }

        // 二技能蛤蟆吐舌抓取
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "蛤蟆吐舌")
        {
            if (触发帧 == 1)
            {
                // Frame 1 places an 8 wide grab box 4 units ahead. Frame 2 widens it to 18 at 8
                // units ahead. Frame 3 then places a 破抓 attack box over the same area.
                生成抓取框(new Vector2(特效底座.transform.position.x + 4f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(8f, 2f), "蛤蟆吐舌抓取", 绑定角色, this,
                    new float[] { 0, 8 }, 0.12f, 80, 1, "二技能", true, "蛤蟆吐舌抓取", "固定抓取", 2f, "抓取受击1", 1f, "蛤蟆吐舌抓取", 4f * 攻击方向, "暂无", 1, 1, 10f, 20f, 0f, 0f, "单次", 1, 0, "暂无", 1, "暂无", "暂无", "暂无");
            }

            if (触发帧 == 2)
            {
                生成抓取框(new Vector2(特效底座.transform.position.x + 8f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(18f, 2f), "蛤蟆吐舌抓取", 绑定角色, this,
                    new float[] { 0, 8 }, 0.12f, 80, 1, "二技能", true, "蛤蟆吐舌抓取", "固定抓取", 2f, "抓取受击1", 1f, "蛤蟆吐舌抓取", 6f * 攻击方向, "暂无", 1, 1, 10f, 20f, 0f, 0f, "单次", 1, 0, "暂无", 1, "暂无", "暂无", "暂无");
            }

            if (触发帧 == 3)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 8f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(18f, 2f), "蛤蟆吐舌破抓", 绑定角色, this, new float[] { 0, 8 }, 0.08f, 120, 1, "二技能", "击飞", 8f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 8f, "空中受击1", "蛤蟆吐舌抓取", "水平击退", 1, 1, 18f, 10f, "水平吸附", -4f * 攻击方向, 0.1f, 90f, 0.1f, 0f, "单次", 3, 1, "打击", 1, "暂无", "自来也普攻标记");
            }

            if (触发帧 == 4)
            {
                if (移动次数计数 >= 最大移动次数)
                {
                    特效转阶段("", 0);
                    return;
                }
                if (是否存在可追击敌人())
                {
                    特效转阶段("", 0);
                }
                else
                {
                    特效转阶段("", 0);
                }
            }
        }

        // 二技能骑蛤蟆吐舌抓取
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "骑蛤蟆吐舌")
        {
            if (触发帧 == 1)
            {
                // The riding tongue clip repeats the standing one, with { 0, 6 } in place of { 0,
                // 8 }.
                生成抓取框(new Vector2(特效底座.transform.position.x + 4f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(8f, 2f), "蛤蟆吐舌抓取", 绑定角色, this,
                    new float[] { 0, 6 }, 0.12f, 80, 1, "二技能", true, "蛤蟆吐舌抓取", "固定抓取", 2f, "抓取受击1", 1f, "蛤蟆吐舌抓取", 4f * 攻击方向, "暂无", 1, 1, 10f, 20f, 0f, 0f, "单次", 1, 0, "暂无", 1, "暂无", "暂无", "暂无");
            }

            if (触发帧 == 2)
            {
                生成抓取框(new Vector2(特效底座.transform.position.x + 8f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(18f, 2f), "蛤蟆吐舌抓取", 绑定角色, this,
                    new float[] { 0, 6 }, 0.12f, 80, 1, "二技能", true, "蛤蟆吐舌抓取", "固定抓取", 2f, "抓取受击1", 1f, "蛤蟆吐舌抓取", 6f * 攻击方向, "暂无", 1, 1, 10f, 20f, 0f, 0f, "单次", 1, 0, "暂无", 1, "暂无", "暂无", "暂无");
            }

            if (触发帧 == 3)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 8f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(18f, 2f), "蛤蟆吐舌破抓", 绑定角色, this, new float[] { 0, 6 }, 0.08f, 120, 1, "二技能", "击飞", 8f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 8f, "空中受击1", "蛤蟆吐舌抓取", "水平击退", 1, 1, 18f, 10f, "水平吸附", -4f * 攻击方向, 0.1f, 90f, 0.1f, 0f, "单次", 3, 1, "打击", 1, "暂无", "自来也普攻标记");
            }

            // 这一帧转阶段纯粹是为了避免蛤蟆结束技能动作后保持骑乘状态
            if (触发帧 == 5)
            {
                if (是否骑乘状态)
                {
                    特效转阶段("", 0);
                }
                else
                {
                    特效转阶段("", 0);
                    // Setting the count to 2 means the next 蛤蟆移动 frame 1 raises it to 3, which
                    // meets the cap at that hop's frame 4.
                    移动次数计数 = 2;
                }
            }
        }
    }

    /// <summary>
    /// Each new tagged hit with both characters present overwrites the mark target on the bound 自来也
    /// and restarts its timer at 1.5.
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

    /// <summary>
    /// Moves the effect base in a straight line from its position when the coroutine starts to a
    /// point horizontalDistance along 攻击方向 and verticalOffset up.
    /// </summary>
    private IEnumerator 斜向移动Coroutine(float horizontalDistance, float horizontalSpeed, float verticalOffset)
    {
        // Speed is floored at 1 and duration at 0.01, so the loop runs at least once. Example:
        // distance 3 and speed 30 give 0.1 s.
        float duration = Mathf.Max(0.01f, horizontalDistance / Mathf.Max(1f, horizontalSpeed));
        float elapsed = 0f;
        Vector3 start = 特效底座.transform.position;
        Vector3 target = start + new Vector3(horizontalDistance * 攻击方向, verticalOffset, 0f);

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            float t = Mathf.Clamp01(elapsed / duration);
            // The start point is captured once, so any other change to the base position during
            // the run is overwritten each frame.
            特效底座.transform.position = Vector3.Lerp(start, target, t);
            yield return null;
        }

        // Leaves the base exactly on target after the last frame.
        特效底座.transform.position = target;
    }
}
