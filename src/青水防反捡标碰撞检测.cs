/*
 * Consumes the character's planted markers and detects counters. On every physics step something
 * overlaps this trigger, it looks for that collider among the markers in 技能苦无 and 普攻苦无. A match is
 * returned to the pool, removed from its list, and followed by 开启防反 and A动画事件 (-6 for 技能苦无, -7 for
 * 普攻苦无). Separately, while 防反 is true, an enemy Attack overlapping under set conditions starts the
 * counter sequence.
 */
using UnityEngine;

public class 青水防反捡标碰撞检测 : MonoBehaviour
{
    public bool 防反;
    public float 飞雷神2段时间;

    private 青水 绑定角色;
    void Start()
    {
        // The character is the first child of this object's parent, and that child must carry 青水.
        绑定角色 = transform.parent.GetChild(0).GetComponent<青水>();
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // With neither tracking flag set, both marker lists are searched.
        if (!绑定角色.普攻追标 && !绑定角色.技能追标)
        {

            if (other.name == "插标(Clone)")
            {
                if (绑定角色.技能苦无.Count != 0)
                {
                  
                    for (int i = 0; i < 绑定角色.技能苦无.Count; i++)
                    {
                        if (other == 绑定角色.技能苦无[i].GetComponent<BoxCollider2D>())
                        {
                            绑定角色.技能苦无[i].GetComponentInChildren<攻击特效脚本>().对象池销毁();
                            绑定角色.技能苦无.RemoveAt(i);
                            绑定角色.开启防反();
                            绑定角色.A动画事件(-6);
                        }
                    }
                }
                if (绑定角色.普攻苦无.Count != 0)
                {
                    
                    for (int i = 0; i < 绑定角色.普攻苦无.Count; i++)
                    {
                        if (other == 绑定角色.普攻苦无[i].GetComponent<BoxCollider2D>())
                        {
                            绑定角色.普攻苦无[i].GetComponentInChildren<攻击特效脚本>().对象池销毁();
                            绑定角色.普攻苦无.RemoveAt(i);
                            绑定角色.开启防反();
                            绑定角色.A动画事件(-7);
                        }
                    }
                }

            }
        } else
        {
            
            // In tracking mode only the list matching the set flag is searched, and this
            // component's 飞雷神2段时间 is copied onto the character first.
            if (绑定角色.普攻追标 && other.name == "插标(Clone)" && 绑定角色.普攻苦无.Count != 0)
            {
                for (int i = 0; i < 绑定角色.普攻苦无.Count; i++)
                {
                    if (other == 绑定角色.普攻苦无[i].GetComponent<BoxCollider2D>())
                    {
                        绑定角色.飞雷神2段时间 = 飞雷神2段时间;
                        绑定角色.普攻苦无[i].GetComponentInChildren<攻击特效脚本>().对象池销毁();
                        绑定角色.普攻苦无.RemoveAt(i);
                        绑定角色.开启防反();
                        绑定角色.A动画事件(-7);
                    }
                }
            }
            if (绑定角色.技能追标 && other.name == "插标(Clone)" && 绑定角色.技能苦无.Count != 0)
            {
                for (int i = 0; i < 绑定角色.技能苦无.Count; i++)
                {
                    if (other == 绑定角色.技能苦无[i].GetComponent<BoxCollider2D>())
                    {
                        绑定角色.飞雷神2段时间 = 飞雷神2段时间;
                        绑定角色.技能苦无[i].GetComponentInChildren<攻击特效脚本>().对象池销毁();
                        绑定角色.技能苦无.RemoveAt(i);
                        绑定角色.开启防反();
                        绑定角色.A动画事件(-6);
                    }
                }
            }
        }

        if (防反)
        {

            Attack 攻击脚本 = other.GetComponent<Attack>();
            if (攻击脚本)
            {
                // An attack owned by the same 角色归属 is the character's own and is ignored.
                if (攻击脚本.绑定角色.角色归属 == 绑定角色.角色归属)
                {
                    return;
                }

                // 浮空高度 must lie inclusively within the attacker's 对空范围. For example, with a range
                // of [0,2], a height of 1.5 passes and 2.5 fails.
                if (绑定角色.当前动画名 == "普攻6段" && 绑定角色.受击状态 == "无" && 绑定角色.浮空高度 >= 攻击脚本.对空范围[0] && 绑定角色.浮空高度 <= 攻击脚本.对空范围[1] && 绑定角色.替身无敌计时 <= 0)
                {
                    绑定角色.定时无敌(0.6f);
                    绑定角色.变速解除();

                    绑定角色.开启滤镜(4);
                    绑定角色.关闭防反();
                    // The focus x is the attacker's x plus 1 along 攻击方向.x, and the camera keeps
                    // its current y.
                    战斗通用事件.Instance.镜头特写(new Vector2(攻击脚本.绑定角色.角色位置.position.x + 绑定角色.攻击方向.x * 1f, Camera.main.transform.position.y), 60, 0.4f, 0.9f, 60);
                    // Clearing 防反 stops later stay callbacks from repeating the counter.
                    防反 = false;

                    绑定角色.攻击转阶段("防反成功", "防反成功", 0);
                    绑定角色.时缓(0.30f, 0.45f);
                    绑定角色.防反对方 = 攻击脚本.绑定角色;
                }
            }

        }


    }
}
