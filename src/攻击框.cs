/*
 * Implements a hitbox whose effect depends on the target's state. It picks an effect, a parameter
 * and a hit animation from the matching field set, checking in this order: grabbed, lying,
 * airborne (by state or by height above 0.1), then standing. 初始化 stores these sets along with the
 * pull settings and passes the rest to 基础初始化. 命中 applies damage, the reaction, the knockback and
 * the pull. 吸附 moves the target toward a point derived from the source base.
 */
using UnityEngine;

/// <summary>
/// 攻击框：按目标当前的受击状态（浮空、站立、躺地、被抓取）选对应的反应；效果为“暂无”的状态不受这一框影响。
/// </summary>
public class 攻击框 : Attack
{
    [Header("对各受击状态的效果")]
    public string 对浮空效果;
    public float 对浮空参数;
    public string 对浮空受击动作;
    public string 对站立效果;
    public float 对站立参数;
    public string 对站立受击动作;
    public string 对躺地效果;
    public float 对躺地参数;
    public string 对躺地受击动作;
    public string 对抓取效果;
    public float 对抓取参数;
    public string 对抓取受击动作;
    public string 破抓标志;

    [Header("吸附")]
    public string 吸附效果;
    public float 吸附水平位置;
    public float 吸附距离;
    public float 吸附速度;

    public void 初始化(string 说明, Character 绑定角色, float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
    string 对浮空效果, float 对浮空参数, string 对浮空受击动作,
    string 对站立效果, float 对站立参数, string 对站立受击动作,
    string 对躺地效果, float 对躺地参数, string 对躺地受击动作,
    string 对抓取效果, float 对抓取参数, string 对抓取受击动作, string 破抓标志,
    string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
    string 吸附效果, float 吸附水平位置, float 吸附距离, float 吸附速度,
    float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
    int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调)
    {
        // This overload has no bound effect and forwards null for it.
        初始化(说明, 绑定角色, null, 对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型,
            对浮空效果, 对浮空参数, 对浮空受击动作, 对站立效果, 对站立参数, 对站立受击动作, 对躺地效果, 对躺地参数, 对躺地受击动作,
            对抓取效果, 对抓取参数, 对抓取受击动作, 破抓标志, 击退效果, 击退强度, 击退方向, 击退速度, 击退阻力,
            吸附效果, 吸附水平位置, 吸附距离, 吸附速度, 卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数,
            命中音效索引, 命中特效类型, 命中特效参数, 命中滤镜, 命中回调);
    }

    public void 初始化(string 说明, Character 绑定角色, 攻击特效脚本 绑定特效, float[] 对空范围, float 持续时间, int 攻击伤害, int 攻击强度, string 给豆类型,
    string 对浮空效果, float 对浮空参数, string 对浮空受击动作,
    string 对站立效果, float 对站立参数, string 对站立受击动作,
    string 对躺地效果, float 对躺地参数, string 对躺地受击动作,
    string 对抓取效果, float 对抓取参数, string 对抓取受击动作, string 破抓标志,
    string 击退效果, int 击退强度, int 击退方向, float 击退速度, float 击退阻力,
    string 吸附效果, float 吸附水平位置, float 吸附距离, float 吸附速度,
    float 卡肉时间, float 自身卡肉时间, string 抖动类型, int 抖动参数,
    int 命中音效索引, string 命中特效类型, int 命中特效参数, string 命中滤镜, string 命中回调)
    {
        this.对浮空效果 = 对浮空效果; this.对浮空参数 = 对浮空参数; this.对浮空受击动作 = 对浮空受击动作;
        this.对站立效果 = 对站立效果; this.对站立参数 = 对站立参数; this.对站立受击动作 = 对站立受击动作;
        this.对躺地效果 = 对躺地效果; this.对躺地参数 = 对躺地参数; this.对躺地受击动作 = 对躺地受击动作;
        this.对抓取效果 = 对抓取效果; this.对抓取参数 = 对抓取参数; this.对抓取受击动作 = 对抓取受击动作;
        this.破抓标志 = 破抓标志;
        this.吸附效果 = 吸附效果; this.吸附水平位置 = 吸附水平位置; this.吸附距离 = 吸附距离; this.吸附速度 = 吸附速度;
        基础初始化(说明, 绑定角色, 绑定特效, 对空范围, 持续时间, 攻击伤害, 攻击强度, 给豆类型, 击退效果, 击退强度, 击退方向, 击退速度, 击退阻力,
            卡肉时间, 自身卡肉时间, 抖动类型, 抖动参数, 命中音效索引, 命中特效类型, 命中特效参数, 命中滤镜, 命中回调);
    }

    protected override void 命中(Character 目标)
    {
        string 效果, 动作;
        float 参数;
        bool 破抓 = true;
        // A grabbed target is checked first, so a character held in the air uses the grab fields
        // and not the airborne ones.
        if (目标.受击状态 == "抓取")
        {
            //写了破抓标志的框只打被那一抓抓住的目标；没写的也打，但抓取不放开，目标只吃伤害
            if (破抓标志 != "" && 破抓标志 != 目标.抓取标志) return;
            效果 = 对抓取效果; 参数 = 对抓取参数; 动作 = 对抓取受击动作;
            // Without a break flag the target takes damage and hit effects, but the reaction,
            // knockback and pull below are all skipped.
            破抓 = 破抓标志 != "";
        }
        else if (目标.受击状态 == "躺地")
        {
            效果 = 对躺地效果; 参数 = 对躺地参数; 动作 = 对躺地受击动作;
        }
        else if (目标.受击状态 == "浮空" || 目标.浮空高度 > 0.1f)
        {
            效果 = 对浮空效果; 参数 = 对浮空参数; 动作 = 对浮空受击动作;
        }
        else
        {
            效果 = 对站立效果; 参数 = 对站立参数; 动作 = 对站立受击动作;
        }
        // This returns before the target is added to 已命中, so the target is not recorded as hit.
        if (效果 == "暂无" || string.IsNullOrEmpty(效果)) return;

        已命中.Add(目标);
        //“检测”只回调，不算被打
        if (效果 != "检测")
        {
            目标.受击事件();
            造成伤害(目标);
            命中表现(目标);
            if (目标.受击状态 != "死亡" && 破抓)
            {
                目标.受击反应(效果, 参数, 动作, 攻击强度);
                目标.击退(击退效果, 击退强度, 世界方向(目标, 击退方向), 击退速度, 击退阻力);
                // The pull runs after the knockback, on the same live target.
                吸附(目标);
            }
        }
        回调(命中回调, 目标, false);
    }

    //水平吸附拉到来源底座前方的位置，中心吸附连纵深一起拉到框的中线
    void 吸附(Character 目标)
    {
        if (吸附效果 != "水平吸附" && 吸附效果 != "中心吸附") return;
        // The pull has its own super armor check. A strength below 霸体等级 skips it even after a
        // reaction.
        if (攻击强度 < 目标.霸体等级) return;
        // The x offset is added to the source base's x, so a base at x 2 with an offset of 1.5
        // gives 3.5. The y value comes from the hitbox.
        Vector3 目标位置 = new Vector3(来源底座.position.x + 吸附水平位置, transform.position.y, 0);
        目标.吸附(目标位置, 吸附距离, 吸附速度, 吸附效果 == "中心吸附");
    }
}
