/*
 * Runs the wave-based spawning for the two "忍界大战" stages, the end-of-battle reward settlement and
 * panel, and three small coroutines for respawn delay, AI start-up and single-frame stepping.
 * 忍界大战刷怪 advances the shared 当前层数 once per call, spawns that wave's enemies with fixed health
 * values and, on some waves, resets 忍界大战刷怪倒计时; past the last wave it calls 战斗结束. 结束面板 reads 战斗结果,
 * 当前层数, the kill counters and 战斗倒计时, so those must hold final values before it runs. It then adds
 * the coins, saves, and chooses which result buttons to show.
 */
using TMPro;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using FishNet.Object;



public partial class 战斗通用事件 : MonoBehaviour
{
    /// <summary>
    /// Inspector defaults hold two entries each, the lower bound first and the upper bound second
    /// (-15 to 15 horizontally, -5 to 1 vertically).
    /// </summary>
    [Header("地图限位")]
    public float[] 地图x轴边缘 = new float[2] { -15f, 15f };
    public float[] 地图y轴边缘 = new float[2] { -5f, 1f };

    [Header("镜头相关")]
    public float 原始镜头大小 = 8f;
    /// <summary>
    /// Multiplier with a default of 1; 原始镜头大小 is the unscaled camera size it would apply to.
    /// </summary>
    public float 视角缩放倍数 = 1f;
    /// <summary>
    /// Private, so it keeps this default unless changed in code.
    /// </summary>
    float 视角缩放速度 = 10f;

    public float 时缓尺度 = 1f;

    /// <summary>
    /// Three slot indices in their default order 0, 1, 2.
    /// </summary>
    public int[] 无尽小队登场顺序 = new int[3] { 0, 1, 2 };


