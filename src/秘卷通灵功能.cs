/*
 * Runs named scroll (秘卷) and summon (通灵) actions for a Character: each call matches a name string
 * in an if/else chain, then starts a cooldown or spends a charge, spawns effect prefabs loaded
 * from Resources at offsets mirrored by the character's facing, and sometimes plays a sound.
 * Separate entry points handle hit-triggered variants and set up the charge fields for the four
 * charge-based scrolls. Two squad methods swap the active member by rotating
 * 战斗通用事件.Instance.无尽小队登场顺序 and copying health, 奥义 points and one cooldown to the incoming member.
 * Timed stat buffs are coroutines on this component that add a value, wait, then subtract the same
 * value. Other code reaches all of this through the static Instance, which Awake fills.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class  秘卷通灵功能 : MonoBehaviour
{
    /// <summary>
    /// Global access point; it stays null until the first instance's Awake runs, so calls made
    /// before then through Instance fail.
    /// </summary>
    public static 秘卷通灵功能 Instance { get; private set; } 
    void Awake()
    {
        // The first instance to wake keeps the slot; a later one destroys its whole GameObject, so
        // any other components on that object go with it.
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
        }
    }

    /// <summary>
    /// Sets the charge fields only for 水牢术, 鬼灯笼, 粽子 and 传送门; any other name leaves the character
    /// untouched and opens no charge UI. The matching branches in 秘卷 spend these charges instead of
    /// starting the 秘卷 cooldown.
    /// </summary>
    public void  充能秘卷初始化(string 秘卷名称 , Character 绑定角色, string 角色名称)
    {
        if (秘卷名称 == "水牢术")
        {
             // 水牢术 starts one short of its total (1 of 2); 鬼灯笼 and 粽子 start at 2 of 3, while 传送门
             // starts full at 2 of 2.
             绑定角色.当前秘卷充能点 = 1 ;
             绑定角色.总秘卷充能点 = 2;
             绑定角色.秘卷充能总时间 = 22f;
             绑定角色.开启秘卷充能 = true ;
            // Each branch calls 充能点开启 as its last step, after all four charge fields have been
            // assigned.
            显示UI脚本.Instance.充能点开启(绑定角色);
        }
        else if (秘卷名称 == "鬼灯笼")
        {
            绑定角色.当前秘卷充能点 = 2 ;
            绑定角色.总秘卷充能点 = 3 ;
            绑定角色.秘卷充能总时间 = 16f;
            绑定角色.开启秘卷充能 = true ;
            显示UI脚本.Instance.充能点开启(绑定角色);

        }
        else if (秘卷名称 == "粽子")
        {
            绑定角色.当前秘卷充能点 = 2 ;
            绑定角色.总秘卷充能点 = 3;
            绑定角色.秘卷充能总时间 = 18f;
            绑定角色.开启秘卷充能 = true ;
            显示UI脚本.Instance.充能点开启(绑定角色);
        }
        else if (秘卷名称 == "传送门")
        {
            绑定角色.当前秘卷充能点 = 2 ;
            绑定角色.总秘卷充能点 = 2;
            绑定角色.秘卷充能总时间 = 18f;
            绑定角色.开启秘卷充能 = true ;
            显示UI脚本.Instance.充能点开启(绑定角色);
        }
    }

    /// <summary>
    /// Runs the active scroll named by 秘卷名称. Every branch except 禁用 and the four charge-based names
    /// calls 技能冷却("秘卷", seconds) before spawning anything; a name with no branch does nothing.
    /// Horizontal offsets are multiplied by 攻击方向.x and the same value, cast to int, is passed as
    /// the facing, so a character facing left gets every effect mirrored.
    /// </summary>
    public void  秘卷(string 秘卷名称 , Character 绑定角色, string 角色名称)
    {
        //因陀罗
        if (秘卷名称 == "查克拉")
        {
            // Besides the cooldown this branch grants 2 奥义 points straight away and spawns only a
            // 生成纯特效 effect, which is given the 不跟随 mode rather than an owner-side attack spawn.
            绑定角色.技能冷却("秘卷", 20f);
            绑定角色.当前奥义点数 += 2 ;
            绑定角色.生成纯特效(Resources.Load<GameObject>("查克拉"), new Vector2(绑定角色.底座位置.position.x,
            绑定角色.底座位置.position.y + 1.5f), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "查克拉", "不跟随", 绑定角色);
            播放音效(Resources.Load<AudioClip>("查克拉"), 1f);
        }
        else if (秘卷名称 == "禁用")
        {
            // Only a 999-second cooldown is set; no effect or sound is produced.
            绑定角色.技能冷却("秘卷", 999f);
        }
        else if (秘卷名称 == "雷电击")
        {
            绑定角色.技能冷却("秘卷", 15f);
            // Example of the mirroring: with 底座位置.x = 10, facing +1 spawns at 13, facing −1 at 7;
            // y stays at the base.
            绑定角色.生成攻击特效(Resources.Load<GameObject>("雷电击"), new Vector2(绑定角色.底座位置.position.x + 3f * 绑定角色.攻击方向.x, 
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "雷电击", 绑定角色,
            绑定角色.角色归属, "暂无", 0);
        }
        else if (秘卷名称 == "霸体")
        {
            绑定角色.技能冷却("秘卷", 30f);
            绑定角色.霸体(4.5f);
            播放音效(Resources.Load<AudioClip>("霸体"), 1f);
        }
        else if (秘卷名称 == "散")
        {
             绑定角色.技能冷却("秘卷", 23f);
             绑定角色.生成攻击特效(Resources.Load<GameObject>("散"), new Vector2(绑定角色.底座位置.position.x, 
             绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "散", 绑定角色,
             绑定角色.角色归属, "暂无", 0);

            // Besides the attack effect, 散 removes the character's 负面效果脚本 component if one is
            // present; GetComponent runs twice, once to test and once to destroy.
            if (绑定角色.GetComponent<负面效果脚本>())
            {
                Destroy(绑定角色.GetComponent<负面效果脚本>());
            }

        }
        else if (秘卷名称 == "水牢术")
        {
            // Spends one charge instead of starting a cooldown; this method does not itself
            // compare 当前秘卷充能点 with zero before decrementing.
            绑定角色.当前秘卷充能点 -- ;
            绑定角色.生成攻击特效(Resources.Load<GameObject>("水牢术"), new Vector2(绑定角色.底座位置.position.x + 4f*绑定角色.攻击方向.x , 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "水牢术", 绑定角色, 绑定角色.角色归属, "暂无", 0);
            播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        else if (秘卷名称 == "怒")
        {
            绑定角色.技能冷却("秘卷", 26f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("怒"), new Vector2(绑定角色.底座位置.position.x,  绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int) 绑定角色.攻击方向.x, "怒" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
             // Adds a 20% damage bonus for 6 seconds through 秘卷通灵加攻击, so the bonus is removed by a
             // coroutine on this component rather than on the character.
             秘卷通灵加攻击(0.2f, 6f, 绑定角色);
        }
        else if (秘卷名称 == "子弹")
        {
            绑定角色.技能冷却("秘卷", 19f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("子弹"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x, 
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "子弹", 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        else if (秘卷名称 == "时空间")
        {
            // The 时空间强化 entry in 特殊标志位表 picks the branch: without it a 20 s cast does a 12-unit
            // 水平瞬移; with it a 25 s cast does 四面瞬移(12f, 2f) and consumes the flag.
            if ( ! 绑定角色.特殊标志位表.Contains("时空间强化"))
            {
                 绑定角色.技能冷却("秘卷", 20f); 
                 绑定角色.生成攻击特效(Resources.Load<GameObject>("时空间"), new Vector2(绑定角色.底座位置.position.x + 0f * 绑定角色.攻击方向.x, 绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "时空间", 绑定角色, 绑定角色.角色归属,"暂无", 0);
                 // The shrink effect is spawned before the move call and the grow effect after it,
                 // each reading 底座位置 at that moment; keeping that order is what places one at the
                 // departure point and one at the arrival point.
                 绑定角色.生成纯特效(Resources.Load<GameObject>("时空间特效"), new Vector2(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y + 2f), new Vector2(1, 1),
                   (int)绑定角色.攻击方向.x, "时空间特效缩小", "不跟随", 绑定角色);
                 绑定角色.水平瞬移(12f);
                 播放音效(Resources.Load<AudioClip>("时空间插镖位移"), 1f);
                 绑定角色.生成纯特效(Resources.Load<GameObject>("时空间特效"), new Vector2(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y + 2f), new Vector2(1, 1),
                   (int)绑定角色.攻击方向.x, "时空间特效放大", "不跟随", 绑定角色);
            }
            else
            {
                 绑定角色.技能冷却("秘卷", 25f); 
                 // Removing the flag here means the next cast falls back to the plain branch
                 // unless something adds 时空间强化 again.
                 绑定角色.特殊标志位表.Remove("时空间强化");
                 绑定角色.生成纯特效(Resources.Load<GameObject>("时空间特效"), new Vector2(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y + 2f), new Vector2(1, 1),
                   (int)绑定角色.攻击方向.x, "时空间特效缩小", "不跟随", 绑定角色);
                 绑定角色.四面瞬移(12f,2f);
                 播放音效(Resources.Load<AudioClip>("时空间不插镖位移"), 1f);
                 绑定角色.生成纯特效(Resources.Load<GameObject>("时空间特效"), new Vector2(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y + 2f), new Vector2(1, 1),
                   (int)绑定角色.攻击方向.x, "时空间特效放大", "不跟随", 绑定角色);      
            }
        }
        else if (秘卷名称 == "复")
        {
            绑定角色.技能冷却("秘卷", 25f);
            绑定角色.生成纯特效(Resources.Load<GameObject>("查克拉"), new Vector2(绑定角色.底座位置.position.x, 绑定角色.底座位置.position.y), 
            new Vector2(1, 1), (int)绑定角色.攻击方向.x, "复" , "跟随角色", 绑定角色);
            // Each of the three timers drops by 6 s and is clamped to [0.1, 99]: 10 becomes 4,
            // while 4 or 0 both become 0.1 rather than going negative.
            绑定角色.一技能冷却计时 = Mathf.Clamp( 绑定角色.一技能冷却计时 - 6f,0.1f,99f );
            绑定角色.二技能冷却计时 = Mathf.Clamp( 绑定角色.二技能冷却计时 - 6f,0.1f,99f );
            绑定角色.奥义冷却计时 = Mathf.Clamp( 绑定角色.奥义冷却计时 - 6f,0.1f,99f );
            播放音效(Resources.Load<AudioClip>("查克拉"), 1f);
        }

        //大筒木一式(佩恩)
        else if (秘卷名称 == "火炎阵")
        {
            绑定角色.技能冷却("秘卷", 25f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("火炎阵"), new Vector2(绑定角色.底座位置.position.x, 绑定角色.底座位置.position.y),
            new Vector2(1, 1), (int)绑定角色.攻击方向.x, "火炎阵" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        else if (秘卷名称 == "反")
        {
             绑定角色.技能冷却("秘卷", 22f);
             绑定角色.生成攻击特效(Resources.Load<GameObject>("反"), new Vector2(绑定角色.底座位置.position.x,绑定角色.角色位置.position.y + 2), 
             new Vector2(1,1), (int)绑定角色.攻击方向.x, "反", 绑定角色, 绑定角色.角色归属, "暂无", 0); 
             播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        else if (秘卷名称 == "风杀阵")
        {
            绑定角色.技能冷却("秘卷", 25f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("风杀阵"), new Vector2(绑定角色.底座位置.position.x + 1.5f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
            new Vector2(1, 1), (int)绑定角色.攻击方向.x, "风杀阵", 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        else if (秘卷名称 == "豪火矢")
        {
            绑定角色.技能冷却("秘卷", 20f);
            // With no vertical input the three arrows go straight ahead at 3, 9 and 15 units;
            // otherwise they fan out along 输入方向.y. The final argument 1, 2, 3 gives each arrow its
            // own index.
            if ( 绑定角色.输入方向.y == 0 )
            {
                绑定角色.生成攻击特效(Resources.Load<GameObject>("豪火矢"), new Vector2(绑定角色.底座位置.position.x + 3f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y), new Vector2(1, 1),
                  (int)绑定角色.攻击方向.x, "豪火矢", 绑定角色, 绑定角色.角色归属, "暂无", 1);
                绑定角色.生成攻击特效(Resources.Load<GameObject>("豪火矢"), new Vector2(绑定角色.底座位置.position.x + 9f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y), new Vector2(1, 1),
                  (int)绑定角色.攻击方向.x, "豪火矢", 绑定角色, 绑定角色.角色归属, "暂无",2);
                绑定角色.生成攻击特效(Resources.Load<GameObject>("豪火矢"), new Vector2(绑定角色.底座位置.position.x + 15f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),  
                new Vector2(1, 1), (int)绑定角色.攻击方向.x, "豪火矢", 绑定角色, 绑定角色.角色归属, "暂无", 3);
            }
            else
            {
                绑定角色.生成攻击特效(Resources.Load<GameObject>("豪火矢"), new Vector2(绑定角色.底座位置.position.x + 3f*绑定角色.攻击方向.x,  绑定角色.底座位置.position.y),  
                new Vector2(1, 1), (int)绑定角色.攻击方向.x, "豪火矢", 绑定角色, 绑定角色.角色归属, "暂无", 1);
                // Example with facing +1 and 输入方向.y = 1: arrows at (x+3, y), (x+7.5, y+2) and
                // (x+13, y+4); with y input −1 they descend by the same steps.
                绑定角色.生成攻击特效(Resources.Load<GameObject>("豪火矢"), new Vector2(绑定角色.底座位置.position.x + 7.5f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y + 2f*绑定角色.输入方向.y), new Vector2(1, 1),
                  (int)绑定角色.攻击方向.x, "豪火矢", 绑定角色, 绑定角色.角色归属, "暂无", 2);
                绑定角色.生成攻击特效(Resources.Load<GameObject>("豪火矢"), new Vector2(绑定角色.底座位置.position.x + 13f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y + 4f*绑定角色.输入方向.y),  
                new Vector2(1, 1), (int)绑定角色.攻击方向.x, "豪火矢", 绑定角色, 绑定角色.角色归属, "暂无", 3);
            }

        }
        else if (秘卷名称 == "朗枪")
        {
            绑定角色.技能冷却("秘卷", 28f);
            // The spawn point mixes facing and raw input: facing +1, input (−1, 1) gives x + 7 − 3
            // = x + 4 and y + 2.5; with no input it lands 7 units ahead at base height.
            绑定角色.生成攻击特效(Resources.Load<GameObject>("朗枪"), new Vector2(绑定角色.底座位置.position.x + 7f*绑定角色.攻击方向.x + 3f*绑定角色.输入方向.x, 绑定角色.底座位置.position.y + 2.5f*绑定角色.输入方向.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "朗枪", 绑定角色, 绑定角色.角色归属, "暂无", 0);
            播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        else if (秘卷名称 == "毒池")
        {
            播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
            绑定角色.技能冷却("秘卷", 25f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("毒池"), new Vector2(绑定角色.底座位置.position.x,绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "毒池", 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }

        //大筒木利贝鲁斯
        else if (秘卷名称 == "鬼灯笼")
        {
            // Like 水牢术, spends one charge set up by 充能秘卷初始化 instead of calling 技能冷却.
            绑定角色.当前秘卷充能点 -- ;
            绑定角色.生成攻击特效(Resources.Load<GameObject>("鬼灯笼"), new Vector2(绑定角色.底座位置.position.x + 2f  * 绑定角色.攻击方向.x,绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "鬼灯笼", 绑定角色, 绑定角色.角色归属, "暂无", 0);
             播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }

        //大筒木一式(不死鸟)
        else if (秘卷名称 == "气旋")
        {
            绑定角色.技能冷却("秘卷", 25f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("气旋") , new Vector2(绑定角色.底座位置.position.x + 4f  * 绑定角色.攻击方向.x,绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "气旋", 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }

        //能赞傀儡师大岳
        else if (秘卷名称 == "傀儡术")
        {
            绑定角色.技能冷却("秘卷", 18f);
            // Two copies spawn 2 units behind the character (offset is subtracted from facing),
            // one 1 unit above and one 1 unit below the base.
            绑定角色.生成攻击特效(Resources.Load<GameObject>("傀儡术"), new Vector2(绑定角色.底座位置.position.x - 2f * 绑定角色.攻击方向.x, 绑定角色.底座位置.position.y + 1f),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "傀儡术", 绑定角色, 绑定角色.角色归属, "暂无", 0);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("傀儡术"), new Vector2(绑定角色.底座位置.position.x - 2f * 绑定角色.攻击方向.x, 绑定角色.底座位置.position.y - 1f),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "傀儡术", 绑定角色, 绑定角色.角色归属, "暂无", 0);
             播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        //斩龙剑
        else if (秘卷名称 == "斩龙剑") 
        {
            绑定角色.技能冷却("秘卷", 16f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("斩龙剑"), new Vector2(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "斩龙剑", 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        //粽子
        else if (秘卷名称 == "粽子")
        {
            绑定角色.当前秘卷充能点 -- ;
            // The charge is spent before the roll; cases 0, 1 and 2 spawn the same 粽子 prefab 6
            // units ahead and differ only in the effect name passed (粽子1/2/3).
            switch ( MyTools.生成随机数(0,2))
            {
                case 0:
                绑定角色.生成攻击特效(Resources.Load<GameObject>("粽子"), new Vector2(绑定角色.底座位置.position.x + 6f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
                 new Vector2(1, 1), (int)绑定角色.攻击方向.x, "粽子1", 绑定角色, 绑定角色.角色归属, "暂无", 0);
                break;
                case 1:
                绑定角色.生成攻击特效(Resources.Load<GameObject>("粽子"), new Vector2(绑定角色.底座位置.position.x + 6f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
                 new Vector2(1, 1), (int)绑定角色.攻击方向.x, "粽子2", 绑定角色, 绑定角色.角色归属, "暂无", 0);
                break;
                case 2:
                绑定角色.生成攻击特效(Resources.Load<GameObject>("粽子"), new Vector2(绑定角色.底座位置.position.x + 6f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
                 new Vector2(1, 1), (int)绑定角色.攻击方向.x, "粽子3", 绑定角色, 绑定角色.角色归属, "暂无", 0);
                break;
            }
        }
        //大筒木一式(卡卡西)
        else if (秘卷名称 == "影分身")
        {
            绑定角色.技能冷却("秘卷", 20f);
            // Loads the 傀儡术 prefab but passes 影分身 as the effect name, so the prefab is shared and
            // the name passed selects the behaviour handed to 生成攻击特效.
            绑定角色.生成攻击特效(Resources.Load<GameObject>("傀儡术"), new Vector2(绑定角色.底座位置.position.x + 1f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "影分身", 绑定角色, 绑定角色.角色归属, "暂无", 0);
            播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        //扦插 佐助千鸟
        else if (秘卷名称 == "扦插")
        {
            绑定角色.技能冷却("秘卷", 26f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("扦插"), new Vector2(绑定角色.底座位置.position.x + 5f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "扦插", 绑定角色, 绑定角色.角色归属, "暂无", 0);            
        }
        //死亡笔记 大筒木夜神月
        else if (秘卷名称 == "死亡笔记")
        {
            绑定角色.技能冷却("秘卷", 18f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("死亡笔记"), new Vector2(绑定角色.底座位置.position.x + 4f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "死亡笔记", 绑定角色, 绑定角色.角色归属, "暂无", 0);            
        }
        //龙骨炮
        else if (秘卷名称 == "龙骨炮")
        {
            绑定角色.技能冷却("秘卷", 21f);
            // The vertical offset uses 攻击方向.y, not input, so it only shifts when the facing vector
            // has a y component; with 攻击方向 = (−1, 0) it spawns at (x − 5.5, y).
            绑定角色.生成攻击特效(Resources.Load<GameObject>("龙骨炮"), new Vector2(绑定角色.底座位置.position.x + 5.5f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y + 0.6f*绑定角色.攻击方向.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "龙骨炮", 绑定角色, 绑定角色.角色归属, "暂无", 0);            
        }

        else if (秘卷名称 == "八连臭火")
        {
            绑定角色.技能冷却("秘卷", 22f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("八连臭火"), new Vector2(绑定角色.底座位置.position.x + 1.5f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "八连臭火", 绑定角色, 绑定角色.角色归属, "暂无", 0);            
        }
        else if (秘卷名称 == "水龙卷")
        {
            绑定角色.技能冷却("秘卷", 20f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("水龙卷"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "水龙卷", 绑定角色, 绑定角色.角色归属, "暂无", 0);            
        }
        else if (秘卷名称 == "愈")
        {
            绑定角色.技能冷却("秘卷", 24f);
            绑定角色.生成纯特效(Resources.Load<GameObject>("查克拉"), new Vector2(绑定角色.底座位置.position.x, 绑定角色.底座位置.position.y), 
            new Vector2(1, 1), (int)绑定角色.攻击方向.x, "愈" , "跟随角色", 绑定角色);
            // Heals 4% of 总血量, truncated by the int cast: 总血量 1000 gives 40, 总血量 24 gives 0.
            绑定角色.血量回复((int)(绑定角色.总血量 * 0.04f));
            播放音效(Resources.Load<AudioClip>("查克拉"), 1f);
            // The component is added first and then fetched back with GetComponent for 初始化, so the
            // add must precede the lookup; what 愈脚本 does over time lives in that script.
            绑定角色.gameObject.AddComponent<愈脚本>();
            绑定角色.GetComponent<愈脚本>().初始化(绑定角色);
        }
        else if (秘卷名称 == "沸遁")
        {
            绑定角色.技能冷却("秘卷", 23f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("沸遁"), new Vector2(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "沸遁", 绑定角色, 绑定角色.角色归属, "暂无", 0);  
             
            // Two separate speed calls are made, 0.15 for 2 s and 0.3 for 5 s; how they combine is
            // decided by 移速增加.
            绑定角色.移速增加(0.15f, 2f); 
            绑定角色.移速增加(0.3f, 5f);
            播放音效(Resources.Load<AudioClip>("霸体"), 1f);
            绑定角色.gameObject.AddComponent<沸遁脚本>();


            绑定角色.GetComponent<沸遁脚本>().初始化(绑定角色);
        }

        //马里奥幻影剑
        else if (秘卷名称 == "幻影剑")
        {
            绑定角色.技能冷却("秘卷", 22f);
            // Unlike most branches, the height comes from 角色位置 rather than 底座位置, so the effect
            // follows the character's body height instead of its base.
            绑定角色.生成攻击特效(Resources.Load<GameObject>("幻影剑"), new Vector2(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x, 绑定角色.角色位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "幻影剑", 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }

        //传送门
        else if (秘卷名称 == "传送门")
        {
            // Spends one 传送门 charge; like 幻影剑, it spawns at 角色位置 height.
            绑定角色.当前秘卷充能点 -- ;
            绑定角色.生成攻击特效(Resources.Load<GameObject>("传送门"), new Vector2(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x, 绑定角色.角色位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "传送门", 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
    }

    /// <summary>
    /// Hit-triggered counterpart of 秘卷; only 幻影剑 reacts, with a longer 32 s cooldown than its
    /// active use and the 幻影剑受击 effect name.
    /// </summary>
    public void  受击秘卷(string 秘卷名称 , Character 绑定角色, string 角色名称)
    {
        if (秘卷名称 == "幻影剑")
        {
             绑定角色.技能冷却("秘卷", 32f); 
             绑定角色.生成攻击特效(Resources.Load<GameObject>("幻影剑"), new Vector2(绑定角色.底座位置.position.x, 绑定角色.底座位置.position.y),
             new Vector2(1,1), (int)绑定角色.攻击方向.x, "幻影剑受击", 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
    }
    /// <summary>
    /// Runs the summon named by 通灵名称; cooldowns go through 技能冷却("通灵", …) except for 禁用, which
    /// writes 通灵冷却计时 directly. Some branches vary by the name of the character's parent object,
    /// which requires the character to have a parent transform.
    /// </summary>
    public void 通灵(string 通灵名称 ,Character 绑定角色, string 角色名称)
    {
        // Every call spawns the seal effect first, whatever the name, including 禁用 and names with
        // no matching branch.
        绑定角色.生成纯特效(Resources.Load<GameObject>("通灵印"), new Vector2(绑定角色.底座位置.position.x + 1f*绑定角色.攻击方向.x, 
        绑定角色.底座位置.position.y), new Vector2(1,1), (int)绑定角色.攻击方向.x, "通灵印", "不跟随",绑定角色);
        //火影/熊猫
        if (通灵名称 == "熊猫")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.霸体(3.8f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("熊猫"), new Vector2(绑定角色.底座位置.position.x + 7f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "熊猫" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
        }
        else if (通灵名称 == "新春熊猫")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.霸体(3.4f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("熊猫"), new Vector2(绑定角色.底座位置.position.x + 7f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "新春熊猫" , 绑定角色, 绑定角色.角色归属, "暂无", 0);  
             绑定角色.生成纯特效(Resources.Load<GameObject>("buff特效"), new Vector2(绑定角色.底座位置.position.x,绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "攻击增加", "跟随角色", 绑定角色,10f);
            // Starts the crit coroutine directly: it adds the raw value 10 to 暴击率 for 10 s,
            // matching the 10-second buff effect spawned just above.
            StartCoroutine(秘卷通灵加暴击携程(10f,10f,绑定角色));
        }
        else if (通灵名称 == "禁用")
        {
            // Sets the timer itself instead of calling 技能冷却, so any side effects of that method
            // are skipped here.
            绑定角色.通灵冷却计时 = 999f;
        }
        //火影/鲨鱼
        else if (通灵名称 == "鲨鱼")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("鲨鱼"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "鲨鱼" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 

             // Compares the parent's name with a prefab name plus the "(Clone)" suffix that
             // Instantiate appends, so only an instantiated copy of that exact prefab matches; it
             // gets a 25% bonus instead of 15%.
             if (绑定角色.transform.parent.name == "鬼鲛(Clone)")
             {
                StartCoroutine(通灵加攻击携程(0.25f,10f,绑定角色));

               // In the 强者 form two extra sharks spawn 1 unit behind, at +2.5 and −2.5 height, on
               // top of the one in front.
               if (绑定角色.强化形态 == "强者")
               {
                    绑定角色.生成攻击特效(Resources.Load<GameObject>("鲨鱼"), new Vector2(绑定角色.底座位置.position.x - 1f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y + 2.5f),
                    new Vector2(1, 1), (int)绑定角色.攻击方向.x, "鲨鱼" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
                    绑定角色.生成攻击特效(Resources.Load<GameObject>("鲨鱼"), new Vector2(绑定角色.底座位置.position.x - 1f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y - 2.5f),
                    new Vector2(1, 1), (int)绑定角色.攻击方向.x, "鲨鱼" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
               }
             }
             else
             {
                StartCoroutine(通灵加攻击携程(0.15f,10f,绑定角色));
             }
        }
        //海贼王/西瓜
        else if (通灵名称 == "西瓜")
        {
            绑定角色.技能冷却("通灵", 30f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("西瓜"), new Vector2(绑定角色.底座位置.position.x + 3f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "西瓜" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
             播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        //火影/蛞蝓
        else if (通灵名称 == "蛞蝓")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("蛞蝓"), new Vector2(绑定角色.底座位置.position.x + 5f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "蛞蝓" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        //蛤蟆仙人
         else if (通灵名称 == "蛤蟆仙人")
        {
            绑定角色.技能冷却("通灵", 35f);
            
            // For the two matching parents the 8th argument becomes 自来也 instead of 暂无; position
            // and effect name are otherwise identical.
            if (绑定角色.transform.parent.name == "仙自(Clone)"||绑定角色.transform.parent.name == "自来也(Clone)" )
            {
                绑定角色.生成攻击特效(Resources.Load<GameObject>("蛤蟆仙人"), new Vector2(绑定角色.底座位置.position.x + 1f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),   
                new Vector2(1, 1), (int)绑定角色.攻击方向.x, "蛤蟆仙人" , 绑定角色, 绑定角色.角色归属, "自来也", 0);
            }
            else
            {
                绑定角色.生成攻击特效(Resources.Load<GameObject>("蛤蟆仙人"), new Vector2(绑定角色.底座位置.position.x + 1f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),   
                new Vector2(1, 1), (int)绑定角色.攻击方向.x, "蛤蟆仙人" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
            }
        }
        //火影/忍犬 
         else if (通灵名称 == "忍犬")
        {
            绑定角色.技能冷却("通灵", 30f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("忍犬"), new Vector2(绑定角色.底座位置.position.x + 2.5f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "忍犬" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
             播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        //火影/大象 
         else if (通灵名称 == "大象")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("大象"), new Vector2(绑定角色.底座位置.position.x - 4f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "大象" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
             播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
             绑定角色.移速增加(0.2f,6f);
        }
        //奶龙/奶龙
         else if (通灵名称 == "奶龙")
        {
            绑定角色.技能冷却("通灵", 28f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("奶龙"), new Vector2(绑定角色.底座位置.position.x + 4f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "奶龙砸地" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
             播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        //七龙珠/贝壳
         else if (通灵名称 == "贝壳")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("贝壳"), new Vector2(绑定角色.底座位置.position.x + 8f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "贝壳" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
             绑定角色.移速增加(0.3f,5f);
        }
        //火影 大蛇巴 大筒木一式 贝利亚
        else if (通灵名称 == "贝利亚")
        {
            绑定角色.技能冷却("通灵", 40f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("贝利亚"), new Vector2(绑定角色.底座位置.position.x + 4f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "贝利亚吸" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
            播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        //火影 大蛇巴 大筒木一式 谱尼
        else if (通灵名称 == "谱尼")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("谱尼"), new Vector2(绑定角色.底座位置.position.x - 2f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "谱尼" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
            播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        //火影 大蛇巴 大筒木一式 索伦森
        else if (通灵名称 == "索伦森")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("谱尼"), new Vector2(绑定角色.底座位置.position.x - 2f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "索伦森" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
            播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        //火影/花火
        else if (通灵名称 == "花火")
        {
            绑定角色.技能冷却("通灵", 38f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("花火"), new Vector2(绑定角色.底座位置.position.x - 3f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "花火" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
        }
        //火影/通哥
        else if (通灵名称 == "通哥")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("通哥"), new Vector2(绑定角色.底座位置.position.x + 2.5f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "通哥" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
            播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        //火影 大蛇巴 大筒木一式 犀牛
        else if (通灵名称 == "犀牛")
        {
            绑定角色.技能冷却("通灵", 40f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("犀牛"), new Vector2(绑定角色.底座位置.position.x - 2f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "犀牛" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
            播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
        }
        //火影 大蛇巴 大筒木一式 黑绝
        else if (通灵名称 == "黑绝")
        {
            绑定角色.技能冷却("通灵", 60f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("黑绝"), new Vector2(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x,
            绑定角色.角色位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "黑绝" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        //火影/金木
        else if (通灵名称 == "金木")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("金木"), new Vector2(绑定角色.底座位置.position.x - 3f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "金木" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        //火影/队长
        else if (通灵名称 == "队长")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("队长"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "队长" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        //火影/怒 大蛇巴 大筒木一式 怒鬼
        else if (通灵名称 == "怒鬼")
        {
            绑定角色.技能冷却("通灵", 35f);
            播放音效(Resources.Load<AudioClip>("秘卷通用"), 1f);
            // Each of the three summons at +4, 0 and −4 units is clamped 0.2 inside the map edges:
            // with edges [−20, 20], x = 18 and facing +1, the first lands at 19.8 instead of 22.
            绑定角色.生成攻击特效(Resources.Load<GameObject>("怒鬼"), new Vector2(
            Mathf.Clamp(绑定角色.底座位置.position.x + 4f*绑定角色.攻击方向.x, 战斗通用事件.Instance.地图x轴边缘[0] + 0.2f, 战斗通用事件.Instance.地图x轴边缘[1] - 0.2f ),
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "怒鬼1" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("怒鬼"), new Vector2(
            Mathf.Clamp(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x, 战斗通用事件.Instance.地图x轴边缘[0] + 0.2f, 战斗通用事件.Instance.地图x轴边缘[1] - 0.2f ),
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "怒鬼2" ,绑定角色, 绑定角色.角色归属, "暂无", 0);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("怒鬼"), new Vector2(
            Mathf.Clamp(绑定角色.底座位置.position.x - 4f*绑定角色.攻击方向.x, 战斗通用事件.Instance.地图x轴边缘[0] + 0.2f, 战斗通用事件.Instance.地图x轴边缘[1] - 0.2f ),
            绑定角色.底座位置.position.y),  new Vector2(1, 1), (int)绑定角色.攻击方向.x, "怒鬼3" ,绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        //鬼泣/赛迦
        else if (通灵名称 == "赛迦")
        {
            绑定角色.技能冷却("通灵", 40f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("赛迦"), new Vector2(绑定角色.底座位置.position.x + 3f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "赛迦" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        //火影/黑山羊
        else if (通灵名称 == "黑山羊")
        {
            绑定角色.技能冷却("通灵", 40f);
            // The 骨王 prefab instance gets the 黑山羊强化 effect name; everyone else gets 黑山羊, at the
            // same position and cooldown.
            if (绑定角色.transform.parent.name == "骨王(Clone)")
            {
            绑定角色.生成攻击特效(Resources.Load<GameObject>("黑山羊"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "黑山羊强化" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
            }
            else
            {
            绑定角色.生成攻击特效(Resources.Load<GameObject>("黑山羊"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "黑山羊" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
            }
        }
        else if (通灵名称 == "新春黑山羊")
        {
            绑定角色.技能冷却("通灵", 40f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("黑山羊"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "黑山羊新春" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        //火影/螃蟹
        else if (通灵名称 == "螃蟹")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("螃蟹"), new Vector2(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x,
            绑定角色.底座位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "螃蟹" , 绑定角色, 绑定角色.角色归属, "暂无", 0); 
        }
        //火影 大蛇巴 大筒木一式 艾斯利尔
         else if (通灵名称 == "艾斯利尔")
        {
            绑定角色.技能冷却("通灵", 42f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("艾斯利尔"), new Vector2(绑定角色.底座位置.position.x - 4f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "艾斯利尔" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
         else  if (通灵名称 == "波奇酱")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("波奇酱"), new Vector2(绑定角色.底座位置.position.x + 1f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "波奇酱" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        //火影/鹰
         else if (通灵名称 == "鹰")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("鹰"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "鹰" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
            // The listed parent prefabs also gain a 10% damage bonus for 8 s via 秘卷通灵加攻击.
            if (绑定角色.transform.parent.name == "疾风佐助(Clone)"||绑定角色.transform.parent.name == "骨架佐(Clone)" || 绑定角色.transform.parent.name == "鹰佐(Clone)" || 绑定角色.transform.parent.name == "紫狗(Clone)" )
            {
                    秘卷通灵加攻击(0.10f,8f,绑定角色);
            }
        }
        //大筒木辉夜/骷髅骑士
         else if (通灵名称 == "骷髅骑士")
        {
            绑定角色.技能冷却("通灵", 40f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("骷髅骑士"), new Vector2(绑定角色.底座位置.position.x + 10f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "骷髅骑士" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        //火影 大筒木一式 大蛇巴 亚古兽
         else if (通灵名称 == "亚古兽")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("亚古兽"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "亚古兽" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
        //火影 大筒木一式 木龙
         else if (通灵名称 == "新春木龙")
        {
            // The listed parent prefabs get a 28 s cooldown, others 33 s; the spawn is the same
            // for both.
            if (绑定角色.transform.parent.name == "创立柱间(Clone)"||绑定角色.transform.parent.name == "千手柱间(Clone)" 
            ||绑定角色.transform.parent.name == "秽土柱间(Clone)"||绑定角色.transform.parent.name == "解斑(Clone)")
            {
                绑定角色.技能冷却("通灵", 28f);
            }
            else
            {
                绑定角色.技能冷却("通灵", 33f);
            }
            绑定角色.生成攻击特效(Resources.Load<GameObject>("新春木龙"), new Vector2(绑定角色.底座位置.position.x + 10f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "新春木龙" , 绑定角色, 绑定角色.角色归属, "暂无", 0);  
        }
        //宝可梦 皮卡丘
         else if (通灵名称 == "皮卡丘")
        {
            // The 皮卡丘 flag marks that this character already has a summon out: the first cast adds
            // it and spawns the summon in 待机; this method never removes it, so later casts take
            // the command branch.
            if ( ! 绑定角色.特殊标志位表.Contains("皮卡丘"))
            {
                绑定角色.特殊标志位表.Add("皮卡丘");
                绑定角色.技能冷却("通灵", 35f);
                GameObject 创建子物体 = 绑定角色.生成攻击特效(Resources.Load<GameObject>("皮卡丘"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
                new Vector2(1, 1), (int)绑定角色.攻击方向.x, "待机" , 绑定角色, 绑定角色.角色归属, "暂无", 0);  
                // The spawned object is returned by 生成攻击特效, and 皮卡丘初始化 is called on the 皮卡丘脚本
                // found under it.
                创建子物体.GetComponentInChildren<皮卡丘脚本>().皮卡丘初始化();
            }
            else 
            {
                    // Scans every active 皮卡丘脚本 in the scene and acts only on those whose 绑定角色 is
                    // this character; GetComponentInChildren checks the object itself first, so it
                    // returns the script just matched.
                    皮卡丘脚本[] 所有皮卡丘角色  =  FindObjectsOfType<皮卡丘脚本>( );
                    if (所有皮卡丘角色 != null)
                    {
                        for ( int 索引 = 0; 索引 < 所有皮卡丘角色.Count(); 索引 ++ )
                        {
                            if (  所有皮卡丘角色[索引].绑定角色 == 绑定角色 )
                            {
                                // The cooldown is set inside the match, so if no owned summon is
                                // found nothing happens and no cooldown starts; two owned summons
                                // would both attack.
                                绑定角色.技能冷却("通灵", 35f);
                                所有皮卡丘角色[索引].GetComponentInChildren<皮卡丘脚本>().皮卡丘命令攻击();
                            }
                        }
                    }
            }
        }
         else if (通灵名称 == "蛤蟆岩宿")
        {
             if (绑定角色.transform.parent.name == "仙自(Clone)"||绑定角色.transform.parent.name == "自来也(Clone)" )
            {
                绑定角色.技能冷却("通灵", 35f);
            }
             else
            {
                绑定角色.技能冷却("通灵", 40f);
            }
            绑定角色.生成攻击特效(Resources.Load<GameObject>("蛤蟆岩宿"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "蛤蟆岩宿攻击" , 绑定角色, 绑定角色.角色归属, "暂无", 0);  
               // The second 蛤蟆岩宿 spawn uses the fixed world point (0, −2), not an offset from the
               // character.
               绑定角色.生成攻击特效(Resources.Load<GameObject>("蛤蟆岩宿"), new Vector2(0,-2f),
                new Vector2(1, 1), (int)绑定角色.攻击方向.x, "蛤蟆岩宿" , 绑定角色, 绑定角色.角色归属, "暂无", 0);  
        }
        //宇宙奥特曼 星空饿狼
         else if (通灵名称 == "星空饿狼")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("星空饿狼"), new Vector2(绑定角色.底座位置.position.x - 3f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "星空饿狼" , 绑定角色, 绑定角色.角色归属, "暂无", 0);   
        }
        //火影 大蛇巴 大筒木一式 外道魔像
         else if (通灵名称 == "外道魔像")
        {
            绑定角色.技能冷却("通灵", 40f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("外道魔像"), new Vector2(绑定角色.底座位置.position.x + 0f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "外道魔像" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
        }
         else if (通灵名称 == "玛修")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("玛修"), new Vector2(绑定角色.底座位置.position.x + 3f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "玛修" , 绑定角色, 绑定角色.角色归属, "暂无", 0);   
        }
        //火影 大蛇巴 大筒木一式
         else if (通灵名称 == "卡提")
        {
            绑定角色.技能冷却("通灵", 40f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("卡提"), new Vector2(绑定角色.底座位置.position.x - 2f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "卡提" , 绑定角色, 绑定角色.角色归属, "暂无", 0);   
        }
        //火影 大筒木一式 大蛇丸  夜神月
         else if (通灵名称 == "夜神月")
        {
            绑定角色.技能冷却("通灵", 35f);
            绑定角色.生成攻击特效(Resources.Load<GameObject>("夜神月"), new Vector2(绑定角色.底座位置.position.x - 1f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "夜神月" , 绑定角色, 绑定角色.角色归属, "暂无", 0);  
        }
        //火影 大筒木一式 大蛇丸 奶蛙
         else if (通灵名称 == "奶蛙")
        {
            绑定角色.技能冷却("通灵", 35f);
            // Holding down (输入方向.y == −1) picks the 奶蛙大笑 variant and adds 5 s of 霸体; any other
            // vertical input gives the plain variant.
            if (绑定角色.输入方向.y == -1)
            {
                绑定角色.生成攻击特效(Resources.Load<GameObject>("奶蛙"), new Vector2(绑定角色.底座位置.position.x + 3f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
                 new Vector2(1, 1), (int)绑定角色.攻击方向.x, "奶蛙大笑" , 绑定角色, 绑定角色.角色归属, "暂无", 0);
                绑定角色.霸体(5f);
            }
            else
            {
                绑定角色.生成攻击特效(Resources.Load<GameObject>("奶蛙"), new Vector2(绑定角色.底座位置.position.x + 3f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
                 new Vector2(1, 1), (int)绑定角色.攻击方向.x, "奶蛙" , 绑定角色, 绑定角色.角色归属, "暂无", 0);  
            }
        }
    }

    /// <summary>
    /// Hit-triggered counterpart of 通灵; only 皮卡丘 and 玛修 react, both with a 45 s cooldown.
    /// </summary>
    public void 受击通灵(string 通灵名称 , Character 绑定角色, string 角色名称)
    {
        if (通灵名称 == "皮卡丘")
        {
             // Requires the flag set by the first 皮卡丘 cast; with no owned summon in the scene, no
             // cooldown starts.
             if ( 绑定角色.特殊标志位表.Contains("皮卡丘") )
            {
                    皮卡丘脚本[] 所有皮卡丘角色  =  FindObjectsOfType<皮卡丘脚本>( );
                    if (所有皮卡丘角色 != null)
                    {
                        for ( int 索引 = 0; 索引 < 所有皮卡丘角色.Count(); 索引 ++ )
                        {
                            if (  所有皮卡丘角色[索引].绑定角色 == 绑定角色 )
                            {
                                绑定角色.技能冷却("通灵", 45f);
                                所有皮卡丘角色[索引].GetComponentInChildren<皮卡丘脚本>().皮卡丘受击攻击( );
                            }
                        }
                    }
            }
        }
         else if (通灵名称 == "玛修")
        {
            绑定角色.技能冷却("通灵", 45f);
            // Same spawn as the active 玛修 except that the last argument is 1 instead of 0.
            绑定角色.生成攻击特效(Resources.Load<GameObject>("玛修"), new Vector2(绑定角色.底座位置.position.x + 3f*绑定角色.攻击方向.x, 绑定角色.底座位置.position.y),
             new Vector2(1, 1), (int)绑定角色.攻击方向.x, "玛修" , 绑定角色, 绑定角色.角色归属, "暂无", 1);   
        }
    }
    /// <summary>
    /// Swaps the active squad member with the one in slot 1 of 无尽小队登场顺序. 绑定角色 only gates the swap
    /// and places the seal; the outgoing member is found through the order array, so slot 0 is
    /// expected to hold 绑定角色.
    /// </summary>
    public void 小队秘卷切人(Character 绑定角色)
    {
        // Allowed only while not in hitstun, with the scroll timer at or below 0 and no time stop;
        // the second branch covers hitstun other than 抓取, and a grabbed character cannot swap at
        // all.
        if (绑定角色.受击状态 == "无" && 绑定角色.秘卷冷却计时<= 0 && !绑定角色.是否时停)
        {
            绑定角色.生成纯特效(Resources.Load<GameObject>("通灵印"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x, 
            绑定角色.底座位置.position.y), new Vector2(1,1), (int)绑定角色.攻击方向.x, "通灵印", "不跟随",绑定角色);           
            
            // Slot 0 is the member on the field: after this exchange slot 1 holds the one leaving
            // and slot 0 the one arriving, so both lookups below must come after it.
            int 交换数 = 战斗通用事件.Instance.无尽小队登场顺序[1];
            战斗通用事件.Instance.无尽小队登场顺序[1] = 战斗通用事件.Instance.无尽小队登场顺序[0];
            战斗通用事件.Instance.无尽小队登场顺序[0] = 交换数;

                Character 脱战角色 ;
                // 是否主控 is cleared on the outgoing member before the incoming one is set to true at
                // the end, so the two are never both marked as controlled.
                脱战角色 = 战斗通用事件.Instance.无尽小队角色[战斗通用事件.Instance.无尽小队登场顺序[1]].GetComponentInChildren<Character>();
                脱战角色.是否主控 = false;
                脱战角色.是否脱战 = true;
                播放音效(Resources.Load<AudioClip>("切人音效"), 1f);

            Character 登场角色;
            登场角色 =  战斗通用事件.Instance.无尽小队角色[战斗通用事件.Instance.无尽小队登场顺序[0]].GetComponentInChildren<Character>();
            // The incoming member appears 5 units ahead of the outgoing one in its facing: base x
            // = 10 facing −1 puts it at x = 5, same y, z forced to 0.
            登场角色.底座位置.position = new Vector3(脱战角色.底座位置.position.x + 5f*脱战角色.攻击方向.x,脱战角色.底座位置.position.y, 0);
            登场角色.是否脱战 = false;
            // The incoming member copies the outgoing facing; only exactly +1 counts as right, any
            // other value takes the left-facing branch with the other fixed rotation.
            if (脱战角色.攻击方向.x == 1)
            {
                登场角色.攻击方向 = new Vector2(1,0);
                登场角色.角色位置.rotation = new Quaternion(0,0,0,0); 
            }
            else
            {
                登场角色.攻击方向 = new Vector2(-1,0);
                登场角色.角色位置.rotation = new Quaternion(0,180,0,0); 
            }
            // 0.8 s of invincibility and a 0.5 transparency call for a swap from neutral; the
            // hitstun branch gives 1.8 s.
            登场角色.定时无敌(0.8f);
            登场角色.角色透明(0.5f);
            Camera.main.GetComponent<镜头跟随脚本>().镜头绑定(登场角色.底座位置.gameObject);
            全局管理脚本.Instance.己方角色实例 = 登场角色;
            显示UI脚本.Instance.UI绑定(登场角色, "己方"); 
            显示UI脚本.Instance.子技能关闭(登场角色, "己方", 3);
            // Health, 奥义 points and the summon timer carry over to the incoming member; its own
            // scroll timer is kept and a 30 s 切人1 cooldown starts.
            登场角色.通灵冷却计时 = 脱战角色.通灵冷却计时;
            登场角色.技能冷却("切人1" , 30f);
            登场角色.当前血量 = 脱战角色.当前血量;
            登场角色.当前奥义点数 = 脱战角色.当前奥义点数;
            登场角色.霸体等级 = 3;
            // Entry order: 霸体等级 is set to 3, the 出场 stage starts, then 切换上场, then control is
            // handed over and the squad UI refreshed.
            登场角色.攻击转阶段("出场" ,  "秘卷通灵", 0 );
            登场角色.切换上场();
            登场角色.是否主控 = true;
            显示UI脚本.Instance.无尽小队秘卷通灵更新();
        }
        else if (绑定角色.受击状态 != "无" && 绑定角色.受击状态 != "抓取"  && 绑定角色.秘卷冷却计时<= 0 && !绑定角色.是否时停)
        {
            // Hitstun variant: identical steps, except for the longer invincibility and an extra
            // 15 s 替身 cooldown on the incoming member.
            绑定角色.生成纯特效(Resources.Load<GameObject>("通灵印"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x, 
            绑定角色.底座位置.position.y), new Vector2(1,1), (int)绑定角色.攻击方向.x, "通灵印", "不跟随",绑定角色);        
            
            int 交换数 = 战斗通用事件.Instance.无尽小队登场顺序[1];
            战斗通用事件.Instance.无尽小队登场顺序[1] = 战斗通用事件.Instance.无尽小队登场顺序[0];
            战斗通用事件.Instance.无尽小队登场顺序[0] = 交换数;

                Character 脱战角色 ;
                脱战角色 = 战斗通用事件.Instance.无尽小队角色[战斗通用事件.Instance.无尽小队登场顺序[1]].GetComponentInChildren<Character>();
                脱战角色.是否主控 = false;
                脱战角色.是否脱战 = true;
                播放音效(Resources.Load<AudioClip>("切人音效"), 1f);

            Character 登场角色;
            登场角色 =  战斗通用事件.Instance.无尽小队角色[战斗通用事件.Instance.无尽小队登场顺序[0]].GetComponentInChildren<Character>();
            登场角色.底座位置.position = new Vector3(脱战角色.底座位置.position.x + 5f*脱战角色.攻击方向.x,脱战角色.底座位置.position.y, 0);
            登场角色.是否脱战 = false;
            if (脱战角色.攻击方向.x == 1)
            {
                登场角色.攻击方向 = new Vector2(1,0);
                登场角色.角色位置.rotation = new Quaternion(0,0,0,0); 
            }
            else
            {
                登场角色.攻击方向 = new Vector2(-1,0);
                登场角色.角色位置.rotation = new Quaternion(0,180,0,0); 
            }
            登场角色.定时无敌(1.8f);
            登场角色.角色透明(0.5f);
            Camera.main.GetComponent<镜头跟随脚本>().镜头绑定(登场角色.底座位置.gameObject);

            全局管理脚本.Instance.己方角色实例 = 登场角色;
            显示UI脚本.Instance.UI绑定(登场角色, "己方"); 
            显示UI脚本.Instance.子技能关闭(登场角色, "己方", 3);
            登场角色.通灵冷却计时 = 脱战角色.通灵冷却计时;
            登场角色.技能冷却("切人1" , 30f);
            // Starting 替身 here keeps the incoming member from using it for 15 s after a swap made
            // while being hit.
            登场角色.技能冷却("替身", 15f);
            登场角色.当前血量 = 脱战角色.当前血量;
            登场角色.当前奥义点数 = 脱战角色.当前奥义点数;
            登场角色.霸体等级 = 3;
            登场角色.攻击转阶段("出场" ,  "秘卷通灵", 0 );
            登场角色.切换上场();
            登场角色.是否主控 = true;
            显示UI脚本.Instance.无尽小队秘卷通灵更新();
        }
    }
     /// <summary>
     /// Same swap as 小队秘卷切人 but with slot 2, gated by 通灵冷却计时, starting 切人2 and carrying the scroll
     /// timer over instead of the summon timer.
     /// </summary>
     public void 小队通灵切人(Character 绑定角色)
    {
        if (绑定角色.受击状态 == "无" && 绑定角色.通灵冷却计时 <= 0 && !绑定角色.是否时停)
        {
            绑定角色.生成纯特效(Resources.Load<GameObject>("通灵印"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x, 
            绑定角色.底座位置.position.y), new Vector2(1,1), (int)绑定角色.攻击方向.x, "通灵印", "不跟随",绑定角色);
            // Exchanges slots 0 and 2, leaving slot 1 untouched, so the two swap buttons each
            // trade with a fixed slot.
            int 交换数 = 战斗通用事件.Instance.无尽小队登场顺序[2];
            战斗通用事件.Instance.无尽小队登场顺序[2] = 战斗通用事件.Instance.无尽小队登场顺序[0];
            战斗通用事件.Instance.无尽小队登场顺序[0] = 交换数;

                Character 脱战角色 ;
                脱战角色 = 战斗通用事件.Instance.无尽小队角色[战斗通用事件.Instance.无尽小队登场顺序[2]].GetComponentInChildren<Character>();
                脱战角色.是否主控 = false;
                脱战角色.是否脱战 = true;

                播放音效(Resources.Load<AudioClip>("切人音效"), 1f);

            Character 登场角色;
            登场角色 =  战斗通用事件.Instance.无尽小队角色[战斗通用事件.Instance.无尽小队登场顺序[0]].GetComponentInChildren<Character>();
            登场角色.底座位置.position = new Vector3(脱战角色.底座位置.position.x + 5f*脱战角色.攻击方向.x,脱战角色.底座位置.position.y, 0);
            登场角色.是否脱战 = false;
            if (脱战角色.攻击方向.x == 1)
            {
                登场角色.攻击方向 = new Vector2(1,0);
                登场角色.角色位置.rotation = new Quaternion(0,0,0,0); 
            }
            else
            {
                登场角色.攻击方向 = new Vector2(-1,0);
                登场角色.角色位置.rotation = new Quaternion(0,180,0,0); 
            }
            登场角色.定时无敌(0.8f);
            登场角色.角色透明(0.5f);
            Camera.main.GetComponent<镜头跟随脚本>().镜头绑定(登场角色.底座位置.gameObject);

            全局管理脚本.Instance.己方角色实例 = 登场角色;
            显示UI脚本.Instance.UI绑定(登场角色, "己方"); 
            显示UI脚本.Instance.子技能关闭(登场角色, "己方", 3);
            // The scroll timer is copied from the outgoing member, so a scroll used just before
            // swapping stays on cooldown for the new member.
            登场角色.秘卷冷却计时 = 脱战角色.秘卷冷却计时;
            登场角色.技能冷却("切人2" , 30f);
            登场角色.当前血量 = 脱战角色.当前血量;
            登场角色.当前奥义点数 = 脱战角色.当前奥义点数;
            登场角色.霸体等级 = 3;
            登场角色.攻击转阶段("出场" ,  "秘卷通灵", 0 );
            登场角色.切换上场();
            登场角色.是否主控 = true;
            显示UI脚本.Instance.无尽小队秘卷通灵更新();
        }
        else if (绑定角色.受击状态 != "无" && 绑定角色.受击状态 != "抓取" && 绑定角色.通灵冷却计时 <= 0 && !绑定角色.是否时停)
        {
            绑定角色.生成纯特效(Resources.Load<GameObject>("通灵印"), new Vector2(绑定角色.底座位置.position.x + 2f*绑定角色.攻击方向.x, 
            绑定角色.底座位置.position.y), new Vector2(1,1), (int)绑定角色.攻击方向.x, "通灵印", "不跟随",绑定角色);
            int 交换数 = 战斗通用事件.Instance.无尽小队登场顺序[2];
            战斗通用事件.Instance.无尽小队登场顺序[2] = 战斗通用事件.Instance.无尽小队登场顺序[0];
            战斗通用事件.Instance.无尽小队登场顺序[0] = 交换数;
                Character 脱战角色 ;
                脱战角色 = 战斗通用事件.Instance.无尽小队角色[战斗通用事件.Instance.无尽小队登场顺序[2]].GetComponentInChildren<Character>();
                脱战角色.是否主控 = false;
                脱战角色.是否脱战 = true;
                播放音效(Resources.Load<AudioClip>("切人音效"), 1f);
            Character 登场角色;
            登场角色 =  战斗通用事件.Instance.无尽小队角色[战斗通用事件.Instance.无尽小队登场顺序[0]].GetComponentInChildren<Character>();
            登场角色.底座位置.position = new Vector3(脱战角色.底座位置.position.x + 5f*脱战角色.攻击方向.x,脱战角色.底座位置.position.y, 0);
            登场角色.是否脱战 = false;
            if (脱战角色.攻击方向.x == 1)
            {
                登场角色.攻击方向 = new Vector2(1,0);
                登场角色.角色位置.rotation = new Quaternion(0,0,0,0); 
            }
            else
            {
                登场角色.攻击方向 = new Vector2(-1,0);
                登场角色.角色位置.rotation = new Quaternion(0,180,0,0); 
            }
            // As in the scroll swap, the hitstun path gives 1.8 s of invincibility and also starts
            // 替身 for 15 s.
            登场角色.定时无敌(1.8f);
            登场角色.角色透明(0.5f);
            Camera.main.GetComponent<镜头跟随脚本>().镜头绑定(登场角色.底座位置.gameObject);

            全局管理脚本.Instance.己方角色实例 = 登场角色;
            显示UI脚本.Instance.UI绑定(登场角色, "己方"); 
            显示UI脚本.Instance.子技能关闭(登场角色, "己方", 3);
            登场角色.秘卷冷却计时 = 脱战角色.秘卷冷却计时;
            登场角色.技能冷却("切人2" , 30f);
            登场角色.技能冷却("替身", 15f);
            登场角色.当前血量 = 脱战角色.当前血量;
            登场角色.当前奥义点数 = 脱战角色.当前奥义点数;
            登场角色.霸体等级 = 3;
            登场角色.攻击转阶段("出场" ,  "秘卷通灵", 0 );
            登场角色.切换上场();  
            登场角色.是否主控 = true;
            显示UI脚本.Instance.无尽小队秘卷通灵更新();
        }
    }
    /// <summary>
    /// These public wrappers run their coroutines on this component, not on the character; Unity
    /// stops them if this object is disabled or destroyed, and the stat is then not restored.
    /// </summary>
    public void 秘卷通灵加攻击(float 比例, float time, Character 绑定角色)
    {
        StartCoroutine(通灵加攻击携程(比例,time,绑定角色));
    }
    public void 秘卷通灵减攻击(float 比例, float time, Character 命中目标)
    {
        StartCoroutine(秘卷通灵减攻击携程(比例,time,命中目标));
    }
    public void 通灵加暴击(float 百分比, float time, Character 绑定角色)
    {
        StartCoroutine(秘卷通灵加暴击携程(百分比,time,绑定角色));
    }
    public void 通灵加暴伤(float 比例 , float time, Character 绑定角色)
    {
        StartCoroutine(秘卷通灵加暴伤携程(比例,time,绑定角色));
    }
    public void 秘卷通灵加减防御(float 比例, float time, Character 绑定角色)
    {
        StartCoroutine(秘卷通灵加减防御携程(比例,time,绑定角色));
    }
    /// <summary>
    /// Adds 比例 to 伤害加成, waits, then subtracts exactly 比例, so overlapping buffs stack additively and
    /// each removes only its own share: two 0.15 buffs give 0.30, then 0.15, then 0.
    /// </summary>
    protected IEnumerator 通灵加攻击携程(float 比例, float time, Character 绑定角色)
    {
        绑定角色.生成纯特效(Resources.Load<GameObject>("buff特效"), new Vector2(绑定角色.角色位置.position.x,
        绑定角色.角色位置.position.y), new Vector2(1, 1), (int)绑定角色.攻击方向.x, "攻击增加", "跟随角色",绑定角色,time);
        // The ratio is shown times 100: 0.25 displays as 攻击增加25%.
        显示UI脚本.Instance.字幕显示("攻击增加" + (比例*100).ToString() + "%",2f);
        绑定角色.伤害加成 += 比例;
        // WaitForSeconds uses scaled time, so changes to Time.timeScale stretch or shorten the
        // buff.
        yield return new WaitForSeconds(time);
        绑定角色.伤害加成 -= 比例;
    }
    protected IEnumerator 秘卷通灵减攻击携程(float 比例, float time, Character 命中目标)
    {
        命中目标.生成纯特效(Resources.Load<GameObject>("buff特效"), new Vector2(命中目标.底座位置.position.x,
        命中目标.角色位置.position.y), new Vector2(1, 1), (int)命中目标.攻击方向.x, "攻击减少", "跟随角色",命中目标,time);
        显示UI脚本.Instance.字幕显示("攻击削弱" + (比例*100).ToString() + "%", 2f);
        // Mirror image of the attack buff: subtracts first and adds back after the wait, with the
        // effect placed at base x but body height.
        命中目标.伤害加成 -= 比例;
        yield return new WaitForSeconds(time);
        命中目标.伤害加成 += 比例;
    }
    protected IEnumerator 秘卷通灵加减防御携程(float 比例, float time, Character 命中目标)
    {
        // Only a strictly positive ratio counts as a buff; zero or negative takes the debuff text
        // and reuses the 攻击减少 effect name, placed at body height rather than 3 units above.
        if (比例 > 0 )
        {
            显示UI脚本.Instance.字幕显示("防御增加" + (比例*100).ToString() + "%",2f);
            命中目标.生成纯特效(Resources.Load<GameObject>("buff特效"), new Vector2(命中目标.底座位置.position.x,
            命中目标.角色位置.position.y + 3f), new Vector2(1, 1), (int)命中目标.攻击方向.x, "防御增加", "跟随角色",命中目标,time);
        }
        else 
        {
            // The raw ratio is printed, so −0.2 displays as 防御减少-20%; adding a negative 比例 below
            // lowers 叠加防御力 and the wait then restores it.
            显示UI脚本.Instance.字幕显示("防御减少" + (比例*100).ToString() + "%",2f);
            命中目标.生成纯特效(Resources.Load<GameObject>("buff特效"), new Vector2(命中目标.底座位置.position.x,
            命中目标.角色位置.position.y), new Vector2(1, 1), (int)命中目标.攻击方向.x, "攻击减少", "跟随角色",命中目标,time);
        }
        命中目标.叠加防御力 += 比例;
        yield return new WaitForSeconds(time);
        命中目标.叠加防御力 -= 比例;
    }
    protected IEnumerator 秘卷通灵加暴击携程(float 百分比, float time, Character 绑定角色)
    {
        // Unlike the other buffs the value is not multiplied by 100: 10 displays as 暴击率加10% and
        // adds 10 to 暴击率.
        显示UI脚本.Instance.字幕显示("暴击率加" + 百分比.ToString() + "%",2f);
        绑定角色.暴击率 += 百分比;
        yield return new WaitForSeconds(time);
        绑定角色.暴击率 -= 百分比;
    }
    protected IEnumerator 秘卷通灵加暴伤携程(float 比例, float time, Character 绑定角色)
    {
        // Treated as a ratio: 0.5 displays as 暴击伤害加50% and adds 0.5 to 暴击倍率.
        显示UI脚本.Instance.字幕显示("暴击伤害加" + (比例*100).ToString() + "%",2f);
        绑定角色.暴击倍率 += 比例;
        yield return new WaitForSeconds(time);
        绑定角色.暴击倍率 -= 比例;
    }
    public void 播放音效(AudioClip 音频, float 音量 = 1.0f)
    {
        // Resources.Load returns null when no clip has that name, and this check then skips
        // playback instead of passing null on to 音频管理脚本.
        if (音频)
        {
         音频管理脚本.Instance.播放音频(音频,音量) ; 
        }
    } 
}
