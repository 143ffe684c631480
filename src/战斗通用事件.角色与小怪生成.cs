/*
 * Spawns fighters for each battle mode: the two duelists in a 对战 match, the two sides in 忍战,
 * two-versus-two in 忍术擂台, and the scripted enemies and allies in 忍战. Each method instantiates a
 * prefab and activates it. It then sets fields on the Character in the clone's children, such as
 * side, health, attack state "出场" and the bound 秘卷/通灵 names, and plays the "出场" animation. Finally
 * it hands the Character to 显示UI脚本 for its UI or health bar. Shared state lives on the 全局管理脚本
 * singleton: lineups, current slots, multipliers and difficulties are read there, and
 * 己方角色实例/敌方角色实例 are written back to it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

//公用事件系统（函数库）// 角色生成

public partial class 战斗通用事件 : MonoBehaviour
{
    //角色生成
    public void 角色生成in对战(string 归属)
    {
        // The two branches are independent checks, and only the exact strings "己方" and "敌方" match.
        // Any other value spawns nothing.
        if (归属 == "己方")//我方
        {
            // The clone keeps the prefab's active state, so it is explicitly activated on the next
            // line before its components are configured.
            var 对象 = Instantiate(全局管理脚本.Instance.己方登场角色, new Vector3(-9.5f, -2, 0), Quaternion.identity);
            对象.SetActive(true);
            对象.GetComponentInChildren<Character>().角色归属 = 归属;
            对象.GetComponentInChildren<Character>().角色控制方 = 归属;
            // Only the player's fighter is bound to the main camera's follow script. The enemy
            // branch never rebinds it.
            Camera.main.GetComponent<镜头跟随脚本>().镜头绑定(对象);
            全局管理脚本.Instance.己方角色实例 = 对象.GetComponentInChildren<Character>();

            // Health is scaled and truncated to int before the current health is derived, and the
            // next line reads the already-scaled total, so the order matters. Example: base 10000
            // × 对战玩法血量倍率 1.5 gives 15000, and a carried-over 当前血量比例 of 0.4 gives 6000 current
            // health.
            对象.GetComponentInChildren<Character>().总血量 = (int)(全局管理脚本.Instance.对战玩法血量倍率 * 对象.GetComponentInChildren<Character>().总血量);
            对象.GetComponentInChildren<Character>().当前血量 = (int)(对象.GetComponentInChildren<Character>().总血量 * 全局管理脚本.Instance.己方对战继承信息.当前血量比例);
            // 奥义 points are copied over as-is from the carried-over info, unlike health, which is
            // carried as a ratio.
            对象.GetComponentInChildren<Character>().当前奥义点数 = 全局管理脚本.Instance.己方对战继承信息.当前奥义点数;

            显示UI脚本.Instance.UI绑定(对象.GetComponentInChildren<Character>(), "己方");
            对象.GetComponentInChildren<Character>().攻击状态 = "出场";
            对象.GetComponentInChildren<Animator>().Play("出场");

            对象.GetComponentInChildren<Character>().是否主控 = true;
            // The lineup stores the 秘卷 key for slot s at index 3 + s and the 通灵 key at 6 + s, with
            // s taken from 双方当前登场位[0] here and [1] for the enemy. For example, slot 1 reads
            // indices 4 and 7, and the looked-up entries supply both the name and the icon
            // texture.
            对象.GetComponentInChildren<Character>().绑定秘卷 = 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.己方阵容[3 + 全局管理脚本.Instance.双方当前登场位[0]]].图标名称;
            对象.GetComponentInChildren<Character>().绑定通灵 = 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.己方阵容[6 + 全局管理脚本.Instance.双方当前登场位[0]]].图标名称;
            显示UI脚本.Instance.秘卷通灵图标更新(对象.GetComponentInChildren<Character>(),"己方", 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.己方阵容[3 + 全局管理脚本.Instance.双方当前登场位[0]]].图标贴图, 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.己方阵容[6 + 全局管理脚本.Instance.双方当前登场位[0]]].图标贴图);
        }
        if (归属 == "敌方")//敌方
        {
            // Mirrors the player branch at x = 9.5 but does not touch the camera.
            var 对象 = Instantiate(全局管理脚本.Instance.敌方登场角色, new Vector3(  9.5f, -2, 0), Quaternion.identity);
            对象.SetActive(true);
            对象.GetComponentInChildren<Character>().角色归属 = 归属;
            对象.GetComponentInChildren<Character>().角色控制方 = 归属;
            全局管理脚本.Instance.敌方角色实例 = 对象.GetComponentInChildren<Character>();
            对象.GetComponentInChildren<Character>().总血量 = (int)(全局管理脚本.Instance.对战玩法血量倍率 * 对象.GetComponentInChildren<Character>().总血量);
            对象.GetComponentInChildren<Character>().当前血量 = (int)(对象.GetComponentInChildren<Character>().总血量 * 全局管理脚本.Instance.敌方对战继承信息.当前血量比例);
            对象.GetComponentInChildren<Character>().当前奥义点数 = 全局管理脚本.Instance.敌方对战继承信息.当前奥义点数;
            显示UI脚本.Instance.UI绑定(对象.GetComponentInChildren<Character>(), "敌方");
            对象.GetComponentInChildren<Character>().攻击状态 = "出场";
            对象.GetComponentInChildren<Animator>().Play("出场");
           
            // Difficulty follows the score only when scoring is on and the mode is "人机小队". Below
            // 300 gives 一般, 300–599 gives 困难, 600–899 gives 极难, and 900 or more gives 超凡, so a
            // score of 650 yields 极难.
            if(全局管理脚本.Instance.是否计算积分 && 全局管理脚本.Instance.玩法模式细分 =="人机小队")
            {
                if(全局管理脚本.Instance.当前积分 <300)
                {
                    对象.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.一般;
                }
                else if(全局管理脚本.Instance.当前积分 <600)
                {
                    对象.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.困难;
                }
                else if (全局管理脚本.Instance.当前积分 < 900)
                {
                    对象.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.极难;
                }
                else
                {
                    对象.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.超凡;
                }
            }
            else
            {
                // In every other case the fixed 对战玩法人机难度 from the global manager is used.
                对象.GetComponentInChildren<人机控制脚本>().人机难度 = 全局管理脚本.Instance.对战玩法人机难度;
            }



            对象.GetComponentInChildren<Character>().绑定秘卷 = 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.敌方阵容[3 + 全局管理脚本.Instance.双方当前登场位[1]]].图标名称;
            对象.GetComponentInChildren<Character>().绑定通灵 = 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.敌方阵容[6 + 全局管理脚本.Instance.双方当前登场位[1]]].图标名称;
            显示UI脚本.Instance.秘卷通灵图标更新(对象.GetComponentInChildren<Character>(), "敌方", 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.敌方阵容[3 + 全局管理脚本.Instance.双方当前登场位[1]]].图标贴图, 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.敌方阵容[6 + 全局管理脚本.Instance.双方当前登场位[1]]].图标贴图);

        }
    }
    /// <summary>
    /// Unlike the 对战 variant, no health scaling or carried-over health or 奥义 is applied. Lineup
    /// indices 3 and 6 are fixed rather than offset by the current slot, and both fighters get 替身冷却
    /// set to 10.
    /// </summary>
    public void 角色生成in忍战(string 归属)
    {
        if (归属 == "己方")//我方
        {
            var 对象 = Instantiate(全局管理脚本.Instance.己方登场角色, new Vector3(-9, -2, 0), Quaternion.identity);
            对象.SetActive(true);
            对象.GetComponentInChildren<Character>().角色归属 = 归属;
            对象.GetComponentInChildren<Character>().角色控制方 = 归属;
            Camera.main.GetComponent<镜头跟随脚本>().镜头绑定(对象);
            全局管理脚本.Instance.己方角色实例 = 对象.GetComponentInChildren<Character>();
            显示UI脚本.Instance.UI绑定(对象.GetComponentInChildren<Character>(), "己方");
            对象.GetComponentInChildren<Character>().攻击状态 = "出场";
            对象.GetComponentInChildren<Animator>().Play("出场");

            对象.GetComponentInChildren<Character>().是否主控 = true;
            对象.GetComponentInChildren<Character>().绑定秘卷 = 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.己方阵容[3]].图标名称;
            对象.GetComponentInChildren<Character>().绑定通灵 = 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.己方阵容[6]].图标名称;
            显示UI脚本.Instance.秘卷通灵图标更新(对象.GetComponentInChildren<Character>(), "己方", 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.己方阵容[3]].图标贴图, 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.己方阵容[6]].图标贴图);
            对象.GetComponentInChildren<Character>().替身冷却 = 10f;
        }
        if (归属 == "敌方")//敌方
        {
            // The second fighter spawns at x = -5, on the same side of the stage as the player.
            // Its 角色归属 is "己方" while 角色控制方 is "敌方", so it counts as the player's team but is
            // controlled by the second side, and it is marked 是否副控 instead of 是否主控.
            var 对象 = Instantiate(全局管理脚本.Instance.敌方登场角色, new Vector3(-5, -2, 0), Quaternion.identity);
            对象.SetActive(true);
            对象.GetComponentInChildren<Character>().角色归属 = "己方";
            对象.GetComponentInChildren<Character>().角色控制方 = "敌方";
            全局管理脚本.Instance.敌方角色实例 = 对象.GetComponentInChildren<Character>();
            显示UI脚本.Instance.UI绑定(对象.GetComponentInChildren<Character>(), "敌方");
            对象.GetComponentInChildren<Character>().攻击状态 = "出场";
            对象.GetComponentInChildren<Animator>().Play("出场");

            对象.GetComponentInChildren<Character>().是否副控 = true;
            对象.GetComponentInChildren<Character>().绑定秘卷 = 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.敌方阵容[3]].图标名称;
            对象.GetComponentInChildren<Character>().绑定通灵 = 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.敌方阵容[6]].图标名称;
            显示UI脚本.Instance.秘卷通灵图标更新(对象.GetComponentInChildren<Character>(), "敌方", 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.敌方阵容[3]].图标贴图, 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.敌方阵容[6]].图标贴图);
            对象.GetComponentInChildren<Character>().替身冷却 = 10f;
        }
    }
    /// <summary>
    /// Returns two distinct positions from 0–3. The first pick is removed from the pool before the
    /// second draw, and the int overload of Random.Range excludes its upper bound. Example:
    /// Range(0,4)=2 picks 2 and leaves {0,1,3}, then Range(0,3)=2 picks 3, giving [2,3].
    /// </summary>
    private List<int> 获取位置()
    {
        List<int> 可选位置=new List<int> {0,1,2,3};
        List<int> 选中位置=new List<int>();
        var 第1次 = UnityEngine.Random.Range(0, 可选位置.Count);
        int 第1次结果 = 可选位置[第1次];
        选中位置.Add(第1次结果);
        可选位置.RemoveAt(第1次);
        var 第2次= UnityEngine.Random.Range(0, 可选位置.Count);
        int 第2次结果 = 可选位置[第2次];
        选中位置.Add(第2次结果);
        return 选中位置;
    }
    /// <summary>
    /// 忍术擂台阵容信息 indices 0 and 1 hold the player side's ninjas and 2 and 3 the AI side's. Each side
    /// gets its own random pair of grid positions.
    /// </summary>
    public void 角色生成in忍术擂台()
    {
        List<int> 生成位置 = 获取位置();
        for (int i = 0; i < 2; i++)
        {
            //生成己方
            var 对象 = Instantiate(预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.忍术擂台阵容信息[i]].图标绑定对象, new Vector3(-15, -2, 0), Quaternion.identity);
            // Positions form a 2×2 grid on the left. Values 0 and 1 use the upper row (y = -2) at
            // x = -15 and -7, and values 2 and 3 use the lower row (y = -6).
            switch (生成位置[i])
            {
                case 0:
                    对象.transform.position = new Vector3(-15, -2, 0);
                    break;
                case 1:
                    对象.transform.position = new Vector3(-07, -2, 0);
                    break;
                case 2:
                    对象.transform.position = new Vector3(-15, -6, 0);
                    break;
                case 3:
                    对象.transform.position = new Vector3(-07, -6, 0);
                    break;
            }
            Character 角色信息 = 对象.GetComponentInChildren<Character>();
            对象.SetActive(true);
            // Only 角色归属 is assigned here. 角色控制方 keeps whatever value the prefab has.
            角色信息.角色归属 = "己方";

            //生成小怪血条
            显示UI脚本.Instance.生成小怪血条(角色信息);
            //人机难度
            switch (全局管理脚本.Instance.忍术擂台难度)
            {
                // 忍术擂台难度 0–3 maps to 一般, 困难, 极难 and 超凡 on both sides. Any other value falls to
                // default and leaves the prefab's difficulty unchanged.
                case 0:
                    角色信息.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.一般;
                    break;
                case 1:
                    角色信息.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.困难;
                    break;
                case 2:
                    角色信息.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.极难;
                    break;
                case 3:
                    角色信息.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.超凡;
                    break;
                default:
                    break;
            }
            角色信息.攻击状态 = "出场";
            对象.GetComponentInChildren<Animator>().Play("出场");
            // Both 秘卷 and 通灵 are set to "禁用", and their cooldown timers are set to 999 seconds.
            角色信息.绑定秘卷 = "禁用";
            角色信息.绑定通灵 = "禁用";
            角色信息.秘卷冷却计时 = 999f;
            角色信息.通灵冷却计时 = 999f;
        }
        // A fresh draw is made for the AI side, so its layout is independent of the player side's.
        List<int> 生成位置AI = 获取位置();
            for (int i = 0; i < 2; i++)
            {
            //生成AI
            var 对象 = Instantiate(预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.忍术擂台阵容信息[i + 2]].图标绑定对象, new Vector3(15, -2, 0), Quaternion.identity);
            // Mirrors the player grid on the right, with x = 15 and 7 instead of -15 and -7.
            switch (生成位置AI[i])
            {
                case 0:
                    对象.transform.position = new Vector3(15, -2, 0);
                    break;
                case 1:
                    对象.transform.position = new Vector3(7, -2, 0);
                    break;
                case 2:
                    对象.transform.position = new Vector3(15, -6, 0);
                    break;
                case 3:
                    对象.transform.position = new Vector3(7, -6, 0);
                    break;
            }
            Character 角色信息 = 对象.GetComponentInChildren<Character>();
            对象.SetActive(true);
            角色信息.角色归属 = "敌方";

            //生成小怪血条
            显示UI脚本.Instance.生成小怪血条(角色信息);
            //人机难度
            switch (全局管理脚本.Instance.忍术擂台难度)
            {
                case 0:
                    角色信息.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.一般;
                    break;
                case 1:
                    角色信息.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.困难;
                    break;
                case 2:
                    角色信息.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.极难;
                    break;
                case 3:
                    角色信息.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.超凡;
                    break;
                default:
                    break;
            }
            角色信息.攻击状态 = "出场";
            对象.GetComponentInChildren<Animator>().Play("出场");
            角色信息.绑定秘卷 = "禁用";
            角色信息.绑定通灵 = "禁用";
            角色信息.秘卷冷却计时 = 999f;
            角色信息.通灵冷却计时 = 999f;
        }
    }

    /// <summary>
    /// Total health is a fixed 10000 × 忍战敌人血量倍率, while current health scales the passed 血量. A
    /// minion can therefore start partly damaged: 血量 5000 with a multiplier of 2 gives 20000 total
    /// and 10000 current. 伤害加成 is lowered by 0.5 from the prefab's value.
    /// </summary>
    public void 生成小怪in忍战(GameObject 小怪预制体, Vector3 生成位置, int 血量)
        {
            GameObject 对象 = Instantiate(小怪预制体, 生成位置, Quaternion.identity);
            对象.SetActive(true);
            对象.GetComponentInChildren<Character>().总血量 = (int)(10000* 全局管理脚本.Instance.忍战敌人血量倍率);
        对象.GetComponentInChildren<Character>().当前血量 = (int)(血量 * 全局管理脚本.Instance.忍战敌人血量倍率);
            对象.GetComponentInChildren<Character>().伤害加成 = 对象.GetComponentInChildren<Character>().伤害加成 - 0.5f;
            对象.GetComponentInChildren<Character>().移动速度 = 10;
            // Minions are the only spawn here set to 简单 difficulty.
            对象.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.简单;
            对象.GetComponentInChildren<Character>().角色归属 = "敌方";
            对象.GetComponentInChildren<Character>().攻击状态 = "出场";
            对象.GetComponentInChildren<Character>().绑定秘卷 = "禁用";
            对象.GetComponentInChildren<Character>().绑定通灵 = "禁用";
            // A 0.5-second 起身无敌时间 is set here. The 秘卷/通灵 cooldown timers are not set, unlike the
            // other 忍战 enemy spawns, but both are bound to "禁用".
            对象.GetComponentInChildren<Character>().起身无敌时间 = 0.5f;
            对象.GetComponentInChildren<Animator>().Play("出场");
            // The object and 0.8 are passed to the 启动人机 coroutine, which is started on this
            // component, so it stops if this component's GameObject is disabled or destroyed.
            StartCoroutine(启动人机(对象, 0.8f));
            显示UI脚本.Instance.生成小怪血条(对象.GetComponentInChildren<Character>());
        }
    /// <summary>
    /// Unlike minions, both total and current health equal 血量 × 忍战敌人血量倍率, so a boss starts at full
    /// health.
    /// </summary>
    public void 生成首领in忍战(GameObject 小怪预制体, Vector3 生成位置, int 血量)
    {
        GameObject 对象 = Instantiate(小怪预制体, 生成位置, Quaternion.identity);
        对象.SetActive(true);
        对象.GetComponentInChildren<Character>().总血量 = (int)(血量 * 全局管理脚本.Instance.忍战敌人血量倍率);
        对象.GetComponentInChildren<Character>().当前血量 = (int)(血量 * 全局管理脚本.Instance.忍战敌人血量倍率);
        对象.GetComponentInChildren<Character>().移动速度 = 10;
        对象.GetComponentInChildren<Character>().伤害加成 = 对象.GetComponentInChildren<Character>().伤害加成 - 0.5f;
        对象.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.一般;
        对象.GetComponentInChildren<Character>().角色归属 = "敌方";
        对象.GetComponentInChildren<Character>().攻击状态 = "出场";
        // 替身冷却计时 is set to 3, while 秘卷 and 通灵 are locked out with 999-second timers.
        对象.GetComponentInChildren<Character>().替身冷却计时 = 3f;
        对象.GetComponentInChildren<Character>().起身无敌时间 = 0.5f;
        对象.GetComponentInChildren<Character>().秘卷冷却计时 = 999f;
        对象.GetComponentInChildren<Character>().通灵冷却计时 = 999f;
        对象.GetComponentInChildren<Character>().绑定秘卷 = "禁用";
        对象.GetComponentInChildren<Character>().绑定通灵 = "禁用";
        对象.GetComponentInChildren<Animator>().Play("出场");
        StartCoroutine(启动人机(对象, 0.8f));
        显示UI脚本.Instance.生成小怪血条(对象.GetComponentInChildren<Character>());
    }
    /// <summary>
    /// Uses the same health rule as the boss but at speed 7, and its 替身 timer is 999, blocking that
    /// move as well.
    /// </summary>
    public void 生成魔像in忍战(GameObject 小怪预制体, Vector3 生成位置, int 血量)
    {
        GameObject 对象 = Instantiate(小怪预制体, 生成位置, Quaternion.identity);
        对象.SetActive(true);
        对象.GetComponentInChildren<Character>().总血量 = (int)(血量 * 全局管理脚本.Instance.忍战敌人血量倍率);
        对象.GetComponentInChildren<Character>().当前血量 = (int)(血量* 全局管理脚本.Instance.忍战敌人血量倍率);
        对象.GetComponentInChildren<Character>().移动速度 = 7 ;
        对象.GetComponentInChildren<Character>().伤害加成 =对象.GetComponentInChildren<Character>().伤害加成-0.5f;
        对象.GetComponentInChildren<Character>().替身冷却计时 = 999f;
        对象.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.一般;
        对象.GetComponentInChildren<Character>().角色归属 = "敌方";
        对象.GetComponentInChildren<Character>().攻击状态 = "出场";
        对象.GetComponentInChildren<Character>().秘卷冷却计时 = 999f;
        对象.GetComponentInChildren<Character>().通灵冷却计时 = 999f;
        对象.GetComponentInChildren<Character>().绑定秘卷 = "禁用";
        对象.GetComponentInChildren<Character>().绑定通灵 = "禁用";
        对象.GetComponentInChildren<Animator>().Play("出场");
        StartCoroutine(启动人机(对象, 0.8f));
        显示UI脚本.Instance.生成小怪血条(对象.GetComponentInChildren<Character>());
    }

    /// <summary>
    /// Takes a smaller 0.3 cut to 伤害加成 and runs at 困难. It also sets 强化形态 to "忍战".
    /// </summary>
    public void 生成天道超in忍战(GameObject 小怪预制体, Vector3 生成位置, int 血量)
    {
        GameObject 对象 = Instantiate(小怪预制体, 生成位置, Quaternion.identity);
        对象.SetActive(true);
        对象.GetComponentInChildren<Character>().总血量 = (int)(血量 * 全局管理脚本.Instance.忍战敌人血量倍率);
        对象.GetComponentInChildren<Character>().当前血量 = (int)(血量 * 全局管理脚本.Instance.忍战敌人血量倍率);
        对象.GetComponentInChildren<Character>().移动速度 = 7;
        对象.GetComponentInChildren<Character>().伤害加成 = 对象.GetComponentInChildren<Character>().伤害加成 - 0.3f;
        对象.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.困难;
        对象.GetComponentInChildren<Character>().强化形态 = "忍战";
        对象.GetComponentInChildren<Character>().角色归属 = "敌方";
        对象.GetComponentInChildren<Character>().攻击状态 = "出场";
        对象.GetComponentInChildren<Character>().替身冷却计时 = 999f;
        对象.GetComponentInChildren<Character>().秘卷冷却计时 = 999f;
        对象.GetComponentInChildren<Character>().通灵冷却计时 = 999f;
        对象.GetComponentInChildren<Character>().起身无敌时间 = 0.5f;
        // Instead of "禁用", this enemy is bound to the 秘卷 "霸体" and the 通灵 "熊猫", although both
        // cooldown timers start at 999.
        对象.GetComponentInChildren<Character>().绑定秘卷 = "霸体";
        对象.GetComponentInChildren<Character>().绑定通灵 = "熊猫";
        对象.GetComponentInChildren<Animator>().Play("出场");
        StartCoroutine(启动人机(对象, 0.8f));
        显示UI脚本.Instance.生成小怪血条(对象.GetComponentInChildren<Character>());
    }

    /// <summary>
    /// Spawns only in single-player 忍战. In two-player challenges the call does nothing.
    /// </summary>
    public void 生成武士in忍战(GameObject 小怪预制体, Vector3 生成位置, int 血量)
    {
        if(全局管理脚本.Instance.忍战是否双人挑战==false)
        {
            GameObject 对象 = Instantiate(小怪预制体, 生成位置, Quaternion.identity);
            对象.SetActive(true);
            // Allied units skip the enemy multiplier. Total health is a flat 10000, and current
            // health is 血量 unscaled.
            对象.GetComponentInChildren<Character>().总血量 = 10000 ;
            对象.GetComponentInChildren<Character>().当前血量 = 血量;
            对象.GetComponentInChildren<Character>().伤害加成 = 对象.GetComponentInChildren<Character>().伤害加成 - 0.5f;
            对象.GetComponentInChildren<Character>().移动速度 = 10;
            对象.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.一般;
            对象.GetComponentInChildren<Character>().绑定秘卷 = "禁用";
            对象.GetComponentInChildren<Character>().绑定通灵 = "禁用";
            // This ally is set to side "己方", while its 伤害加成 is still reduced by 0.5.
            对象.GetComponentInChildren<Character>().角色归属 = "己方";
            对象.GetComponentInChildren<Character>().攻击状态 = "出场";
            对象.GetComponentInChildren<Animator>().Play("出场");
            StartCoroutine(启动人机(对象, 0.8f));
            显示UI脚本.Instance.生成小怪血条(对象.GetComponentInChildren<Character>());
        }
    }

    /// <summary>
    /// Like 生成武士in忍战, this spawns only when 忍战是否双人挑战 is false and uses flat 10000 and raw 血量
    /// health.
    /// </summary>
    public void 生成援助in忍战(GameObject 小怪预制体, Vector3 生成位置, int 血量)
    {
        if (全局管理脚本.Instance.忍战是否双人挑战 == false)
        {
            GameObject 对象 = Instantiate(小怪预制体, 生成位置, Quaternion.identity);
            对象.SetActive(true);
            对象.GetComponentInChildren<Character>().总血量 = 10000;
            对象.GetComponentInChildren<Character>().当前血量 = 血量;
            对象.GetComponentInChildren<Character>().移动速度 = 10;
            对象.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.一般;
            对象.GetComponentInChildren<Character>().秘卷冷却计时 = 999f;
            对象.GetComponentInChildren<Character>().通灵冷却计时 = 999f;
            对象.GetComponentInChildren<Character>().绑定秘卷 = "禁用";
            // This is the only ally bound to a 通灵, "忍犬", but its 通灵冷却计时 is set to 999 above. 伤害加成
            // is left at the prefab's value.
            对象.GetComponentInChildren<Character>().绑定通灵 = "忍犬";
            对象.GetComponentInChildren<Character>().角色归属 = "己方";
            对象.GetComponentInChildren<Character>().攻击状态 = "出场";
            对象.GetComponentInChildren<Animator>().Play("出场");
            StartCoroutine(启动人机(对象, 0.8f));
            显示UI脚本.Instance.生成小怪血条(对象.GetComponentInChildren<Character>());
        }
    }
}
