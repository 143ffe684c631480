/*
 * Drives a summoned companion that, while 是否跟随 is set, eases each frame to a point beside its
 * owner and mirrors the owner's facing. 皮卡丘命令攻击 and 皮卡丘受击攻击 stop the following and jump to the
 * attack or discharge clip. The frame events of those clips move it, spawn hit boxes, and finally
 * call 回到身边 to go back to idle and following. Update returns it to the pool as soon as the owner
 * is gone, dead or inactive.
 */
using System.Collections.Generic;
using UnityEngine;

//通灵兽皮卡丘：召唤后一直跟在角色身边，再次通灵时命令攻击，受击时通灵放电解围
public class 皮卡丘脚本 : 通灵特效脚本
{
    public bool 是否跟随;
    public Vector3 跟随偏移 = new Vector3(2f, 0, 0);

    public void 皮卡丘初始化()
    {
        是否跟随 = true;
    }

    public void 皮卡丘命令攻击()
    {
        是否跟随 = false;
        // Takes the owner's current facing once; after this, facing stays fixed for the attack.
        攻击方向 = (int)绑定角色.攻击方向.x;
        特效底座.transform.rotation = 攻击方向 == -1 ? new Quaternion(0, 180, 0, 0) : new Quaternion(0, 0, 0, 0);
        特效转阶段("皮卡丘攻击", 0);
    }

    public void 皮卡丘受击攻击()
    {
        是否跟随 = false;
        // Snaps onto the owner's base with z 0, so the discharge box is centered on the owner.
        特效底座.transform.position = new Vector3(绑定角色.底座位置.position.x, 绑定角色.底座位置.position.y, 0);
        特效转阶段("皮卡丘放电", 0);
    }

    protected override void Update()
    {
        base.Update();
        //角色死亡或离场后皮卡丘也离开
        if (绑定角色 == null || 绑定角色.受击状态 == "死亡" || !绑定角色.gameObject.activeInHierarchy)
        {
            if (绑定角色 != null)
            {
                绑定角色.特殊标志位表.Remove("皮卡丘");
            }
            对象池销毁();
            return;
        }
        if (是否跟随)
        {
            攻击方向 = (int)绑定角色.攻击方向.x;
            特效底座.transform.rotation = 攻击方向 == -1 ? new Quaternion(0, 180, 0, 0) : new Quaternion(0, 0, 0, 0);
            // The offset's x is multiplied by the facing, so with the default (2, 0, 0) it sits 2
            // units ahead of the owner on either side.
            Vector3 目标位置 = 绑定角色.底座位置.position + new Vector3(跟随偏移.x * 攻击方向, 跟随偏移.y, 0);
            // The blend factor 5 × deltaTime is capped at 1. At 60 fps it is about 0.083, closing
            // roughly 8% of the gap per frame.
            特效底座.transform.position = Vector3.Lerp(特效底座.transform.position, 目标位置, Mathf.Min(1f, 5f * Time.deltaTime));
        }
    }

    protected override void B动画事件(int 触发帧)
    {
        // This override does not call the 通灵特效脚本 version, so no standard 普通一击 is struck here.
        if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "皮卡丘攻击")
        {
            if (触发帧 == 0)
            {
                播放音效(0);
                // Dashes 8 units at 30 per second, about 0.27 s, while a 4×2 box 1 unit ahead
                // follows the base.
                水平移动(8f, 30f);
                生成攻击框(new Vector2(特效底座.transform.position.x + 1f * 攻击方向, 特效底座.transform.position.y), "跟随底座", new Vector2(4f, 2f), "通灵", 绑定角色, this,
                    new float[] { 0f, 6f }, 0.3f, 120, 1, "通灵", "击飞", 8f, "空中受击1", "僵直", 1.5f, "地面受击1", "暂无", 0f, "受击动作", "暂无", 0f, "受击动作", "",
                    "水平击退", 1, 1, 10f, 8f, "暂无", 0f, 0f, 0f, 0.1f, 0f, "单次", 1, 1, "属性", 1, "闪黄", "暂无");
            }
            else if (触发帧 == 1)
            {
                播放音效(1);
                战斗通用事件.Instance.屏幕抖动("两次", 2);
                // A 12-wide box centered 6 ahead spans from the current position to 12 units in
                // front; it stays where it spawned.
                生成攻击框(new Vector2(特效底座.transform.position.x + 6f * 攻击方向, 特效底座.transform.position.y), "不跟随", new Vector2(12f, 2.5f), "通灵", 绑定角色, this,
                    new float[] { 0f, 10f }, 0.2f, 250, 1, "通灵", "击飞", 12f, "空中受击1", "击飞", 12f, "空中受击1", "击飞", 12f, "空中受击1", "暂无", 0f, "受击动作", "",
                    "水平击退", 1, 1, 15f, 8f, "暂无", 0f, 0f, 0f, 0.15f, 0f, "两次", 2, 2, "属性", 1, "闪黄", "暂无");
            }
            else if (触发帧 == 2)
            {
                回到身边();
            }
        }
        else if (特效动画.GetCurrentAnimatorClipInfo(0)[0].clip.name == "皮卡丘放电")
        {
            if (触发帧 == 0)
            {
                播放音效(1);
                战斗通用事件.Instance.屏幕抖动("单次", 3);
                // Centered on the position set by 皮卡丘受击攻击: a 12×3 box with strength 2 and a
                // stronger knockback.
                生成攻击框(new Vector2(特效底座.transform.position.x, 特效底座.transform.position.y), "不跟随", new Vector2(12f, 3f), "通灵", 绑定角色, this,
                    new float[] { 0f, 15f }, 0.2f, 100, 2, "通灵", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "击飞", 10f, "空中受击1", "",
                    "水平击退", 2, 1, 25f, 8f, "暂无", 0f, 0f, 0f, 0.1f, 0f, "两次", 2, 2, "属性", 1, "闪黄", "暂无");
            }
            else if (触发帧 == 1)
            {
                回到身边();
            }
        }
    }

    /// <summary>
    /// Shared ending of both clips: clears any remaining dash, resumes following and plays "待机"
    /// from frame 0.
    /// </summary>
    void 回到身边()
    {
        停止移动();
        是否跟随 = true;
        特效转阶段("待机", 0);
    }
}
