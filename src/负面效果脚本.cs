/*
 * Deals periodic damage to a bound Character for a set time. 初始化 stores the target, type, duration
 * and ratio. Update counts the duration down and a tick timer up; on each tick it flashes the
 * target's material, calls 命中滤镜 and deals 总血量 × 伤害比例 directly. "中毒" ticks every 2 seconds, "中毒2"
 * and "黑炎" every second, and "灼烧" every 1.5 seconds; any other type only runs down the timer. When
 * the time drops below zero the target is cleared, which stops all further ticks.
 */
using UnityEngine;

public class 负面效果脚本 : MonoBehaviour
{
    public Character 绑定角色;

    /// <summary>
    /// Remaining duration; Update does nothing while it is zero or less.
    /// </summary>
    float 持续时间计时 = 0;
    float 触发时间计时 = 0;
    float 伤害比例;

    string 效果类型;

    private void Update()
    {
        if(绑定角色&&持续时间计时>0)
        {

            持续时间计时 -= Time.deltaTime;
            触发时间计时 += Time.deltaTime;

            if (效果类型 == "中毒")
            {
                if(触发时间计时>=2)
                {
                    触发时间计时 = 0;

                    绑定角色.角色贴图.material.SetFloat("_FlashAmount", 0.75f);
                    绑定角色.角色贴图.material.SetColor("_FlashColor", new Color(0.65f, 0, 1, 1));
                    绑定角色.命中滤镜(0.3f);
                    // For example, 总血量 1000 with 伤害比例 0.02 deals 20; the cast truncates toward
                    // zero.
                    绑定角色.直接伤害结算((int)(绑定角色.总血量*伤害比例));
                }
            }
            else if(效果类型 == "中毒2")
            {
                if(触发时间计时>=1)
                {
                    触发时间计时 = 0;


                    绑定角色.角色贴图.material.SetFloat("_FlashAmount", 0.75f);
                    绑定角色.角色贴图.material.SetColor("_FlashColor", new Color(0.65f, 0, 1, 1));
                    绑定角色.命中滤镜(0.3f);
                    绑定角色.直接伤害结算((int)(绑定角色.总血量 * 伤害比例));

                }

            }
            else if(效果类型 == "灼烧")
            {
                if(触发时间计时>=1.5f)
                {
                    触发时间计时 = 0;

                    绑定角色.角色贴图.material.SetFloat("_FlashAmount", 0.7f);
                    绑定角色.角色贴图.material.SetColor("_FlashColor", Color.red);
                    绑定角色.命中滤镜(0.3f);
                    绑定角色.直接伤害结算((int)(绑定角色.总血量 * 伤害比例));
                }
            }


            if(效果类型 == "黑炎")
            {
                if(触发时间计时>=1)
                {
                    触发时间计时 = 0;
                    绑定角色.角色贴图.material.SetFloat("_FlashAmount", 0.95f);
                    绑定角色.角色贴图.material.SetColor("_FlashColor", Color.black);
                    绑定角色.命中滤镜(0.3f);
                    绑定角色.直接伤害结算((int)(绑定角色.总血量 * 伤害比例));
                }
            }


            // Clearing the target ends ticking, but this component itself stays on the object.
            if(持续时间计时<0)
            {
                绑定角色 = null;
            }
        }
    }


    /// <summary>
    /// The tick timer is not reset here, so a reused component carries over its partial count.
    /// </summary>
    public void 初始化(Character 绑定角色,string 效果类型,float 持续时间,float 伤害比例)
    {
        this.绑定角色 = 绑定角色;
        this.效果类型 = 效果类型;
        this.伤害比例 = 伤害比例;
        this.持续时间计时 = 持续时间;
    }
}
