/*
 * Implements a grab hitbox on top of Attack. 初始化 stores the grab settings and passes the shared
 * hit data to 基础初始化. 命中 filters the target, deals damage, and hands the target to 被抓取 along with
 * the knockback data used when it is released.
 */
using UnityEngine;

/// <summary>
/// 抓取框：抓住碰到的第一个目标，固定或跟随来源一段时间，放开时按击退参数推出。
/// </summary>
public class 抓取框 : Attack
{
    [Header("抓取")]
    public bool 抓取是否对地;
    public string 抓取标志;
    public string 对抓取效果;
    public float 抓取高度;
    public string 对抓取受击动作;
    public float 抓取时间;
    public string 破抓标志;
    public float 抓取水平偏移;
    public string 抓取回调;

    public void 初始化(string 说明, Character 绑定角色, float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
      bool 抓取是否对地, string 抓取标志, string 对抓取效果, float 抓取高度, string 对抓取受击动作,
      float 抓取时间, string 破抓标志, float 抓取水平偏移,
      string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
      float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
      int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调, string 抓取回调)
    {
        // This overload has no bound effect and forwards null for it.
        初始化(说明, 绑定角色, null, 对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型, 抓取是否对地, 抓取标志, 对抓取效果, 抓取高度, 对抓取受击动作,
            抓取时间, 破抓标志, 抓取水平偏移, 击退效果, 击退强度, 击退方向, 击退速度, 击退阻力, 卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数,
            命中音效索引, 命中特效类型, 命中特效参数, 命中滤镜, 命中回调, 抓取回调);
    }

    public void 初始化(string 说明, Character 绑定角色, 攻击特效脚本 绑定特效, float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
      bool 抓取是否对地, string 抓取标志, string 对抓取效果, float 抓取高度, string 对抓取受击动作,
      float 抓取时间, string 破抓标志, float 抓取水平偏移,
      string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
      float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
      int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调, string 抓取回调)
    {
        this.抓取是否对地 = 抓取是否对地;
        this.抓取标志 = 抓取标志;
        this.对抓取效果 = 对抓取效果;
        this.抓取高度 = 抓取高度;
        this.对抓取受击动作 = 对抓取受击动作;
        this.抓取时间 = 抓取时间;
        this.破抓标志 = 破抓标志;
        this.抓取水平偏移 = 抓取水平偏移;
        this.抓取回调 = 抓取回调;
        基础初始化(说明, 绑定角色, 绑定特效, 对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型, 击退效果, 击退强度, 击退方向, 击退速度, 击退阻力,
            卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数, 命中音效索引, 命中特效类型, 命中特效参数, 命中滤镜, 命中回调);
    }

    protected override void 命中(Character 目标)
    {
        //一个抓取框只抓一个目标；已被抓的目标只能被同一抓的后续抓取接住
        if (已命中.Count > 0) return;
        if (目标.受击状态 == "抓取" && 目标.抓取标志 != 破抓标志) return;
        // A grab that cannot reach the ground only accepts targets in the 浮空 state or above a
        // height of 0.1. A standing target at height 0 is skipped.
        if (!抓取是否对地 && 目标.受击状态 != "浮空" && 目标.浮空高度 <= 0.1f) return;
        // A strength equal to 霸体等级 still grabs. Only a lower strength is rejected.
        if (攻击强度 < 目标.霸体等级) return;

        // The target is recorded before damage is dealt, so any later overlap stops at the count
        // check.
        已命中.Add(目标);
        目标.受击事件();
        造成伤害(目标);
        // A target killed by this hit is not held, but it still gets the hit effects and both
        // callbacks.
        if (目标.受击状态 != "死亡")
        {
            目标.被抓取(绑定角色, 来源底座, 抓取标志, 对抓取效果, 抓取高度, 对抓取受击动作, 抓取时间, 抓取水平偏移,
                击退效果, 击退强度, 世界方向(目标, 击退方向), 击退速度, 击退阻力);
        }
        命中表现(目标);
        回调(命中回调, 目标, false);
        // The hit callback fires first, with false, and the grab callback follows, with true.
        回调(抓取回调, 目标, true);
    }
}
