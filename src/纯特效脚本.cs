/*
 * Runs a pooled visual-only effect. 初始化 records the prefab's scale on first use and restores it on
 * every later use, so a scale change from one use does not carry over. The effect goes back to the
 * pool either after a timer from 定时销毁 or through the end-of-animation event after 特效转阶段. Both push
 * 特效对象, not necessarily this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//只有表现没有判定的特效（烟雾、闪光、滤镜），挂在对象池特效的根物体上
public class 纯特效脚本 : MonoBehaviour
{
    public Character 绑定角色;
    public GameObject 特效对象;

    private Vector3 原始大小;
    private bool 是否记录大小;

    //对象池取出时绑定，大小恢复成预制体的大小
    public void 初始化(Character 绑定角色, GameObject 特效对象)
    {
        this.绑定角色 = 绑定角色;
        this.特效对象 = 特效对象;
        if (!是否记录大小)
        {
            // Recorded only once, so every later 初始化 restores this first scale even if a different
            // 特效对象 is passed in.
            原始大小 = 特效对象.transform.localScale;
            是否记录大小 = true;
        }
        特效对象.transform.localScale = 原始大小;
    }

    public void 定时销毁(float 时间)
    {
        StartCoroutine(定时销毁协程(时间));
    }

    IEnumerator 定时销毁协程(float 时间)
    {
        // WaitForSeconds counts scaled time, so a slowed or zero time scale delays the return.
        yield return new WaitForSeconds(时间);
        对象池销毁();
    }

    //持续的滤镜转到收尾阶段（动画最后12帧），播完后由动画结束的帧事件回收
    public void 特效转阶段()
    {
        Animator 特效动画 = 特效对象.GetComponent<Animator>();
        AnimationClip 当前片段 = 特效动画.GetCurrentAnimatorClipInfo(0)[0].clip;
        // Start of the last 12 frames as normalized time: at 60 fps in a 2 s clip this is 1 −
        // 12/60/2 = 0.9. Max keeps clips shorter than 12 frames at 0.
        特效动画.Play(当前片段.name, -1, Mathf.Max(0, 1 - 12 / 当前片段.frameRate / 当前片段.length));
    }

    //回到对象池（动画结束的帧事件）
    public void 对象池销毁()
    {
        ObjectPool.Instance.PushObject(特效对象);
    }
}
