/*
 * Drives battle presentation and fighter spawning: a coroutine that briefly shrinks the main
 * camera's orthographic size or nudges its position to make a shake, an async routine that freezes
 * time to show a kill image with text, animation and sound before calling 战斗结束, and several
 * methods that instantiate fighters from prefabs and lineups held on 全局管理脚本.Instance. The spawn
 * methods mostly share one order: instantiate at a fixed side position, activate, set 角色归属 and
 * 角色控制方, register the instance on 全局管理脚本, bind the UI, set the entry state and animation, then
 * resolve 秘卷 and 通灵 entries from 预制体池 using lineup slots 3 and 6. Shared state includes 是否正在抖动,
 * 是否正在奥义图, Time.timeScale and the four UI layer objects.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using static UnityEngine.Rendering.DebugUI;
using System.Linq;
using UnityEngine.UI;
using FishNet.Object;
using FishNet.Object.Prediction;
using FishNet.Object.Synchronizing;
using FishNet.Managing;
using FishNet.Connection;
using FishNet.Transporting;
using GameKit.Dependencies.Utilities;



public partial class 战斗通用事件 : MonoBehaviour   //储存项目各处通用的函数事件
{
    /// <summary>
    /// 类型 picks the pattern and 参数 its strength, from 1 to 3 (单次 also accepts 0); any other
    /// combination finishes without touching the camera. The zoom patterns set 是否正在抖动 for their
    /// whole run, multiply the size by a factor below 1, wait, and then restore it. 上下 moves the
    /// camera position instead and leaves 是否正在抖动 alone.
    /// </summary>
    IEnumerator 屏幕抖动协程(string 类型,int 参数)
    {
        // The size that gets restored is computed here, not read from the camera, so the shake
        // always ends at 镜头参考大小 times 视角缩放倍数. For example, with 原始镜头大小 6 and 视角缩放倍数 1.2 the size
        // is 7.2; 单次 with strength 1 dips it to 6.912 for 0.02 s.
        float 镜头参考大小 = 8;
        if (是否视角缩放)
        {
            镜头参考大小 = 8;
        }
        else
        {
            镜头参考大小 = 原始镜头大小;
        }

        if (类型 == "单次")
        {
            if (参数 == 1)
            {
                是否正在抖动 = true;
                Camera.main.orthographicSize = 镜头参考大小*视角缩放倍数 *0.96f;
                yield return new WaitForSeconds(0.02f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                是否正在抖动 = false;
            }
            // This is a separate if rather than an else-if, so strength 1 runs its branch above
            // and then passes through these checks without matching any of them.
            if (参数 == 0)
            {


                是否正在抖动 = true;
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.98f;
                yield return new WaitForSeconds(0.015f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                是否正在抖动 = false;
            }
            else if (参数 == 2)
            {
                是否正在抖动 = true;
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.93f;
                yield return new WaitForSeconds(0.0360f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                是否正在抖动 = false;
            }
            else if (参数 == 3)
            {
                是否正在抖动 = true;
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.9f;
                yield return new WaitForSeconds(0.054f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                是否正在抖动 = false;
            }
        }
        if (类型 == "两次")
        {
            if (参数 == 1)
            {
                是否正在抖动 = true;
                // Two identical pulses, each 0.036 s shrunk and then 0.017 s restored, about 0.106
                // s in total.
                for (int i=0;i<2;i++)
                {
                    Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.92f;
                    yield return new WaitForSeconds(0.0360f);
                    Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                    yield return new WaitForSeconds(0.017f);
                }
                是否正在抖动 = false;
            }
            else if (参数 == 2)
            {
                // The first dip (0.87) is deeper and longer than the second (0.92), so the camera
                // hits and then settles.
                是否正在抖动 = true;
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.87f;
                yield return new WaitForSeconds(0.045f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                yield return new WaitForSeconds(0.034f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.92f;
                yield return new WaitForSeconds(0.034f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                是否正在抖动 = false;
            }
            else if (参数 == 3)
            {
                是否正在抖动 = true;
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.83f;
                yield return new WaitForSeconds(0.054f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                yield return new WaitForSeconds(0.045f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.87f;
                yield return new WaitForSeconds(0.034f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                是否正在抖动 = false;
            }
        }
        // 定格 runs the longest sequences; strength 3 waits 0.108 + 0.085 + 0.072 + 0.054 + 0.034 +
        // 0.054 = 0.407 s and dips to 0.65 of the size at its deepest.
        if (类型 == "定格")
        {
            if (参数 == 1)
            {
                是否正在抖动 = true;
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.8f;
                yield return new WaitForSeconds(0.072f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                yield return new WaitForSeconds(0.072f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.9f;
                yield return new WaitForSeconds(0.054f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                是否正在抖动 = false;
            }
            else if (参数 == 2)
            {
                是否正在抖动 = true;
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 *0.7f;
                yield return new WaitForSeconds(0.09f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                yield return new WaitForSeconds(0.072f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.8f;
                yield return new WaitForSeconds(0.072f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.75f;
                yield return new WaitForSeconds(0.054f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                yield return new WaitForSeconds(0.051f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.9f;
                yield return new WaitForSeconds(0.054f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                是否正在抖动 = false;
            }
            else if (参数 == 3)
            {
                是否正在抖动 = true;
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.65f;
                yield return new WaitForSeconds(0.108f);
                Camera.main.orthographicSize =镜头参考大小 * 视角缩放倍数;
                yield return new WaitForSeconds(0.085f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.8f;
                yield return new WaitForSeconds(0.072f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.75f;
                yield return new WaitForSeconds(0.054f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                yield return new WaitForSeconds(0.034f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数 * 0.9f;
                yield return new WaitForSeconds(0.054f);
                Camera.main.orthographicSize = 镜头参考大小 * 视角缩放倍数;
                是否正在抖动 = false;
            }
        }
        // Each offset is added to the camera's current position, and every branch sums to zero
        // (+0.3, −0.3, −0.2, +0.2 for strength 1). The camera therefore ends where it started
        // unless other code moves it between the steps.
        if(类型 == "上下")
        {
            if (参数 == 1)
            {
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y+0.3f, Camera.main.transform.position.z);
                yield return new WaitForSeconds(0.025f);
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.3f, Camera.main.transform.position.z);
                yield return new WaitForSeconds(0.025f);
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.2f, Camera.main.transform.position.z);
                yield return new WaitForSeconds(0.025f);
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 0.2f, Camera.main.transform.position.z);

            }
            else if (参数 == 2)
            {
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 0.4f, Camera.main.transform.position.z);
                yield return new WaitForSeconds(0.035f);
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.4f, Camera.main.transform.position.z);
                yield return new WaitForSeconds(0.035f);
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.25f, Camera.main.transform.position.z);
                yield return new WaitForSeconds(0.03f);
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 0.25f, Camera.main.transform.position.z);

            }
            else if (参数 == 3)
            {
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y+0.5f, Camera.main.transform.position.z);
                yield return new WaitForSeconds(0.05f);
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y-0.5f, Camera.main.transform.position.z);
                yield return new WaitForSeconds(0.05f);
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.35f, Camera.main.transform.position.z);
                yield return new WaitForSeconds(0.04f);
                Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 0.35f, Camera.main.transform.position.z);

            }

        }

    }

    /// <summary>
    /// The 是否正在奥义图 guard drops any call made while a display is already running. A killer with no
    /// 奥义图信息 entries skips the display and goes straight to 战斗结束.
    /// </summary>
    public async void 显示奥义图(Character 击杀方,Character 被击杀方)//参数一，击杀方；参数二，被击杀方（奥义击杀）；
    {
        if (!是否正在奥义图)
        {
            是否正在奥义图 =true;


            if (击杀方.奥义图信息.Count > 0)      //角色有奥义图的话
            {
                var 是否触发彩蛋 = false;
                var 彩蛋序号 = 0;
        
                // A special image applies when an entry's 敌方名称 equals the victim's parent object
                // name with "(Clone)" removed; for example, "Foo(Clone)" is compared as "Foo". The
                // break keeps the first matching entry.
                if(击杀方.彩蛋图信息.Count>0)
                {
                    for(int i=0;i<击杀方.彩蛋图信息.Count;i++)
                    {
                        Debug.Log(击杀方.彩蛋图信息[i].敌方名称);
                        Debug.Log(被击杀方.transform.parent.name);
                        if(击杀方.彩蛋图信息[i].敌方名称==被击杀方.transform.parent.name.Replace("(Clone)", ""))
                        {
                            是否触发彩蛋 = true;
                            彩蛋序号 = i;
                            break;
                        }
                    }
                }

                // Stays 0 in the special-image case, where only 彩蛋序号 is used afterwards.
                var 奥义图序号 = 0;
                奥义图.SetActive(true);


                if (是否触发彩蛋)
                {

                    奥义图.GetComponentInChildren<Text>().text = 击杀方.彩蛋图信息[彩蛋序号].奥义击杀文字;
                    // With 是否关闭奥义图 set, the sprite is left unchanged and the Image's material is
                    // cleared instead. The text is updated in both cases.
                    if (全局管理脚本.Instance.是否关闭奥义图)   //如果是关闭奥义图的话
                    {
                        奥义图.GetComponentInChildren<Image>().material = null;
                    }
                    else
                    {
                        奥义图.GetComponentInChildren<Image>().sprite = 击杀方.彩蛋图信息[彩蛋序号].奥义图图片;
                    }
                    
                  
                }
                else
                {
                    // The integer overload of Random.Range excludes its upper bound, so the index
                    // runs from 0 to Count−1. Count is known to be above 0 from the check above.
                    奥义图序号 = UnityEngine.Random.Range(0, 击杀方.奥义图信息.Count);
                    奥义图.GetComponentInChildren<Text>().text = 击杀方.奥义图信息[奥义图序号].奥义击杀文字;

                    if (全局管理脚本.Instance.是否关闭奥义图)
                   {
                       奥义图.GetComponentInChildren<Image>().material = null;
                   }
                   else
                   {
                       奥义图.GetComponentInChildren<Image>().sprite = 击杀方.奥义图信息[奥义图序号].奥义图图片;
                   }
                   
                }


              
                // A time scale of 0 freezes scaled gameplay. Switching the Animator to unscaled
                // time lets the image's animation keep playing during the freeze.
                Time.timeScale = 0;
                奥义图.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
                if(全局管理脚本.Instance.是否关闭奥义图)
                {
                    // The shattered variant is chosen at or below 20% of 总血量. With 10000 max, 2000
                    // current picks 破碎 and 2001 picks the normal state. The same threshold is used
                    // again for the shatter sound.
                    if (击杀方.当前血量 <= 击杀方.总血量 * 0.2f)
                    {
                        奥义图.GetComponent<Animator>().Play("奥义图固定破碎");//分血量高低的破碎状态
                    }
                    else
                    {
                        奥义图.GetComponent<Animator>().Play("奥义图固定");//分血量高低的状态

                    }
                    // These four layers are hidden only in the 是否关闭奥义图 mode, and they are restored
                    // later under the same flag.
                    状态UI层.SetActive(false);
                    操作UI层.SetActive(false);
                    暂停UI.SetActive(false);
                    切换UI.SetActive(false);
                }
                else
                {
                    if (击杀方.当前血量 <= 击杀方.总血量 * 0.2f)
                    {
                        奥义图.GetComponent<Animator>().Play("奥义图破碎");//分血量高低的破碎状态
                    }
                    else
                    {
                        奥义图.GetComponent<Animator>().Play("奥义图晃动");//分血量高低的状态

                    }

                }
              

                //把所有正在播放的音频暂停
                var 全部音频 = FindObjectsOfType<音频销毁脚本>();

                // Only sources that are playing and not already flagged are paused. The 是否全局暂停
                // flag records which ones this routine paused, so sources that were silent
                // beforehand are not started on resume.
                for (int i = 0; i < 全部音频.Count(); i++)
                {

                    if (全部音频[i].音频源.isPlaying)
                    {
                        if (!全部音频[i].是否全局暂停)
                        {
                            全部音频[i].是否全局暂停 = true;
                            全部音频[i].音频源.Pause();
                        }

                    }
                }



              

                if (击杀方.当前血量 <= 击杀方.总血量 * 0.2f)
                {
                    // The clip is loaded from Resources by name each time and plays before the 0.2
                    // s delay, ahead of the character's own audio.
                    音频管理脚本.Instance.播放音频(Resources.Load<AudioClip>("奥义图镜面破碎音效"), 1f);//分血量高低的状态

                }


                // The image stays up for these two waits, about 4.7 s in total, before it is
                // hidden.
                await new TimeDelayer().TimeDelay(0.2f);
                if (是否触发彩蛋)
                {
                    音频管理脚本.Instance.播放音频(击杀方.彩蛋图信息[彩蛋序号].奥义图音频, 1f);
                }
                else
                {
                    音频管理脚本.Instance.播放音频(击杀方.奥义图信息[奥义图序号].奥义图音频, 1f);
                }

                await new TimeDelayer().TimeDelay(4.5f);
                奥义图.SetActive(false);
                // This loops over the same array captured before the pause. It restarts only
                // sources that are silent and still flagged, and then clears their flag.
                for (int i = 0; i < 全部音频.Count(); i++)
                {

                    if (全部音频[i].音频源.isPlaying == false)
                    {
                        if (全部音频[i].是否全局暂停)
                        {
                            全部音频[i].音频源.Play();
                            全部音频[i].是否全局暂停 = false;
                        }

                    }
                }
                if (全局管理脚本.Instance.是否关闭奥义图)
                {
                    状态UI层.SetActive(true);
                    操作UI层.SetActive(true);
                    暂停UI.SetActive(true);
                    切换UI.SetActive(true);
                }
               
                // The time scale is set to 1, not to the value it had before the display. The
                // guard is cleared before 战斗结束 runs, so a later kill can show the image again.
                Time.timeScale =1;
                是否正在奥义图 =false;
                战斗结束();
            }
            else
            {
                战斗结束();

            }
        }
    }

    /// <summary>
    /// 归属 must be exactly "己方" or "敌方"; any other value spawns nothing. The player side appears at
    /// x −9.5 and the enemy side at x 9.5, both at y −2.
    /// </summary>
    public void 角色生成(string 归属)
    {
        if (归属 == "己方")
        {
            var 角色 = Instantiate(全局管理脚本.Instance.己方登场角色, new Vector3(-9.5f, -2f,0), Quaternion.identity);

            // The Character component is looked up in children because it is not necessarily on
            // the instantiated root; the camera and lineup lists still take the root object.
            Character 脚本 = 角色.GetComponentInChildren<Character>();
            角色.SetActive(true);
            脚本.角色归属 = 归属;

            脚本.角色控制方 = 归属;
            Camera.main.GetComponent<镜头跟随脚本>().镜头绑定(角色);

            全局管理脚本.Instance.己方角色实例 = 脚本;

            显示UI脚本.Instance.UI绑定(脚本, 归属);
            // The player side becomes 强者 in either 测试模式 or 演练模式, while the enemy branch below
            // allows this only in 测试模式.
            if (全局管理脚本.Instance.玩法模式 == "测试模式"|| 全局管理脚本.Instance.玩法模式 == "演练模式")
            {
                if (全局管理脚本.Instance.是否设置强者)//如果是测试模式并且设置了强者
                {
                    脚本.强化形态 = "强者";
                }
            }
            if (全局管理脚本.Instance.玩法模式 == "测试模式" && 全局管理脚本.Instance.是否显示角色状态)
            {
                生成调试文字(脚本);
            }

            脚本.攻击状态 = "出场";
            角色.GetComponentInChildren<Animator>().Play("出场");
            脚本.是否主控 = true;

            // Lineup slot 3 indexes 秘卷池 and slot 6 indexes 通灵池. The same two entries supply 图标名称
            // to the character and 图标贴图 to the UI.
            脚本.绑定秘卷 = 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.己方阵容[3]].图标名称;
            脚本.绑定通灵 = 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.己方阵容[6]].图标名称;

            显示UI脚本.Instance.秘卷通灵图标更新(脚本, 归属, 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.己方阵容[3]].图标贴图, 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.己方阵容[6]].图标贴图);

     
        }
        else if (归属 == "敌方")
        {
            var 角色 = Instantiate(全局管理脚本.Instance.敌方登场角色, new Vector3(9.5f,-2f,0), Quaternion.identity);
            Character 脚本 = 角色.GetComponentInChildren<Character>();
            角色.SetActive(true);
            脚本.角色归属 = 归属;
            脚本.角色控制方 = 归属;
            全局管理脚本.Instance.敌方角色实例 = 脚本;

            显示UI脚本.Instance.UI绑定(脚本, 归属);
            if (全局管理脚本.Instance.玩法模式 == "测试模式" && 全局管理脚本.Instance.是否设置强者)//如果是测试模式并且设置了强者
            {
                脚本.强化形态 = "强者";
            }
            if (全局管理脚本.Instance.玩法模式 == "测试模式" && 全局管理脚本.Instance.是否显示角色状态)
            {
                生成调试文字(脚本);
            }
            // Unlike the player, the enemy starts in 待机 with 攻击状态 "无" and gets no camera binding.
            脚本.攻击状态 = "无";

            角色.GetComponentInChildren<Animator>().Play("待机");

            // The enemy's difficulty is fixed at 极难 here. The AI flag is set to true only when
            // 战斗UI管理脚本 has 是否人机启用; otherwise this method leaves it unchanged.
            角色.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.极难;
            脚本.绑定秘卷 = 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.敌方阵容[3]].图标名称;
            脚本.绑定通灵 = 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.敌方阵容[6]].图标名称;
            显示UI脚本.Instance.秘卷通灵图标更新(脚本, 归属,预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.敌方阵容[3]].图标贴图, 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.敌方阵容[6]].图标贴图);
            if(战斗UI管理脚本.Instance.是否人机启用)
            {
                角色.GetComponentInChildren<人机控制脚本>().是否启用人机 = true;
            }
        }


    }

    /// <summary>
    /// Spawns 己方阵容 slots 0 to 2 and adds them to 无尽小队角色 in that order, so list index matches lineup
    /// slot. Slot 0 goes to (−9.5, −2); slots 1 and 2 go to x −12 at y −8 + 4i, which gives −4 and
    /// 0.
    /// </summary>
    public void 角色生成小队()
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject 角色;
            if (i == 0)
            {
                角色 = Instantiate(预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[i]].图标绑定对象, new Vector3(-9.5f, -2, 0), Quaternion.identity);
                无尽小队角色.Add(角色);
            }
            else
            {
                角色 = Instantiate(预制体池.Instance.忍者池.角色信息[全局管理脚本.Instance.己方阵容[i]].图标绑定对象, new Vector3(-12, -8 + 4 * i, 0), Quaternion.identity);
                无尽小队角色.Add(角色);
            }

            角色.SetActive(true);
            角色.GetComponentInChildren<Character>().角色归属 = "己方";
            角色.GetComponentInChildren<Character>().角色控制方 = "己方";
            // Only slot 0 becomes the active fighter: it gets the camera, the 己方角色实例 registration,
            // the UI binding and the 出场 entry.
            if (i == 0)
            {
                Camera.main.GetComponent<镜头跟随脚本>().镜头绑定(角色);
                全局管理脚本.Instance.己方角色实例 = 角色.GetComponentInChildren<Character>();


            }

            if (i == 0)
            {

                显示UI脚本.Instance.UI绑定(角色.GetComponentInChildren<Character>(), "己方");
                角色.GetComponentInChildren<Character>().攻击状态 = "出场";
                角色.GetComponentInChildren<Animator>().Play("出场");
                角色.GetComponentInChildren<Character>().是否主控 = true;
                // Every squad member gets "队友" as both bindings instead of a pool lookup, and the
                // UI is then refreshed through 无尽小队秘卷通灵更新.
                角色.GetComponentInChildren<Character>().绑定秘卷 = "队友";
                角色.GetComponentInChildren<Character>().绑定通灵 = "队友";
                显示UI脚本.Instance.状态UI更新();
                显示UI脚本.Instance.无尽小队秘卷通灵更新();
            }
            else
            {
                // The two benched members start 退场, playing 秘卷通灵, not controlled, and flagged
                // 是否脱战.
                角色.GetComponentInChildren<Character>().攻击状态 = "退场";
                角色.GetComponentInChildren<Animator>().Play("秘卷通灵");
                角色.GetComponentInChildren<Character>().是否主控 = false;
                角色.GetComponentInChildren<Character>().绑定秘卷 = "队友";
                角色.GetComponentInChildren<Character>().绑定通灵 = "队友";
                角色.GetComponentInChildren<Character>().是否脱战 = true;
            }
        }
    }
    /// <summary>
    /// 难度 "普通" gives 15000 HP and 2 points; any other string gives 30000 HP and 4 points. The enemy
    /// spawns at x 10 rather than 9.5.
    /// </summary>
    public void 角色生成in强者(string 难度)
    {

        var 角色 = Instantiate(全局管理脚本.Instance.敌方登场角色, new Vector3(10, -2, 0), Quaternion.identity);
        角色.SetActive(true);
        角色.GetComponentInChildren<Character>().角色归属 = "敌方";
        角色.GetComponentInChildren<Character>().角色控制方 = "敌方";
        角色.GetComponentInChildren<Character>().强化形态 = "强者";
        全局管理脚本.Instance.敌方角色实例 = 角色.GetComponentInChildren<Character>();
        if (难度 == "普通")
        {
            角色.GetComponentInChildren<Character>().总血量 = 15000;
        }
        else
        {
            角色.GetComponentInChildren<Character>().总血量 = 30000;
        }
        // This runs after 总血量 is chosen, so the fighter starts at full health.
        角色.GetComponentInChildren<Character>().当前血量 = 角色.GetComponentInChildren<Character>().总血量;
        if (难度 == "普通")
        {
            角色.GetComponentInChildren<Character>().当前奥义点数 = 2;
        }
        else
        {
            角色.GetComponentInChildren<Character>().当前奥义点数 = 4;
        }
        显示UI脚本.Instance.UI绑定(角色.GetComponentInChildren<Character>(), "敌方");
        角色.GetComponentInChildren<Character>().攻击状态 = "出场";
        角色.GetComponentInChildren<Animator>().Play("出场");
        角色.GetComponentInChildren<人机控制脚本>().人机难度 = E_人机难度.困难;
        // The lineup index is offset by the enemy's current entry slot 双方当前登场位[1]; with entry slot
        // 1, 秘卷 reads 敌方阵容[4] and 通灵 reads 敌方阵容[7].
        角色.GetComponentInChildren<Character>().绑定秘卷 = 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.敌方阵容[3 + 全局管理脚本.Instance.双方当前登场位[1]]].图标名称;
        角色.GetComponentInChildren<Character>().绑定通灵 = 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.敌方阵容[6 + 全局管理脚本.Instance.双方当前登场位[1]]].图标名称;

        显示UI脚本.Instance.秘卷通灵图标更新(
        角色.GetComponentInChildren<Character>(),
        "敌方",
        预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.敌方阵容[3 + 全局管理脚本.Instance.双方当前登场位[1]]].图标贴图,
        预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.敌方阵容[6 + 全局管理脚本.Instance.双方当前登场位[1]]].图标贴图
        );
    }

    public void 角色生成in强者对战(string 归属)
    {
        if (归属 == "己方")
        {
            var 角色 = Instantiate(全局管理脚本.Instance.己方登场角色, new Vector3(-9.5f, -2, 0), Quaternion.identity);
            角色.SetActive(true);
            角色.GetComponentInChildren<Character>().角色归属 = 归属;

            角色.GetComponentInChildren<Character>().角色控制方 = 归属;
            角色.GetComponentInChildren<Character>().强化形态 = "强者";
            Camera.main.GetComponent<镜头跟随脚本>().镜头绑定(角色);
            全局管理脚本.Instance.己方角色实例 = 角色.GetComponentInChildren<Character>();




            // Max HP is 对战玩法血量倍率 × 13000, truncated by the int cast; a rate of 1.5 gives 19500.
            // Health then starts full, and 奥义 points carry over from 己方对战继承信息.
            角色.GetComponentInChildren<Character>().总血量 = (int)(全局管理脚本.Instance.对战玩法血量倍率 * 10000* 1.3f);
            角色.GetComponentInChildren<Character>().当前血量 = 角色.GetComponentInChildren<Character>().总血量;
            角色.GetComponentInChildren<Character>().当前奥义点数 = 全局管理脚本.Instance.己方对战继承信息.当前奥义点数;
            // This takes 3 off the prefab's 替身冷却 value on each spawn. The enemy branch applies the
            // same reduction.
            角色.GetComponentInChildren<Character>().替身冷却 = 角色.GetComponentInChildren<Character>().替身冷却 - 3f;


            显示UI脚本.Instance.UI绑定(角色.GetComponentInChildren<Character>(), "己方");
            角色.GetComponentInChildren<Character>().攻击状态 = "出场";
            角色.GetComponentInChildren<Animator>().Play("出场");
            角色.GetComponentInChildren<Character>().是否主控 = true;
            // The player side offsets its lineup slots by 双方当前登场位[0], and the enemy branch offsets
            // by 双方当前登场位[1].
            角色.GetComponentInChildren<Character>().绑定秘卷 = 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.己方阵容[3+ 全局管理脚本.Instance.双方当前登场位[0]]].图标名称;
            角色.GetComponentInChildren<Character>().绑定通灵 = 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.己方阵容[6 + 全局管理脚本.Instance.双方当前登场位[0]]].图标名称;

            显示UI脚本.Instance.秘卷通灵图标更新(
            角色.GetComponentInChildren<Character>(),
            归属,
            预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.己方阵容[3 + 全局管理脚本.Instance.双方当前登场位[0]]].图标贴图,
            预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.己方阵容[6 + 全局管理脚本.Instance.双方当前登场位[0]]].图标贴图
            );
        }
        else if (归属 == "敌方")
        {
            var 角色 = Instantiate(全局管理脚本.Instance.敌方登场角色, new Vector3(9.5f, -2, 0), Quaternion.identity);
      
            角色.SetActive(true);
            角色.GetComponentInChildren<Character>().角色归属 = 归属;
            角色.GetComponentInChildren<Character>().角色控制方 = 归属;
            角色.GetComponentInChildren<Character>().强化形态 = "强者";
            全局管理脚本.Instance.敌方角色实例 = 角色.GetComponentInChildren<Character>();



            角色.GetComponentInChildren<Character>().总血量 = (int)(全局管理脚本.Instance.对战玩法血量倍率 * 10000* 1.3f);
            角色.GetComponentInChildren<Character>().当前血量 = 角色.GetComponentInChildren<Character>().总血量;

            角色.GetComponentInChildren<Character>().当前奥义点数 = 全局管理脚本.Instance.敌方对战继承信息.当前奥义点数;

            角色.GetComponentInChildren<Character>().替身冷却 = 角色.GetComponentInChildren<Character>().替身冷却 - 3f;

            显示UI脚本.Instance.UI绑定(角色.GetComponentInChildren<Character>(), "敌方");
            角色.GetComponentInChildren<Character>().攻击状态 = "出场";
            角色.GetComponentInChildren<Animator>().Play("出场");
            // Difficulty comes from 对战玩法人机难度. Unlike 角色生成, this branch does not set the AI-enabled
            // flag.
            角色.GetComponentInChildren<人机控制脚本>().人机难度 = 全局管理脚本.Instance.对战玩法人机难度;
            角色.GetComponentInChildren<Character>().绑定秘卷 = 预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.敌方阵容[3 + 全局管理脚本.Instance.双方当前登场位[1]]].图标名称;
            角色.GetComponentInChildren<Character>().绑定通灵 = 预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.敌方阵容[6 + 全局管理脚本.Instance.双方当前登场位[1]]].图标名称;

            显示UI脚本.Instance.秘卷通灵图标更新(
                   角色.GetComponentInChildren<Character>(),
                   归属,
             预制体池.Instance.秘卷池.角色信息[全局管理脚本.Instance.敌方阵容[3 + 全局管理脚本.Instance.双方当前登场位[1]]].图标贴图,
             预制体池.Instance.通灵池.角色信息[全局管理脚本.Instance.敌方阵容[6 + 全局管理脚本.Instance.双方当前登场位[1]]].图标贴图
             );
        }
    }
}
