/*
 * Spawns hitboxes for the 虚白 character's skill effects, chosen by the animation clip playing when
 * an animation event fires, and reacts to hits reported back through 命中回调. B动画事件 reads the clip
 * name and trigger frame, then calls 生成攻击框 with this script as owner and a final tag string. 命中回调
 * switches on that tag, so a tag of "一技能命中", "子技能命中" or "虚白组合技" links a hitbox to its hit
 * reaction. 一技能是否命中 is the state the two methods share.
 */
using UnityEngine;
using UnityEngine.UI;
using static CameraAnimatorControl;

public class 虚白一技能 : 攻击特效脚本
{

    /// <summary>
    /// Reset to false at frame 0 of 虚白子技能1, 虚白子技能2 and 虚白一技能, and set true by the first "一技能命中"
    /// callback, so later hits in the same cast do not spawn the follow-up hitbox again.
    /// </summary>
    public bool 一技能是否命中;



    public void Update()
    {
        // Adds nothing of its own and forwards each frame to the base script.
        base.Update();
    }
    protected override void B动画事件(int 触发帧)
    {
        // Each branch compares the name of layer 0's first playing clip exactly, so a clip whose
        // name matches none of these branches spawns nothing.
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "虚白子技能1")
        {
            if (触发帧 == 0)
            {



                一技能是否命中 = false;
                是否飞行物 = true;
                // X offsets are multiplied by 攻击方向 so the box mirrors with facing. With 攻击方向 = -1
                // it is centred 0.71 units left of the base. The tag "子技能命中" routes hits to the
                // branch in 命中回调 that repeats frame 1's stop steps.
                生成攻击框(new Vector2(特效底座.transform.position.x+0.71f*攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(4.84f, 1.8f), "一技能",绑定角色, this, new float[2] {0,5.5f}, 0.2f, 50, 1, "子技能", "击飞", 5f, "空中受击1", "击飞", 5f, "空中受击1", "击飞", 5f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 0, 0, 0, 0, "水平吸附", 攻击方向*1.5f, 1f, 50, 0, 0f, "上下", 0, 1, "暂无", 0,"暂无", "子技能命中");
            }
            else if (触发帧 == 1)
            {

                特效转阶段("", 0);
                战斗通用事件.Instance.屏幕抖动("", 3);
                播放音效(0);
                // The same stage change, movement stop and sound as the "子技能命中" callback, run here
                // when the clip reaches frame 1 without a hit.
                水平移动(0, 0);


            }
        } else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "虚白子技能2")
        {
            if (触发帧 == 0)
            {
                一技能是否命中 = false;
                是否飞行物 = true;
                // Applies a radial blur through the main camera's RadialBlur component as this
                // hitbox spawns.
                Camera.main.GetComponent<RadialBlur>().径向模糊(3f, 0.3f);
                生成攻击框(new Vector2(特效底座.transform.position.x + 2.28f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(8.37f, 2.2f), "一技能", 绑定角色, this, new float[2] { 0, 6.5f }, 0.1f, 400, 1, "子技能", "击飞", 15f, "空中受击1", "击飞", 15f, "空中受击1", "击飞", 15f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 0, 0,0, 0, "暂无",0f, 0, 0, 0.4f, 0f, "两次", 3, 10, "暂无", 0,"暂无","");
            }


        } else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "一追二a")
        {
            if (触发帧 == 0)
            {

                // With "不跟随", the box is placed once at 5.9 units ahead. Its empty tag matches no
                // branch in 命中回调.
                生成攻击框(new Vector2(特效底座.transform.position.x + 5.9f * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(13.17f, 1.5f), "一技能", 绑定角色, this, new float[2] {0,6.5f}, 0.2f, 150, 0, "普攻", "击飞", 9f, "空中受击2", "僵直", 0.7f, "地面受击2", "击飞",10f, "空中受击2", "暂无", 0f, "受击动作", "", "水平击退" ,0,1,20,5,"水平吸附", 7.5f* 攻击方向, 0.1f, 40, 0, 0f, "两次",2,0,"斩击",2,"暂无","");
            }


        }else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "虚白一技能")
        {
            if (触发帧 == 0)
            {

                一技能是否命中 = false;
                是否飞行物 = true;
                // The offset is 攻击方向 itself, one unit ahead.
                生成攻击框(new Vector2(特效底座.transform.position.x + 攻击方向 , 特效底座.transform.position.y), "跟随底座", new Vector2(4.8f, 1.8f), "一技能", 绑定角色, this, new float[2] {0, 6.8f }, 0.5f, 50, 1, "一技能",  "击飞", 0, "空中受击1", "击飞", 0f, "空中受击1", "击飞", 0f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 0, 0,0,0, "暂无", 0f, 0, 0, 0f, 0f, "上下", 0, 0,"暂无", 0, "暂无", "一技能命中");
            }
        }
          else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "虚白组合技1")
        {
            if (触发帧 == 0)
            {

                // Its tag makes each hit store the target on 虚白.
                生成攻击框(new Vector2(特效底座.transform.position.x + 攻击方向*8.79f , 特效底座.transform.position.y), "不跟随", new Vector2(20, 2.6f), "一技能",绑定角色, this, new float[2] { 0, 10 }, 0.5f, 900, 1, "一技能", "击飞", 20f, "空中受击1", "击飞", 20f, "空中受击1", "击飞", 20f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 0, 0,0,0 ,"暂无",0f, 0, 0, 0.4f,0f, "两次",3, 0, "暂无", 0, "暂无", "虚白组合技");
            }


        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "虚白奥义")
        {
            if (触发帧 == 0)
            {

                // Each of the three frames spawns a box centred on the base with an empty tag. The
                // boxes differ in size, damage and knock-up force.
                生成攻击框(new Vector2(特效底座.transform.position.x , 特效底座.transform.position.y), "不跟随", new Vector2(33, 6f), "奥义",绑定角色, this, new float[2] { 0, 15 }, 0.1f, 120, 1, "奥义",  "浮空", 7f, "空中受击1", "浮空", 7f, "空中受击1", "浮空", 7f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 1,15 ,"暂无",0f, 0.1f, 20, 0.05f, 0f, "上下", 2,0, "打击", 1, "暂无", "");
            }
            else if (触发帧 == 1)
            {

                生成攻击框(new Vector2(特效底座.transform.position.x , 特效底座.transform.position.y), "不跟随", new Vector2(33, 6f), "奥义", 绑定角色, this, new float[2] { 0, 20 }, 0.1f, 100, 1, "奥义",  "浮空", 3f, "空中受击1", "击飞", 9f, "空中受击1", "击飞", 9f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 1,15 , "暂无", 0f, 0.1f, 20, 0.05f, 0f, "上下", 1, 0, "打击", 1, "暂无", "");

            }
            else if (触发帧 == 2)
            {

                生成攻击框(new Vector2(特效底座.transform.position.x , 特效底座.transform.position.y), "不跟随", new Vector2(35, 6f), "奥义", 绑定角色, this, new float[2] { 0, 20 }, 0.1f, 300, 1, "奥义",  "击飞", 16f, "空中受击1", "击飞", 18f, "空中受击1", "击飞", 18f, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 50,5 , "暂无", 0f, 0.1f, 20, 0.25f, 0f, "上下", 1, 0, "打击", 1, "暂无", "");
            }


        }
    }

    public override void 命中回调(string 回调效果, Character 特效绑定角色, Character 命中目标)
    {


        // An empty or unknown tag matches no branch and does nothing.
        if (回调效果 == "一技能命中")
        {
            if (一技能是否命中 == false)
            {
                一技能是否命中 = true;

                虚白 虚白角色 = 绑定角色.GetComponent<虚白>();
                // Only sets the target when the bound character has a 虚白 component.
                if (虚白角色)
                {
                    虚白角色.一技能追踪目标 = 命中目标;
                }
                // Runs before the new hitbox and effect are spawned, which still read 特效底座 and
                // transform.
                对象池销毁();
                // The follow-up box does not follow the base. Its empty tag ends the chain, so it
                // cannot trigger another callback.
                生成攻击框(new Vector2(特效底座.transform.position.x + 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(5f, 1.75f), "一技能", 绑定角色, this, new float[2] { 0, 6.8f }, 0.15f, 500, 1, "一技能",  "击飞", 13, "空中受击1", "击飞", 16, "空中受击1", "击飞", 16, "空中受击1", "暂无", 0f, "受击动作", "", "水平击退", 1, 1, 17, 7, "暂无", 0f, 0.1f, 20, 0.05f, 0f, "上下", 3, 10, "斩击", 2, "暂无", "");
                生成纯特效(通用特效预制体[0], transform.position, transform.localScale, 攻击方向, "虚白一技能2", "不跟随", this);
            }



        }


        else if (回调效果 == "子技能命中")
        {

            特效转阶段("", 0);
            水平移动(0, 0);
            // Uses the character's sound 25, not the effect's sound 0 that frame 1 plays.
            绑定角色.播放音效(25);


        }

        else if (回调效果 == "虚白组合技")
        {

            // Has no once-per-cast guard, so each hit overwrites 一技能追踪目标 with the latest target.
            虚白 虚白角色 = 绑定角色.GetComponent<虚白>();
            if (虚白角色)
            {
                虚白角色.一技能追踪目标 = 命中目标;
            }

        }



    }




}
