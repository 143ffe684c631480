using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//公用事件系统（函数库）// B:战斗初始化与结束

public partial class 战斗通用事件 : MonoBehaviour
{
    //忍术对战
    void 战斗初始化in对战()
    {
        if (全局管理脚本.Instance.玩法模式细分 == "玩家强者" || 全局管理脚本.Instance.玩法模式细分 == "人机强者")
        {
            角色生成in强者对战("己方");
            角色生成in强者对战("敌方");
        }
        else
        {
            角色生成in对战("己方");
            角色生成in对战("敌方");
        }
        //小队显示未登场角色头像
        if (全局管理脚本.Instance.玩法模式细分 == "玩家小队" || 全局管理脚本.Instance.玩法模式细分 == "人机小队")
        {
            显示UI脚本.Instance.小队头像显示();
        }
        //人机对战，敌方交给人机
        if (全局管理脚本.Instance.玩法模式细分 == "人机单人" || 全局管理脚本.Instance.玩法模式细分 == "人机小队" || 全局管理脚本.Instance.玩法模式细分 == "人机强者")
        {
            StartCoroutine(启动人机(全局管理脚本.Instance.敌方角色实例.gameObject, 0.8f));
        }
        战斗倒计时 = 99f;
        是否战斗状态 = true;
    }

    //无尽试炼
    void 战斗初始化in无尽试炼()
    {
        if (全局管理脚本.Instance.玩法模式细分 == "无尽小队")
        {
            角色生成小队();
        }
        else
        {
            角色生成("己方");
        }
        角色生成("敌方");
        StartCoroutine(启动人机(全局管理脚本.Instance.敌方角色实例.gameObject, 0.8f));
        战斗倒计时 = 99f;
        是否战斗状态 = true;
    }

    //强者挑战
    void 战斗初始化in强者挑战()
    {
        if (全局管理脚本.Instance.玩法模式细分 == "强者小队")
        {
            角色生成小队();
        }
        else
        {
            角色生成("己方");
        }
        角色生成in强者(全局管理脚本.Instance.强者挑战难度);
        StartCoroutine(启动人机(全局管理脚本.Instance.敌方角色实例.gameObject, 0.8f));
        战斗倒计时 = 300f;
        是否战斗状态 = true;
    }

    //忍术擂台（双方都是人机）
    void 战斗初始化in忍术擂台()
    {
        角色生成in忍术擂台();
        foreach (人机控制脚本 人机 in FindObjectsOfType<人机控制脚本>())
        {
            StartCoroutine(启动人机(人机.gameObject, 0.8f));
        }
        战斗倒计时 = 99f;
        是否战斗状态 = true;
    }

    //角色阵亡，由角色调用一次
    public void 角色死亡(Character 死者, Character 击杀方, bool 是否奥义击杀)
    {
        if (!是否战斗状态)
        {
            return;
        }
        //场上对战角色阵亡才结束战斗（擂台要一方全灭）
        bool 是否结束 = 死者 == 全局管理脚本.Instance.己方角色实例 || 死者 == 全局管理脚本.Instance.敌方角色实例;
        if (全局管理脚本.Instance.玩法模式 == "忍术擂台")
        {
            是否结束 = 剩余血量(死者.角色归属) <= 0;
        }
        if (!是否结束 || 是否正在奥义图)
        {
            return;
        }

        战斗结果 = 死者.角色归属 == "己方" ? "失败" : "胜利";
        if (是否奥义击杀 && 击杀方 != null && !全局管理脚本.Instance.是否关闭奥义图)
        {
            显示奥义图(击杀方, 死者);
        }
        else
        {
            战斗结束();
        }
    }

    public void 战斗结束()
    {
        if (!是否战斗状态)
        {
            return;
        }
        是否战斗状态 = false;

        //没有击杀：忍界大战守住全部波次算胜利，其余倒计时结束按血量比例
        if (战斗结果 != "胜利" && 战斗结果 != "失败")
        {
            if (全局管理脚本.Instance.玩法模式 == "忍界大战")
            {
                战斗结果 = "胜利";
            }
            else
            {
                float 己方比例 = 剩余血量("己方");
                float 敌方比例 = 剩余血量("敌方");
                if (己方比例 > 敌方比例)
                {
                    战斗结果 = "胜利";
                }
                else if (己方比例 < 敌方比例)
                {
                    战斗结果 = "失败";
                }
                else
                {
                    战斗结果 = "平局";
                }
            }
        }

        //人机停手，胜方摆胜利动作
        foreach (人机控制脚本 人机 in FindObjectsOfType<人机控制脚本>())
        {
            人机.是否启用人机 = false;
        }
        Character 胜方 = 战斗结果 == "胜利" ? 全局管理脚本.Instance.己方角色实例 : 战斗结果 == "失败" ? 全局管理脚本.Instance.敌方角色实例 : null;
        if (胜方 != null && 胜方.当前血量 > 0)
        {
            胜方.攻击转阶段("胜利", "胜利", 0);
        }

        StartCoroutine(延迟结束面板(2f));
    }

    IEnumerator 延迟结束面板(float 时间)
    {
        //用真实时间，时停和暂停不影响
        yield return new WaitForSecondsRealtime(时间);
        结束面板();
    }

    //一方剩余血量比例：擂台按场上同方全部角色合计，其余按登场角色
    float 剩余血量(string 归属)
    {
        if (全局管理脚本.Instance.玩法模式 == "忍术擂台")
        {
            float 合计 = 0;
            foreach (Character 角色 in 战斗对象缓存.当前角色列表)
            {
                if (角色.角色归属 == 归属 && 角色.当前血量 > 0)
                {
                    合计 += (float)角色.当前血量 / 角色.总血量;
                }
            }
            return 合计;
        }
        Character 登场角色 = 归属 == "己方" ? 全局管理脚本.Instance.己方角色实例 : 全局管理脚本.Instance.敌方角色实例;
        if (登场角色 == null)
        {
            return 0;
        }
        return Mathf.Max(登场角色.当前血量, 0) / (float)登场角色.总血量;
    }
}
