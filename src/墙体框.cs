/*
 * Acts as a timed wall hitbox that hits enemies who are airborne or lying down. Either 初始化
 * overload enables the collider and schedules the object's destruction after 持续时间. The longer
 * overload also copies all hit parameters, takes 归属 from the bound character and scales damage by
 * its 伤害加成. OnTriggerEnter2D runs 弹墙判定 only for 墙体类型 "反弹" and only when the entering Character has
 * a different 归属. The judgement checks vertical overlap, then applies damage, combo update, screen
 * shake, sound, 卡肉, launch, knockback and a pooled hit effect.
 */
using UnityEngine;

public class 墙体框 : MonoBehaviour
{
    [Header("碰撞检测")]
    public string 墙体类型;

    [Header("绑定角色")]
    public Character 绑定角色;

    public 攻击特效脚本 绑定特效;

    public string 归属;
    public string 说明;   //此墙体的功能介绍
    public BoxCollider2D 碰撞组件;
    public float 持续时间;

    [Header("命中特效")]
    public GameObject 弹墙命中特效;

    public AudioClip 弹墙音效;

    public Transform 攻击框位置;

    public int 攻击伤害;
    [Header("攻击效果")]
    public float[] 对空范围 = new float[2]; //攻击的对空范围，这个范围是相对绑定角色的0点位置，不是碰撞框相对地面的范围
    public int 攻击强度;
    public float 击飞力度;

    public string 击退效果;
    public int 击退强度;
    public int 击退方向;
    public float 击退距离; //当击退效果是指定距离退时才需要赋值
    public float 击退速度;
    public float 击退阻力;

    public string 吸附效果;
    public float 吸附水平位置;

    public float 卡肉时间; //对敌卡肉
    public float 自身卡肉时间; //自己卡肉

    public string 抖动类型;
    public int 抖动参数;

    public int 命中音效索引;
    public string 命中特效类型;
    public int 命中特效参数;

    public string 命中滤镜;


    public string 命中回调 = "暂无";
    public string 抓取回调 = "暂无";

    /// <summary>
    /// Attack fields are not set by this overload, so damage and knockback keep their inspector
    /// values.
    /// </summary>
    public void 初始化(string 说明,Character 绑定角色,string 墙体类型,string 归属, float[] 对空范围, float 持续时间)
    {
        this.说明 = 说明;
        this.归属 = 归属;
        this.绑定角色 = 绑定角色;
        this.墙体类型 = 墙体类型;
        this.对空范围 = 对空范围;
        this.持续时间 = 持续时间;
        碰撞组件.enabled = true;
        Destroy(gameObject, 持续时间);
    }

    public void 初始化(string 说明, Character 绑定角色, string 墙体类型, float[] 对空范围,float 持续时间, int 攻击伤害, int 攻击强度, float 击飞力度, string 击退效果 ,int 击退强度, int 击退方向, float 击退速度, float 击退阻力, float 卡肉时间, string 抖动类型, int 抖动参数)
    {
        this.说明 = 说明;
        this.绑定角色 = 绑定角色;
        this.归属 = 绑定角色.角色归属;
        this.墙体类型 = 墙体类型;
        this.对空范围 = 对空范围;
        this.持续时间 = 持续时间;
        // For example, 100 damage with 伤害加成 0.2 stores 120; the int cast truncates toward zero.
        this.攻击伤害 =(int)( 攻击伤害*(1+绑定角色.伤害加成));
        this.攻击强度 = 攻击强度;
        this.击飞力度 = 击飞力度;
        this.击退效果 = 击退效果;
        this.击退强度 = 击退强度;
        this.击退方向 = 击退方向;
        this.击退速度 = 击退速度;
        this.击退阻力 = 击退阻力;
        this.卡肉时间 = 卡肉时间;
        this.抖动类型 = 抖动类型;
        this.抖动参数 = 抖动参数;
        碰撞组件.enabled = true;
        Destroy(gameObject,持续时间);
    }


    public void 弹墙判定(Character 敌人)
    {
        // The enemy's vertical span runs from 浮空高度 up to 浮空高度 plus 角色体型[1].
        float 敌人的空中判定顶点 = 敌人.浮空高度 + 敌人.角色体型[1];
        float 敌人的空中判定底点 = 敌人.浮空高度;

        // 对空范围[0] is the low bound and [1] the high bound. For example, a range of [0, 1] against
        // a span of 0.5..2.5 fails the first test but passes the second, so it hits.
        if(对空范围[1] >= 敌人的空中判定顶点 && 对空范围[0] <= 敌人的空中判定底点  //对空范围包围了敌人的判定空间
            ||对空范围[1] >= 敌人的空中判定底点 && 对空范围[0] <= 敌人.浮空高度  //对空范围包含敌人的判定底点
            ||对空范围[1] >= 敌人的空中判定顶点 && 对空范围[0] <= 敌人的空中判定顶点)  //对空范围包含敌人的判定顶点
        {
            // Enemies in any other 受击状态 are touched by the wall but take nothing.
            if(敌人.受击状态 == "浮空" || 敌人.受击状态 == "躺地")
            {
                敌人.伤害结算(攻击伤害,绑定角色.暴击率,绑定角色.暴击倍率,1,false);
                显示UI脚本.Instance.连击统计更新(敌人.角色归属);
                战斗通用事件.Instance.屏幕抖动(抖动类型,抖动参数);
                播放命中音效();
                if(卡肉时间>0)//如果卡肉参数大于零，说明这招是有效的命中，因此进行卡肉等操作
                {
                    敌人.卡肉(卡肉时间);
                }
                敌人.击飞(攻击强度,击飞力度,"空中受击1");
                敌人.击退(击退效果,击退强度,击退方向,击退速度,击退阻力);




                生成命中特效(敌人);
            }
        }
    }


    void 播放命中音效()
    {
        音频管理脚本.Instance.播放音频(弹墙音效, 1f);
    }

    void 生成命中特效(Character 敌人)
    {
        GameObject 命中特效 = ObjectPool.Instance.GetObject(弹墙命中特效);
        // The effect appears 0.5 above the enemy's position, with a random vertical jitter of
        // ±0.1.
        命中特效.transform.position = new Vector3(敌人.transform.position.x,敌人.transform.position.y + 0.5f + Random.Range(-0.1f,0.1f),敌人.transform.position.z); //在敌人身上生成一个命中特效
        命中特效.GetComponent<纯特效脚本>().初始化(null,命中特效);
        命中特效.GetComponent<Animator>().Play("弹墙特效");
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponentInChildren<Character>() != null && 归属 != other.GetComponentInChildren<Character>().角色归属 && 墙体类型 == "反弹")
        {
            弹墙判定(other.GetComponentInChildren<Character>());
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
    }



}
