/*
 * Runs a pickup effect that 红包初始化 makes a big packet one time in ten, and that only the bound
 * character can collect. Animation events on clips "红包1" and "红包2" open and close the pickup
 * window. Contact from the bound character while the window is open moves the effect to stage 53
 * and grants a reward. The big packet sets 通灵冷却计时 to 0 and passes 0.1 to 秘卷通灵加攻击; the small one
 * subtracts 2 and passes 0.05.
 */
using UnityEngine;
using UnityEngine.UI;

public class 新春木龙红包脚本 : 攻击特效脚本
{
    private bool 是否大包 = false;

    private bool 是否可以拾取 = false;
    
    public void 红包初始化()
    {
        // Integer Random.Range excludes the max, so it returns 0 to 9 and only 0 picks the big
        // packet, one draw in ten.
        if (Random.Range(0, 10) == 0)//小概率成为大包
        {
            this.是否大包 = true;  
            this.特效转阶段("",0);
            播放音效(0);

        }
        else
        {
            this.是否大包 = false;
            this.特效转阶段("",0);
            播放音效(0);
        }
    }
    
    protected override void B动画事件(int 触发帧)
    {
        if(特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "红包2")
        {
            if(触发帧 == 1)
            {
                是否可以拾取 = false;

            }
            else
            {
                // Any event frame other than 1 calls 特效单次限位(0) and opens pickup, while frame 1
                // closes it.
                this.特效单次限位(0);
                是否可以拾取 = true;

            }
        }
        else if(特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "红包1")
        {
            if(触发帧 == 1)
            {
                是否可以拾取 = false;

            }
            else
            {
                this.特效单次限位(0);
                是否可以拾取 = true;

            }
        }
    }
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.GetComponentInChildren<Character>())
        {
            if(other.GetComponentInChildren<Character>() == this.绑定角色 && 是否可以拾取)
            {
                //根据角色获取红包
                是否可以拾取 = false;
                // The flag is cleared before the reward, so a second contact cannot grant it
                // twice.
                if(是否大包)
                {
                    this.特效转阶段("",53);//拾取阶段
                    是否可以拾取 = false;
                    other.GetComponentInChildren<Character>().通灵冷却计时 = 0;
                    秘卷通灵功能.Instance.秘卷通灵加攻击(0.1f,10,other.GetComponentInChildren<Character>());
                    显示UI脚本.Instance.字幕显示("新年快乐！", 3);
                    播放音效(1);


                }
                else
                {
                    this.特效转阶段("",53);//拾取阶段
                    是否可以拾取 = false;
                    other.GetComponentInChildren<Character>().通灵冷却计时 -= 2;
                    秘卷通灵功能.Instance.秘卷通灵加攻击(0.05f,10,other.GetComponentInChildren<Character>());
                    播放音效(1);

                }
            }
        }
    }
    
    

}
