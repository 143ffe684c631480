/*
 * Drives one attack effect through two entry points: Unity's per-frame Update and the
 * animation-event override B动画事件. B动画事件 reads the name of the clip now playing on layer 0 of 特效动画.
 * Then, for each event number 触发帧, it spawns attack or grab boxes, plays sounds, moves the effect,
 * and shakes, zooms or filters the camera. Several boxes end with a key string that matches a case
 * in 命中回调 or 抓取回调, and those callbacks update 是否触发, 斩杀比例 and 抓取角色. During the 奥义爆炸 clip, 抓取角色 and
 * 抓取下落计时 are filled, and Update uses them to sink grabbed characters for a timed window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 特效动画, 特效底座, 攻击方向, 绑定角色, 是否飞行物, 特效限位 and the spawn helpers are not declared here, so they come
/// from 攻击特效脚本; the four methods below override its members.
/// </summary>
public class 小南特效脚本 : 攻击特效脚本
{

    /// <summary>
    /// The starting 0.05 is never read, because both readers in 命中回调 assign 0.12 or 0.06 just
    /// before comparing health.
    /// </summary>
    private float 斩杀比例 = 0.05f;

    /// <summary>
    /// One-shot latch for hit callbacks. 一技能纸旋风 frame 1 and 纸分身 frames 1 and 2 reset it to false,
    /// and the first matching callback sets it to true, so later hits in the same window skip that
    /// branch.
    /// </summary>
    public bool 是否触发;

    /// <summary>
    /// Holds targets reported by 抓取回调 with key 奥义抓取. 奥义爆炸 frame 1 clears it, and Update reads it.
    /// </summary>
    public List<Character> 抓取角色;

    /// <summary>
    /// Seconds left in the sinking window. 奥义爆炸 frame 2 sets it to 2, and Update counts it down.
    /// </summary>
    public float 抓取下落计时;

    protected override void Update()
    {
        // The base per-frame logic runs first, so anything it does to the effect happens before
        // the grabbed characters are moved this frame.
        base.Update();

        // An empty list or an expired timer skips the loop entirely. Between clips the list keeps
        // its last contents, but nothing moves once the timer is 0 or below.
        if(抓取角色.Count > 0 && 抓取下落计时 > 0)
        {
            for(int i=0; i<抓取角色.Count; i++)
            {
                // Only characters still in the 抓取 hit state and tagged by this ultimate's grab
                // flag are moved. Targets that broke free or were re-grabbed by something else
                // stay where they are.
                if(抓取角色[i].受击状态=="抓取" &&  抓取角色[i].抓取标志 == "小南奥义抓取")
                {
                    // Lowers y by 0.8 units per second of frame time and forces z to 0. Over the
                    // full 2 second window, a target sinks about 0.8 × 2 = 1.6 units.
                    抓取角色[i].角色位置.position = new Vector3(抓取角色[i].角色位置.position.x, 抓取角色[i].角色位置.position.y - Time.deltaTime * 0.8f, 0);
                }
            }
        }

        if(抓取下落计时>0)
        {
            // The countdown runs after the move, so the frame that takes it to 0 or below still
            // moves targets. From the next frame on, both checks fail.
            抓取下落计时 -= Time.deltaTime;
        }
    }


    protected override void B动画事件(int 触发帧)
    { //B通用特效部分

        // GetCurrentAnimatorClipInfo(0) returns an array, and indexing [0] requires a clip to be
        // playing on layer 0. An empty array throws here and in every later branch test.
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "3a特效")
        {
            if(触发帧==1)
            {
                // Starts the effect's horizontal travel before the first box is spawned, so the
                // box follows a base that is already moving.
                水平移动(11, 35);
                是否飞行物 = true;
                特效单次限位(0);

                // The box center is offset by -1.2 × 攻击方向. Facing 1, it sits 1.2 units left of the
                // base; facing -1, it sits 1.2 units to the right.
                生成攻击框(new Vector2(特效底座.transform.position.x-1.2f*攻击方向, 特效底座.transform.position.y),"跟随底座",new Vector2(5.8f,1.5f),"普攻",绑定角色,this,new float[] { 0,5 },0.25f,30,0,"普攻","浮空",1.3f,"空中受击1","僵直",1f,"地面受击1","击飞",5f,"空中受击1","暂无",0,"受击动作","","水平击退",0,1,20,5,"中心吸附",3*攻击方向,0.07f,50,0,0,"暂无",1,1,"打击",7,"暂无","暂无");
            }
            else if (触发帧 == 2)
            {
                // Frames 1, 2 and 21 each call 特效单次限位(0) before their box, while frame 3 does not.
                特效单次限位(0);

                生成攻击框(new Vector2(特效底座.transform.position.x -0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(4, 1.5f), "普攻", 绑定角色, this, new float[] { 0, 5 }, 0.25f, 30, 0, "普攻", "浮空", 1.3f, "空中受击2", "僵直", 1, "地面受击1", "击飞", 5, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 0, 1, 20, 5, "中心吸附", 2 * 攻击方向, 0.07f, 50, 0, 0, "暂无", 1, 1, "打击", 7, "暂无", "暂无");
            }
            else if (触发帧 == 21)
            {
                特效单次限位(0);

                // Same box as frame 2 except the 20 becomes 10, the 2 × 攻击方向 becomes 0, and 0.07
                // becomes 0.1.
                生成攻击框(new Vector2(特效底座.transform.position.x - 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(4, 1.5f), "普攻", 绑定角色, this, new float[] { 0, 5 }, 0.25f, 30, 0, "普攻", "浮空", 1.3f, "空中受击2", "僵直", 1, "地面受击1", "击飞", 5, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 0, 1, 10, 5, "中心吸附", 0 * 攻击方向, 0.1f, 50, 0, 0, "暂无", 1, 1, "打击", 7, "暂无", "暂无");
            }
            else if (触发帧 == 3)
            {
                播放音效(0);
                // The final hit of 3a: the sound plays first, then a larger 5×2 box is spawned,
                // then the screen shakes once.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(5, 2), "普攻", 绑定角色, this, new float[] { 0, 6 }, 0.2f, 60, 0, "普攻", "击飞", 10, "空中受击1", "击飞", 13, "空中受击1", "击飞", 13, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 0, 1, 5, 10, "中心吸附", 0 * 攻击方向, 0.1f, 20, 0.15f, 0, "暂无", 1, 2, "打击", 7, "暂无", "暂无");
                战斗通用事件.Instance.屏幕抖动("",1);
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "空中1a特效")
        {
            if (触发帧 == 1)
            {
                是否飞行物 = true;
                水平移动(18, 65);
                // Sets the projectile flag and travel before spawning one wide 9.5×1.5 box that
                // carries the 单次 option and is placed 0.5 units ahead in the facing direction.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0.5f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(9.5f, 1.5f), "一技能", 绑定角色, this, new float[] { 0, 6.5f }, 0.3f, 120, 0, "普攻", "击飞", 10, "空中受击2", "击飞", 13, "空中受击2", "暂无", 13, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 0, 1, 18, 8, "暂无", 4 * 攻击方向, 0.15f, 60, 0.05f, 0, "单次", 1, 1, "自定义", 0, "暂无", "暂无");
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "空中2a特效")
        {
            if (触发帧 == 1)
            {
                // In 空中2a the shake comes one event before the damage box of frame 2, rather than
                // together with it.
                战斗通用事件.Instance.屏幕抖动("", 1);
            }
            else if (触发帧 == 2)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(18, 1.5f), "普攻", 绑定角色, this, new float[] { 0, 10 }, 0.15f, 140, 0, "普攻", "击飞", 9, "空中受击1", "击飞", 12, "空中受击1", "击飞", 12, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 0, 1, 15, 10, "暂无", 0 * 攻击方向, 0.1f, 20, 0.1f, 0, "单次", 1, 1, "自定义", 0, "暂无", "暂无");
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "空中3a特效")
        {
            if (触发帧 == 1)
            {
                是否飞行物 = true;
                水平移动(20, 65);
                生成攻击框(new Vector2(特效底座.transform.position.x + 0.5f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(9.5f, 1.5f), "一技能", 绑定角色, this, new float[] { 0, 8 }, 0.3f, 120, 0, "普攻", "击飞", 11, "空中受击2", "击飞", 14, "空中受击2", "暂无", 14, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 0, 1, 18, 7, "暂无", 4 * 攻击方向, 0.15f, 30, 0.15f, 0, "两次", 2, 1, "自定义", 0, "暂无", "暂无");
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "空中4a特效")
        {
            if (触发帧 == 1)
            {
                // Sets 特效限位 directly, whereas other clips call 特效单次限位(0).
                特效限位 = true;

            }
            else if (触发帧 == 2)
            {
                // Frame 2 spawns two boxes at the same point in one event. The wider 24×3.2 box
                // passes 0 where the second box passes 80, and uses 纯吸附 modes. The smaller 19×2
                // box carries the 一技能标记 key.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(24, 3.2f), "普攻", 绑定角色, this, new float[] { 0, 8 }, 0.15f, 0, 0, "普攻", "纯吸附", 2.5f, "空中受击1", "纯吸附", 8, "空中受击1", "纯吸附", 8, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 2, 1, 5, 5, "中心吸附", 0 * 攻击方向, 0.1f, 15, 0, 0, "暂无", 1, 1, "自定义", 0, "暂无", "暂无");
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(19, 2f), "普攻", 绑定角色, this, new float[] { 0, 8 }, 0.15f, 80, 0, "普攻", "浮空", 2.5f, "空中受击1", "击飞", 8, "空中受击1", "击飞", 8, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 0, 1, 5, 5, "中心吸附", 0 * 攻击方向, 0.13f, 30, 0, 0, "暂无", 1, 1, "自定义", 0, "暂无", "一技能标记");
            }
            else if (触发帧 == 3)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(18, 2f), "普攻", 绑定角色, this, new float[] {0, 8 }, 0.2f, 160, 0, "普攻", "击飞", 13, "空中受击1", "击飞", 15, "空中受击1", "击飞", 15, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 0, 1, 5, 10, "暂无", 0 * 攻击方向, 0.15f, 60, 0.15f, 0, "暂无", 1, 2, "自定义", 0, "暂无", "一技能标记");

                // The closing hit of 空中4a also carries 一技能标记, so both of its damaging boxes can
                // place the marker.
                战斗通用事件.Instance.屏幕抖动("", 2);
            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "组合技纸球")
        {
            if (触发帧 == 1)
            {
                特效单次限位(0);
            }
            else if(触发帧==2)
            {
                战斗通用事件.Instance.屏幕抖动("",2);
                战斗通用事件.Instance.屏幕抖动("",2);

                // Two shakes are queued back to back. The grab box uses 不跟随, so it stays where it
                // was spawned instead of tracking the base, and it uses the flag 小南组合技抓取.
                生成抓取框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(6, 2f), "奥义", 绑定角色, this, new float[] { 0, 7}, 0.2f, 100, 2, "一技能", true, "小南组合技抓取", "固定抓取", 1.7f, "抓取受击1", 5.5f, "小南组合技抓取", 0 * 攻击方向, "暂无",2, 1, 10, 20, 0, 0, "暂无",1, 1, "自定义", 0, "闪白", "一技能标记", "暂无");
            }
            else if (触发帧 == 3)
            {
                播放音效(1);
                // The follow-up box passes 小南组合技抓取, the same flag string the frame 2 grab box
                // used.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(6, 2f), "一技能", 绑定角色, this, new float[] { 0, 8 }, 0.2f, 100, 1, "一技能", "击飞", 8, "空中受击1", "击飞", 12, "空中受击1", "击飞", 12, "空中受击1", "击飞", 13, "空中受击1", "小南组合技抓取", "水平击退", 1, 1, 5, 15, "暂无", 0 * 攻击方向, 0.15f, 60, 0.2f, 0, "定格", 1, 0, "打击", 7, "暂无", "一技能标记");

            }


        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "组合技")
        {
            if (触发帧 == 1)
            {
                特效单次限位(0);
            }
            else if (触发帧 == 11)
            {
                // The int overload of Random.Range excludes its max, so 音效编号 is 0 to 3 and sounds
                // 2 to 5 each have a one in four chance.
                int 音效编号 = UnityEngine.Random.Range(0,4);

                if(音效编号 == 0)
                {
                    播放音效(2);
                }
                else if(音效编号 == 1)
                {
                    播放音效(3);
                }
                else if(音效编号 == 2)
                {
                    播放音效(4);
                }
                else
                {
                    播放音效(5);
                }
            }
            else if (触发帧 == 2)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                // The shake and the first 20×3 box fire together, and the box carries the 一技能标记
                // key.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 3f), "一技能", 绑定角色, this, new float[] { 0, 14}, 0.2f, 100, 1, "一技能", "浮空", 3.5f, "空中受击1", "击飞", 10, "空中受击1", "击飞", 10, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 5, 15, "中心吸附", 0 * 攻击方向, 0.12f, 20, 0.05f, 0, "暂无", 1, 1, "自定义", 0, "暂无", "一技能标记");
            }
            else if (触发帧 == 3)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(20, 3f), "一技能", 绑定角色, this, new float[] { 0, 14 }, 0.2f, 100, 1, "一技能", "击飞", 12, "空中受击2", "击飞", 12, "空中受击2", "击飞", 12, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 5, 15, "暂无", 0 * 攻击方向, 0.15f, 60, 0.2f, 0, "定格", 1, 2, "自定义", 0, "闪白", "一技能标记");

                // Calls 反色 on the RadialBlur component of the main camera. If that camera has no
                // such component, GetComponent returns null and this call throws.
                Camera.main.GetComponent<RadialBlur>().反色(0.4f);
            }


        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "一技能纸轮")
        {
            if (触发帧 == 1)
            {
                播放音效(0);
                是否飞行物 = true;
                特效限位 = true;
                // The first frame sets the projectile flag and 特效限位, starts travel (18, 38), and
                // spawns the first box of the paper wheel.
                水平移动(18, 38);
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(8, 2f), "一技能", 绑定角色, this, new float[] { 0, 7 }, 0.2f, 80, 1, "一技能", "浮空", 2.3f, "空中受击2", "击飞", 6, "空中受击2", "击飞", 6, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 35, 5, "中心吸附", 4 * 攻击方向, 0.15f, 60, 0, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能标记");

                
            }
            else if (触发帧 == 12)
            {
                播放音效(0);
            }
            else if (触发帧 == 2)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(9, 2f), "一技能", 绑定角色, this, new float[] { 0, 7 }, 0.2f, 80, 1, "一技能", "浮空", 2.3f, "空中受击2", "击飞", 6, "空中受击2", "击飞", 6, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 35, 5, "中心吸附", 3 * 攻击方向, 0.15f, 60, 0, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能标记");
            }
            else if (触发帧 == 21)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(9f, 2f), "一技能", 绑定角色, this, new float[] { 0, 7 }, 0.2f, 80, 1, "一技能", "浮空", 2.3f, "空中受击2", "击飞", 6, "空中受击2", "击飞", 6, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 5, "中心吸附", 0 * 攻击方向, 0.15f, 60, 0, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能标记");
            }
            else if (触发帧 == 22)
            {
                // Reverses the facing so the wheel travels back toward where it came from. Later
                // boxes read the new sign through 攻击方向.
                攻击方向 *= -1;

                // The base rotation is matched to the new direction by assigning raw quaternion
                // components. A direction other than 1 or -1 leaves the rotation unchanged.
                if(攻击方向 == -1)
                {
                    特效底座.transform.rotation = new Quaternion(0, 180, 0, 0);
                }
                else if(攻击方向 == 1)
                {
                    特效底座.transform.rotation = new Quaternion(0, 0, 0, 0);
                }

                // Restarts travel with (13, 30) after the flip, so the return leg uses the
                // reversed direction.
                水平移动(13, 30);
            }
            else if (触发帧 == 13)
            {
                播放音效(1);
            }
            else if (触发帧 == 3)
            {
                // The last wheel hit passes 200 where earlier hits passed 80 and uses 击飞 for all
                // three states. Its offset argument of 1.5 × 攻击方向 follows the flipped direction.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(9, 2f), "一技能", 绑定角色, this, new float[] { 0, 7.5f }, 0.2f, 200, 1, "一技能", "击飞", 14, "空中受击1", "击飞", 16, "空中受击1", "击飞", 16, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.15f, 60, 0.2f, 0, "单次", 1, 2, "自定义", 0, "暂无", "一技能标记");
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "一技能纸旋风")
        {
            if(触发帧 == 1)
            {
                // Re-arms the latch at the start of every cyclone, so 一技能旋风命中 can fire once per
                // cast.
                是否触发 = false;
                是否飞行物 = true;
                特效限位 = true;
                水平移动(20, 30);
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(6.5f, 2f), "一技能", 绑定角色, this, new float[] { 0, 9 }, 0.2f, 100, 1, "一技能", "浮空", 3.5f, "空中受击2", "击飞", 6, "空中受击2", "击飞", 6, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 35, 5, "中心吸附", 3 * 攻击方向, 0.15f, 60, 0, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能标记");
            }
            else if (触发帧 == 2)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(7.5f, 2.4f), "一技能", 绑定角色, this, new float[] { 0, 9 }, 0.2f, 100, 1, "一技能", "浮空", 3.5f, "空中受击2", "击飞", 6, "空中受击2", "击飞", 6, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 35, 5, "中心吸附", 3 * 攻击方向, 0.15f, 60, 0, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能标记");
            }
            else if (触发帧 == 21)
            {
                // This is the only box in the file keyed 一技能旋风命中. Hits from the cyclone's other
                // boxes go through the 一技能标记 branch instead.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(7.5f, 2.4f), "一技能", 绑定角色, this, new float[] { 0, 9 }, 0.2f, 100, 1, "一技能", "浮空", 3.5f, "空中受击2", "击飞", 6, "空中受击2", "击飞", 6, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 5, "中心吸附", 0 * 攻击方向, 0.15f, 60, 0, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能旋风命中");
            }
            else if (触发帧 == 22)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(7.5f, 2.4f), "一技能", 绑定角色, this, new float[] { 0, 9 }, 0.2f, 100, 1, "一技能", "浮空", 3.5f, "空中受击2", "击飞", 6, "空中受击2", "击飞", 6, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 5, "中心吸附", 0 * 攻击方向, 0.15f, 60, 0, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能标记");
            }
            else if (触发帧 == 3)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(8, 2.4f), "一技能", 绑定角色, this, new float[] { 0, 9 }, 0.2f, 200, 1, "一技能", "击飞", 14, "空中受击1", "击飞", 16, "空中受击1", "击飞", 16, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 1.5f * 攻击方向, 0.15f, 60, 0.2f, 0, "单次", 1, 1, "自定义", 0, "暂无", "一技能标记");

            }


        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "二技能起爆符")
        {
            if (触发帧 == 1)
            {
                是否飞行物 = true;
                // Marks the talisman as a projectile with 特效限位 set, and spawns no box until frame
                // 2.
                特效限位 = true;
            }
            else if (触发帧 == 2)
            {
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(7, 2f), "二技能", 绑定角色, this, new float[] { 0, 6 }, 0.2f, 80, 1, "二技能", "击飞", 5, "空中受击1", "击飞", 8, "空中受击1", "击飞", 8, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 5, 15, "暂无", 4 * 攻击方向, 0.15f, 60, 0.05f, 0, "单次", 1, 0, "打击", 7, "暂无", "暂无");
            }
            else if (触发帧 == 3)
            {
                // The detonation plays sound 6, queues two shakes, then spawns an 8×2 box slightly
                // larger than the frame 2 box.
                播放音效(6);
                战斗通用事件.Instance.屏幕抖动("", 2);
                战斗通用事件.Instance.屏幕抖动("", 2);
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(8, 2f), "二技能", 绑定角色, this, new float[] { 0, 7 }, 0.2f, 80, 1, "二技能", "击飞", 14, "空中受击1", "击飞", 16, "空中受击1", "击飞", 16, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 5, 15, "暂无", 4 * 攻击方向, 0.15f, 60, 0.15f, 0, "暂无", 1, 1, "打击", 7, "暂无", "暂无");

            }

        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义滤镜")
        {
            if (触发帧 == 1)
            {
                战斗通用事件.Instance.屏幕抖动("", 2);
                战斗通用事件.Instance.屏幕抖动("", 2);

                // The ultimate's grab box is centered 15 units ahead of the base in the facing
                // direction and covers 34×6. It does not follow the base.
                生成抓取框(new Vector2(特效底座.transform.position.x + 15 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(34, 6f), "奥义", 绑定角色, this, new float[] { 0, 12 }, 0.2f, 200, 2, "奥义", true,"小南奥义抓取","固定抓取",20,"抓取受击1",3,"小南奥义抓取",0,"暂无",2, 1, 10, 20, 0, 0, "暂无",1,1,"暂无",1,"闪白","暂无","暂无");

            }
            else if (触发帧 == 2)
            {
                // Spawns prefab 技能预制体[1] at the same point 15 units ahead, under the name 奥义爆炸,
                // which matches the clip name of the next branch.
                绑定角色.生成攻击特效(绑定角色.技能预制体[1], new Vector2(特效底座.transform.position.x + 15 * 攻击方向, 特效底座.transform.position.y), new Vector2(1, 1), 攻击方向, "奥义爆炸", 绑定角色, 归属, "暂无", 0);

            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "奥义爆炸")
        {
            if (触发帧 == 1)
            {
                // The list is emptied before the grab box is spawned, so it holds only targets
                // caught by this explosion.
                抓取角色.Clear();
                特效单次限位(0);

                // The final argument 奥义抓取 is the key 抓取回调 checks before adding a target to 抓取角色.
                生成抓取框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(34, 6f), "奥义", 绑定角色, this, new float[] { 0, 25 }, 0.2f, 100, 2, "奥义", true, "小南奥义抓取", "固定抓取", 9, "下落", 3, "小南奥义抓取", 3 * 攻击方向, "暂无", 2, 1, 10, 20, 0, 0, "暂无",1,0,"暂无",1,"闪白","暂无","奥义抓取");
            }
            else if (触发帧 == 2)
            {
                // Starts the 2 second window during which Update sinks grabbed targets.
                抓取下落计时 = 2;
                // The close-up is centered 10 units above the base. Frame 5 later calls 镜头恢复 to
                // undo it.
                战斗通用事件.Instance.镜头特写不限位(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y+10), 100, 6, 2, 60);
            }
            else if (触发帧 == 3)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                Camera.main.GetComponent<RadialBlur>().径向模糊(2, 2.5f);

            }
            else if (触发帧 == 4)
            {
                // Picks sound 2 when MyTools.生成随机数(0, 1) returns 0, and sound 3 for any other
                // result.
                if(MyTools.生成随机数(0, 1)==0)
                {
                    播放音效(2);
                }
                else
                {
                    播放音效(3);
                }
            }
            else if (触发帧 == 21)
            {
                战斗通用事件.Instance.屏幕抖动("", 1);
                战斗通用事件.Instance.屏幕抖动("", 1);
                // This box passes 小南奥义抓取, the same flag string as the grab, along with two shakes.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(34, 6f), "奥义", 绑定角色, this, new float[] { 0, 20 }, 0.2f, 180, 1, "奥义", "浮空", 8.5f, "空中受击1", "击飞", 10, "空中受击1", "击飞", 10, "空中受击1", "击飞", 6, "空中受击1", "小南奥义抓取", "水平击退", 1, 1, 2, 15, "暂无", 0, 0.1f, 50 , 0.1f, 0, "暂无", 1, 2, "打击", 7, "暂无", "暂无");

            }
            else if (触发帧 == 22)
            {
                // Spawns the filter prefab 技能预制体[2] at the main camera's x and y, then blurs the
                // screen and shakes it for the final hit.
                绑定角色.生成纯特效(绑定角色.技能预制体[2],new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y), new Vector2(1, 1), 攻击方向, "奥义水面滤镜", "暂无",绑定角色);
                Camera.main.GetComponent<RadialBlur>().径向模糊(3, 1.2f);
                战斗通用事件.Instance.屏幕抖动("", 1);

                // The finishing 36×7 box is the largest in the file and uses the 定格 option.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(36, 7f), "奥义", 绑定角色, this, new float[] { 0, 25 }, 0.2f, 200, 1, "奥义", "击飞", 18, "空中受击1", "击飞", 20, "空中受击1", "击飞", 20, "空中受击1", "暂无", 16, "空中受击1", "", "水平击退", 1, 1, 3, 15, "暂无", 0, 0.1f, 50, 0.25f, 0, "定格", 1, 2, "打击", 4, "暂无", "暂无");

            }
            else if (触发帧 == 5)
            {
                // Restores the camera after the close-up started at frame 2.
                战斗通用事件.Instance.镜头恢复();


            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "纸分身")
        {
            if (触发帧 == 1)
            {
                特效单次限位(0);
                是否触发 = false;
                // This box uses 检测 modes and passes 0 where damaging boxes pass a positive number.
                // Its 纸分身检测 key makes the first target found switch the effect's stage through
                // 命中回调.
                生成攻击框(new Vector2(特效底座.transform.position.x + 6.5f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(17, 2f), "傀儡术", 绑定角色, this, new float[] { 0, 7 }, 0.2f, 0, 2, "秘卷", "检测", 0, "空中受击1", "检测", 0, "地面受击1", "检测", 0, "地面受击2", "暂无", 0, "受击动作", "", "暂无", 2, 1, 1, 15, "暂无", 0 * 攻击方向, 0.1f, 10, 0, 0, "单次", 1, 0, "暂无", 0, "暂无","纸分身检测");
            }
            else if (触发帧 == 2)
            {
                // Resets the latch again, so a detection hit arriving after frame 2 can still
                // switch the stage once.
                是否触发 = false;
            }
            else if (触发帧 == 3)
            {
                播放音效(7);
                水平移动(14, 50);
                // The dash box starts travel (14, 50) and carries 纸分身命中, which adds to the owner's
                // charge on each hit callback.
                生成攻击框(new Vector2(特效底座.transform.position.x - 1 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(8, 2f), "傀儡术", 绑定角色, this, new float[] { 0, 8 }, 0.2f, 100, 1, "秘卷", "浮空", 3, "空中受击2", "僵直", 1.2f, "地面受击1", "浮空", 3, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 12, 5, "水平吸附", 6 * 攻击方向, 0.15f, 40, 0, 0, "单次", 1, 0, "暂无", 0, "暂无", "纸分身命中");
            }
            else if (触发帧 == 31)
            {
                特效单次限位(0);
                播放音效(6);
            }
            else if (触发帧 == 41)
            {
                特效单次限位(0);
                生成攻击框(new Vector2(特效底座.transform.position.x - 1 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(8, 2f), "傀儡术", 绑定角色, this, new float[] { 0, 7 }, 0.2f, 100, 1, "秘卷", "浮空", 2, "空中受击2", "僵直", 1.2f, "地面受击2", "浮空", 2, "空中受击2", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 12, 8, "水平吸附", 3 * 攻击方向, 0.15f, 40, 0, 0, "单次", 1, 0, "暂无", 0, "暂无", "纸分身命中");
            }
            else if (触发帧 == 42)
            {
                特效单次限位(0);
                // The closing 12×2.2 box also carries 纸分身命中. Across frames 3, 41 and 42, three
                // hits add 3 × 0.3 = 0.9 to the charge.
                生成攻击框(new Vector2(特效底座.transform.position.x + 0 * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(12, 2.2f), "傀儡术", 绑定角色, this, new float[] { 0, 7}, 0.2f, 200, 1, "秘卷", "击飞", 14, "空中受击1", "击飞", 16, "空中受击1", "击飞", 16, "空中受击1", "暂无", 0, "受击动作", "", "水平击退", 1, 1, 15, 10, "暂无", 0 * 攻击方向, 0.15f, 20, 0.15f, 0, "单次", 1, 1, "暂无", 0, "暂无", "纸分身命中");
            }


        }

    }

    /// <summary>
    /// Dispatches on the key string a box was spawned with. 特效绑定角色 is not read here, and only 命中目标
    /// and the fields are used.
    /// </summary>
    public override void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
        // The cyclone branch runs only while the latch is false and sets it at once. A second hit
        // in the same cast therefore falls through to no branch, because its key matches no other
        // case.
        if (回调效果 == "一技能旋风命中"&&是否触发==false)
        {
            是否触发 = true;
            // On the first cyclone hit, the effect starts a short new horizontal movement with (3,
            // 20).
            水平移动(3, 20);
            
            // Targets other than the two global player instances get the higher ratio. For
            // example, with 总血量 1000, any other target qualifies at 当前血量 ≤ 120, while either
            // player instance qualifies at ≤ 60.
            if(命中目标!=全局管理脚本.Instance.己方角色实例 && 命中目标!=全局管理脚本.Instance.敌方角色实例)
            {
                斩杀比例 = 0.12f;
            }
            else
            {
                斩杀比例 = 0.06f;
            }

            // This needs health at or under the threshold, 霸体等级 below 3, and no child named
            // 小南标记特效(Clone). Through Unity's implicit bool, Find(...) == false is true only when
            // no such child exists.
            if (命中目标.当前血量 <= 命中目标.总血量 * 斩杀比例 && 命中目标.霸体等级 < 3 &&命中目标.底座位置.Find("小南标记特效(Clone)") == false)
            {
                // Spawns prefab 技能预制体[3] at the target's base with the 跟随底座 option and the target
                // as owner, so the 纸人 effect belongs to the hit character.
                命中目标.生成纯特效(绑定角色.技能预制体[3], new Vector2(命中目标.底座位置.position.x, 命中目标.底座位置.position.y),new Vector2(1,1),攻击方向,"纸人","跟随底座",命中目标);
            }
        }
        else if (回调效果 == "纸分身检测"&&是否触发==false)
        {
            是否触发 = true;
            // Any hit with the detection key switches the effect's stage through 特效转阶段 with 107,
            // once per latch reset.
            特效转阶段("", 107);
        }
        else if (回调效果 == "纸分身命中")
        {
            // Each hit callback adds 0.3 seconds to the owner's 秘卷充能计时, with no latch, so every
            // callback counts.
            绑定角色.秘卷充能计时 += 0.3f;

        }
        else if (回调效果 == "一技能标记")
        {
            // Same health check and marker spawn as the cyclone branch, but with no latch and no
            // movement, so every hit with this key re-checks the target.
            if (命中目标 != 全局管理脚本.Instance.己方角色实例 && 命中目标 != 全局管理脚本.Instance.敌方角色实例)
            {
                斩杀比例 = 0.12f;
            }
            else
            {
                斩杀比例 = 0.06f;
            }

            if (命中目标.当前血量 <= 命中目标.总血量 * 斩杀比例 && 命中目标.霸体等级 < 3 && 命中目标.底座位置.Find("小南标记特效(Clone)") == false)
            {
                命中目标.生成纯特效(绑定角色.技能预制体[3], new Vector2(命中目标.底座位置.position.x, 命中目标.底座位置.position.y), new Vector2(1, 1), 攻击方向, "纸人", "跟随底座", 命中目标);
            }
        }
    }
    /// <summary>
    /// Only the 奥义抓取 key is handled. Any other grab key is ignored.
    /// </summary>
    public override void 抓取回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {
        if (回调效果 == "奥义抓取")
        {
            // Adds each reported target as it arrives. Update later filters these entries by hit
            // state and grab flag before moving them.
            抓取角色.Add(命中目标);
        }


    }


}