    /// <summary>
    /// Spawns the next wave; the caller decides when, presumably from 忍界大战刷怪倒计时, which this method
    /// refills on ordinary waves.
    /// </summary>
    public void 忍界大战刷怪()
    {
        // Outside battle state nothing happens, not even the wave counter advancing.
        if (是否战斗状态 == true)
        {
            if (全局管理脚本.Instance.忍战关卡选择 == "白绝战场")
            {
                // The counter is incremented before spawning, so the first call spawns wave 1 and
                // the panel text always shows the wave just spawned.
                当前层数 += 1;
                忍战模式面板.GetComponentInChildren<TextMeshProUGUI>().text = "当前波次：" + 当前层数;
                // Health rises by band: 1000 for waves 1–5, 1300 for 6–9, then larger mixed waves
                // at each multiple of 10.
                if (当前层数 <= 5)
                {
                    生成小怪in忍战(白绝预制体, new Vector3(10, -2f, 0), 1000);
                }
                else if (当前层数 < 10)
                {
                        生成小怪in忍战(白绝预制体, new Vector3(10, -2f, 0), 1300);                    
                }
                else if (当前层数 == 10)
                {
                        // Wave 10 is the first boss wave: a samurai enters from the left edge (x =
                        // -10) while the boss enters from the right (x = 10).
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(-2f, 0f), 0), 3000);
                        生成首领in忍战(白绝预制体, new Vector3(10, -2f + Random.Range(-1.5f, 1.5f), 0), 1500);
                }
                else if (当前层数 <= 15)
                {
                        // The Random.Range offsets split the two spawns vertically, one above y =
                        // -2 and one below, so they do not stack on the same point.
                        生成小怪in忍战(白绝预制体, new Vector3(10, -2f + Random.Range(0, 1.5f), 0), 1500);
                        生成小怪in忍战(小十尾预制体, new Vector3(10, -2f + Random.Range(-1.5f, 0), 0), 1500);                
                }
                else if (当前层数 < 20)
                {
                        生成小怪in忍战(白绝预制体, new Vector3(10, -2f + Random.Range(0, 1.5f), 0), 1800);
                        生成小怪in忍战(小十尾预制体, new Vector3(10, -2f + Random.Range(-1.5f, 0), 0), 1800);
                }
                else if (当前层数 == 20)
                {
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(-2f, 0f), 0), 3000);
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(-2f, 0f), 0), 3000);
                        生成小怪in忍战(白绝预制体, new Vector3(10, -2f + Random.Range(0, 1.5f), 0), 1800);
                        生成小怪in忍战(小十尾预制体, new Vector3(10, -2f + Random.Range(-1.5f, 0), 0), 1800);
                        生成首领in忍战(红绝预制体, new Vector3(10, -2f, 0), 6000);
                }
                else if (当前层数 <= 25)
                {
                        生成小怪in忍战(白绝预制体, new Vector3(10, -2f + Random.Range(0, 1.5f), 0), 2000);
                        生成小怪in忍战(小十尾预制体, new Vector3(10, -2f + Random.Range(-1.5f, 0), 0), 2000);
                }
                else if (当前层数 < 30)
                {
                        生成小怪in忍战(白绝预制体, new Vector3(10, -2f + Random.Range(0, 2f), 0), 2000);
                        生成小怪in忍战(小十尾预制体, new Vector3(10, -2f + Random.Range(-2f, 0f), 0), 2000);
                        // From wave 26 a third enemy comes from the left, so the player is
                        // attacked from both sides.
                        生成小怪in忍战(白绝预制体, new Vector3(-10, -2f + Random.Range(-2, 2f), 0), 2000);
                }
                else if (当前层数 == 30)
                {
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(-2f, 0f), 0), 3000);
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(-2f, 0f), 0), 3000);
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(-2f, 0f), 0), 3000);
                        生成小怪in忍战(白绝预制体, new Vector3(10, -2f + Random.Range(0, 2f), 0), 2000);
                        生成小怪in忍战(小十尾预制体, new Vector3(10, -2f + Random.Range(-2f, 0f), 0), 2000);
                        生成小怪in忍战(白绝预制体, new Vector3(-10, -2f + Random.Range(-2, 2f), 0), 2000);                       
                        // Wave 30 spawns the same prefab twice at 10000 health, once through the
                        // minion path and once through the boss path.
                        生成小怪in忍战(红绝预制体, new Vector3(10, -2f, 0), 10000);
                        生成首领in忍战(红绝预制体, new Vector3(10, -2f, 0), 10000);
                }
                else if (当前层数 <= 35)
                {
                        生成小怪in忍战(白绝预制体, new Vector3(10, -2f + Random.Range(0, 2f), 0), 2300);
                        生成小怪in忍战(小十尾预制体, new Vector3(10, -2f + Random.Range(-2f, 0f), 0), 2300);
                        生成小怪in忍战(白绝预制体, new Vector3(-10, -2f + Random.Range(-2, 2f), 0), 2300);
                }
                else if (当前层数 < 40)
                {
                        // From wave 36 the x position is random across -10..10 as well, so enemies
                        // can appear anywhere along the lane rather than only at the edges.
                        生成小怪in忍战(小十尾预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(0, 2f), 0), 2500);
                        生成小怪in忍战(白绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(-2f, 0f), 0), 2500);
                        生成小怪in忍战(小十尾预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(-2, 2f), 0), 2500);
                        生成小怪in忍战(白绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(0, 2f), 0), 2500);                   
                }
                else if (当前层数 == 40)
                {
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(-2f, 0f), 0), 3000);
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(-2f, 0f), 0), 3000);
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(0, 2f), 0), 3000);
                        生成小怪in忍战(红绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(0, 2f), 0), 7000);
                        生成首领in忍战(红绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(0, 2f), 0), 9000);
                        生成小怪in忍战(红绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(0, 2f), 0), 7000);                        
                }
                else if (当前层数 <= 45)
                {
                        生成小怪in忍战(小十尾预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(0, 2f), 0), 3000);
                        生成小怪in忍战(白绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(-2f, 0f), 0), 3000);
                        生成小怪in忍战(小十尾预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(-2, 2f), 0), 3000);
                        生成小怪in忍战(白绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(0, 2f), 0), 3000);                    
                }
                else if (当前层数 < 50)
                {
                        生成小怪in忍战(小十尾预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(0, 2f), 0), 3200);
                        生成小怪in忍战(白绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(-2f, 0f), 0), 3200);
                        生成小怪in忍战(小十尾预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(-2, 2f), 0), 3200);
                        生成小怪in忍战(白绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(0, 2f), 0), 3200);
                        生成小怪in忍战(白绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(-2f, 0f), 0), 3200);
                }
                else if (当前层数 == 50)
                {
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(-2f, 0f), 0), 3000);
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(-2f, 0f), 0), 3000);
                        生成武士in忍战(武士预制体, new Vector3(-10, -2f + Random.Range(0, 2f), 0), 3000);
                        生成小怪in忍战(红绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(0, 2f), 0), 8000);
                        生成小怪in忍战(红绝预制体, new Vector3(Random.Range(-10f, 10f), -2f + Random.Range(0, 2f), 0), 8000);
                        // Wave 50 is the last scripted wave; it ends with the 魔像 spawn at 16000
                        // health.
                        生成魔像in忍战(魔像预制体, new Vector3(10, -2f, 0), 16000);                                                              
                }
                else
                {
                    // Any wave past 50 spawns nothing and ends the battle.
                    战斗结束();
                }


                // Waves that are multiples of 10 leave the countdown untouched, and so do waves 51
                // and above. Otherwise the delay is 5 for waves below 20, 8 below 40 and 12 below
                // 50; wave 25, for example, gets 8.
                if (当前层数 % 10 != 0)
                {
                    if (当前层数 < 20)
                    {
                        忍界大战刷怪倒计时 = 5;
                    }
                    else if (当前层数 < 40)
                    {
                        忍界大战刷怪倒计时 = 8;
                    }
                    else if (当前层数 < 50)
                    {
                        忍界大战刷怪倒计时 = 12;
                    }
                }
            }
            else if (全局管理脚本.Instance.忍战关卡选择 == "佩恩入侵")
            {
                // The same pre-increment applies, so wave 1 uses prefab index 0.
                当前层数 += 1;
                忍战模式面板.GetComponentInChildren<TextMeshProUGUI>().text = "当前波次：" + 当前层数;


                if (当前层数 == 1)
                {
                    生成首领in忍战(忍战佩恩入侵角色预制体[0], new Vector3(10, -2f, 0), 8000);
                }
                else if (当前层数 == 2)
                {
                    生成首领in忍战(忍战佩恩入侵角色预制体[1], new Vector3(-10, -2f, 0), 8000);
                }
                else if (当前层数 == 3)
                {
                    显示UI脚本.Instance.字幕显示("卡卡西赶来支援！", 3);
                    // Prefab index 7 is spawned as an ally on the player's side (x = -10) in the
                    // same wave as bosses 2 and 3.
                    生成援助in忍战(忍战佩恩入侵角色预制体[7], new Vector3(-10, -2f, 0), 10000);
                    生成首领in忍战(忍战佩恩入侵角色预制体[2], new Vector3(10, -1f, 0), 10000);
                    生成首领in忍战(忍战佩恩入侵角色预制体[3], new Vector3(10, -3f, 0), 10000);                    

                }
                else if (当前层数 == 4)
                {
                    生成首领in忍战(忍战佩恩入侵角色预制体[4], new Vector3(10, -2f, 0), 10000);
                    显示UI脚本.Instance.字幕显示("开始复活被打倒的佩恩！", 3);

                }
                else if (当前层数 == 5)
                {
                    显示UI脚本.Instance.字幕显示("佩恩天道出现！", 3);
                    生成首领in忍战(忍战佩恩入侵角色预制体[5], new Vector3(10, -2f, 0), 13000);                   
                }
                else if (当前层数 == 6)
                {
                    显示UI脚本.Instance.字幕显示("人间道，修罗道复活！", 3);
                    // Wave 6 spawns prefabs 2 and 3 again, with 11000 health instead of the 10000
                    // they had in wave 3.
                    生成首领in忍战(忍战佩恩入侵角色预制体[2], new Vector3(10, -1f, 0), 11000);
                    生成首领in忍战(忍战佩恩入侵角色预制体[3], new Vector3(10, -3f, 0), 11000);
                }
                else if (当前层数 == 7)
                {
                    显示UI脚本.Instance.字幕显示("接下来是最终的决战了！!", 3);
                    // The final wave uses its own spawn method rather than 生成首领in忍战.
                    生成天道超in忍战(忍战佩恩入侵角色预制体[6], new Vector3(10, -2f, 0), 13000);

                }
                else
                {
                    // Any wave after 7 ends the battle.
                    战斗结束();
                }
                // Only waves 1, 2, 4 and 6 set a countdown (30, 30, 40, 30); after waves 3, 5 and
                // 7 it is left as it was.
                if (当前层数 < 3)
                {
                    忍界大战刷怪倒计时 = 30;
                }
                else if (当前层数 == 4)
                {
                    忍界大战刷怪倒计时 = 40;
                }
                else if (当前层数 == 6)
                {
                    忍界大战刷怪倒计时 = 30;
                }


            }           
        }

        
    }







    /// <summary>
    /// Waits 4 seconds of scaled time, so it stalls while Time.timeScale is 0, then rebuilds the
    /// character for the given side.
    /// </summary>
    IEnumerator 角色复活(string 归属)
    {
        yield return new WaitForSeconds(4);

        角色生成(归属);
    }

    /// <summary>
    /// Computes coins (and a score in "强者挑战"), saves, and fills in the result panel; 战斗结果 must
    /// already be "胜利" or "失败".
    /// </summary>
    void 结束面板()
    {
        int 金币奖励 = 0;
        int 分数 = 0;

        // This mode awards no coins here, so 金币奖励 stays 0.
        if(全局管理脚本.Instance.玩法模式 == "忍术对战")
        {
            
        }
        else if(全局管理脚本.Instance.玩法模式 == "忍界大战")
        {
            if(全局管理脚本.Instance.忍战关卡选择 == "白绝战场")
            {
                if(战斗结果 == "胜利")
                {
                    // Coins grow with the wave reached plus steps at waves 10, 20, 30 and 40, with
                    // +15 on a win, all scaled by 忍战敌人血量倍率. If 当前层数 is an int, winning at wave 30
                    // gives 15+3+2+3+0+15 = 38 before scaling.
                    金币奖励 = (int)((当前层数 / 2 + 当前层数 / 10 + 当前层数 / 20 * 2 + 当前层数 / 30 * 3 + 当前层数 / 40 * 4 + 15) * 全局管理脚本.Instance.忍战敌人血量倍率);
                }
                else
                {
                    金币奖励 = (int)((当前层数 / 2 + 当前层数 / 10 + 当前层数 / 20 * 2 + 当前层数 / 30 * 3 + 当前层数 / 40 * 4) * 全局管理脚本.Instance.忍战敌人血量倍率);
                }
            }
            else if (全局管理脚本.Instance.忍战关卡选择 == "佩恩入侵")
            {
                if (战斗结果 == "胜利")
                {
                    // Each kill counted in 击败白绝数量 is worth 3 and each in 击败强化白绝数量 is worth 6; a
                    // win adds 15 before the multiplier.
                    金币奖励 = (int)((击败白绝数量 * 3 + 击败强化白绝数量 * 6 + 15) * 全局管理脚本.Instance.忍战敌人血量倍率);
                }
                else
                {
                    金币奖励 = (int)((击败白绝数量 * 3 + 击败强化白绝数量 * 6) * 全局管理脚本.Instance.忍战敌人血量倍率);
                }
            }
        }
        else if(全局管理脚本.Instance.玩法模式 == "无尽试炼")
        {
            // A loss in this mode awards nothing and changes no save data.
            if(战斗结果 == "胜利")
            {
                //获得金币
                if(存档读档脚本.存档实例玩法.无尽试炼当前层 < 50)
                {
                    金币奖励 = 1;
                }
                else if(存档读档脚本.存档实例玩法.无尽试炼当前层 < 250)
                {
                    金币奖励 = 2;
                }
                else
                {
                    金币奖励 = 3;
                }

                //保存存档
                存档读档脚本.存档实例玩法.无尽当前血量比例 = (float)全局管理脚本.Instance.己方角色实例.当前血量 / 全局管理脚本.Instance.己方角色实例.总血量;
                // Health ratio, 奥义 points and energy are stored so the next floor can resume from
                // the current state; the float cast keeps the ratio from truncating.
                存档读档脚本.存档实例玩法.无尽当前奥义点 = 全局管理脚本.Instance.己方角色实例.当前奥义点数;
                存档读档脚本.存档实例玩法.无尽当前能量 = 全局管理脚本.Instance.己方角色实例.当前能量;
                // The best floor is updated before the current floor is advanced, so it records
                // the floor just cleared.
                if(存档读档脚本.存档实例玩法.无尽试炼最高层 < 存档读档脚本.存档实例玩法.无尽试炼当前层)
                {
                    存档读档脚本.存档实例玩法.无尽试炼最高层 = 存档读档脚本.存档实例玩法.无尽试炼当前层;
                }
                存档读档脚本.存档实例玩法.无尽试炼当前层 += 1;
                // The 无尽是否再战 flag is cleared together with the floor advance, and the whole record
                // is saved at once.
                存档读档脚本.存档实例玩法.无尽是否再战 = false;
                存档读档脚本.保存存档("玩法");
            }
            
        }
        else if(全局管理脚本.Instance.玩法模式 == "强者挑战")
        {
            if(战斗结果 == "胜利")
            {
                if(全局管理脚本.Instance.强者挑战难度 == "普通")
                {
                    if(全局管理脚本.Instance.玩法模式细分 == "强者小队")
                    {
                        金币奖励 = 3;
                    }
                    else
                    {
                        金币奖励 = 5;
                    }
                    // Normal score is up to 75 from remaining health plus up to 75 from time left.
                    // With half health and 100 time remaining: 37 + 50 = 87.
                    分数 += (int)((float)全局管理脚本.Instance.己方角色实例.当前血量 / 全局管理脚本.Instance.己方角色实例.总血量 * 75);
                    // The 150 threshold matches where 战斗倒计时 / 2 would reach 75, so the time part
                    // is effectively capped at 75.
                    if(战斗倒计时 >= 150)
                    {
                        分数 += 75;
                    }
                    else
                    {
                        分数 += (int)(战斗倒计时 / 2);
                    }
                }
                else if(全局管理脚本.Instance.强者挑战难度 == "困难")
                {
                    if (全局管理脚本.Instance.玩法模式细分 == "强者小队")
                    {
                        金币奖励 = 8;
                    }
                    else
                    {
                        金币奖励 = 12;
                    }
                    // Hard doubles both parts: up to 150 from health and up to 150 from the
                    // remaining time, taken one to one.
                    分数 += (int)((float)全局管理脚本.Instance.己方角色实例.当前血量 / 全局管理脚本.Instance.己方角色实例.总血量 * 150);
                    if (战斗倒计时 >= 150)
                    {
                        分数 += 150;
                    }
                    else
                    {
                        分数 += (int)(战斗倒计时);
                    }
                }


                // The record is kept per challenge target (强者挑战目标序号), and a save happens only when
                // it is beaten. A difficulty other than the two handled leaves 分数 at 0.
                if(分数 > 存档读档脚本.存档实例玩法.强者挑战最高分[全局管理脚本.Instance.强者挑战目标序号])
                {
                    存档读档脚本.存档实例玩法.强者挑战最高分[全局管理脚本.Instance.强者挑战目标序号] = 分数;
                    存档读档脚本.保存存档("玩法");
                }
            }
        }
        else if(全局管理脚本.Instance.玩法模式 == "忍术擂台")
        {
            // The reward is paid only when the battle outcome matches the side chosen in 忍术擂台助威方:
            // side 0 pays on a win, side 1 on a loss.
            if(战斗结果 == "胜利" && 全局管理脚本.Instance.忍术擂台助威方 == 0)
            {
                金币奖励 = 全局管理脚本.Instance.忍术擂台金币奖励; 
            }
            else if(战斗结果 == "失败" && 全局管理脚本.Instance.忍术擂台助威方 == 1)
            {
                金币奖励 = 全局管理脚本.Instance.忍术擂台金币奖励; 
            }
            else
            {
                金币奖励 = 0;
            }
        }

        // Coins are added and the "基本" save is written on every path, even when the reward is 0.
        全局管理脚本.Instance.金币数量 += 金币奖励;
        存档读档脚本.保存存档("基本");


        if (全局管理脚本.Instance.玩法模式 == "强者挑战" && 战斗结果 == "胜利")
        {
            // Only a winning "强者挑战" shows the score line; every other case shows just the coin
            // line.
            战斗UI管理脚本.Instance.奖励结算文本.text = "分数：" + 分数.ToString() + "\n" + "金币+" + 金币奖励.ToString();
        }
        else
        {
            战斗UI管理脚本.Instance.奖励结算文本.text = "金币+" + 金币奖励.ToString();
        }
        战斗UI管理脚本.Instance.奖励结算面板.SetActive(true);

        if(全局管理脚本.Instance.玩法模式 == "忍术对战" || 全局管理脚本.Instance.玩法模式 == "忍界大战" || 全局管理脚本.Instance.玩法模式 == "强者挑战")
        {
            战斗UI管理脚本.Instance.战斗结束面板.SetActive(true);
            // Buttons are only switched on here, never off, except index 0 in the final branch;
            // any state left from an earlier panel would carry over.
            战斗UI管理脚本.Instance.战斗结束按钮[0].gameObject.SetActive(true);
            战斗UI管理脚本.Instance.战斗结束按钮[1].gameObject.SetActive(true);

        }
        else if(全局管理脚本.Instance.玩法模式 == "无尽试炼")
        {
            战斗UI管理脚本.Instance.战斗结束面板.SetActive(true);
            // On an endless win, button 3 is offered instead of 0 and 2, matching the floor that
            // was already advanced and saved above.
            if (战斗结果 == "胜利")
            {
                战斗UI管理脚本.Instance.战斗结束按钮[3].gameObject.SetActive(true);
                战斗UI管理脚本.Instance.战斗结束按钮[1].gameObject.SetActive(true);
            }
            else
            {
                战斗UI管理脚本.Instance.战斗结束按钮[0].gameObject.SetActive(true);
                战斗UI管理脚本.Instance.战斗结束按钮[1].gameObject.SetActive(true);
                战斗UI管理脚本.Instance.战斗结束按钮[2].gameObject.SetActive(true);
            }
            

        }
        else
        {
            战斗UI管理脚本.Instance.战斗结束面板.SetActive(true);
            // Modes not listed above, such as "忍术擂台", hide button 0 and show only button 1.
            战斗UI管理脚本.Instance.战斗结束按钮[0].gameObject.SetActive(false);
            战斗UI管理脚本.Instance.战斗结束按钮[1].gameObject.SetActive(true);
        }        
    }

    /// <summary>
    /// After the given delay in scaled time, switches on the AI of the 人机控制脚本 found under the
    /// character; it assumes such a component exists.
    /// </summary>
    IEnumerator 启动人机(GameObject 角色 , float 时间)
    {
        yield return new WaitForSeconds(时间);
        角色.GetComponentInChildren<人机控制脚本>().是否启用人机 = true;
    }

    /// <summary>
    /// Advances exactly one rendered frame and one physics step while otherwise paused, with 单帧步进标记
    /// true for the duration.
    /// </summary>
    IEnumerator 单帧步进协程()
    {
        单帧步进标记 = true;

        // Time scale must be 1 before waiting, or WaitForFixedUpdate would not advance physics and
        // scaled time would not move.
        Time.timeScale = 1;
        yield return null;
        yield return new WaitForFixedUpdate();
        yield return null;
        // The game is left paused at 0 whatever the time scale was before the step.
        Time.timeScale = 0;

        单帧步进标记 = false;
    }
}
