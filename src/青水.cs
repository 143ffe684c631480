/*
 * Manages kunai markers for this character, kept in two lists: one for skill kunai and one for
 * normal-attack kunai. Each kunai is spawned from 技能预制体[0] and tells its 青水技能 who owns it. 飞标 adds
 * a normal kunai on a hit target only while fewer than three exist. The parry switch writes a flag
 * on a child collider script, and the filter is a camera-following visual effect from 技能预制体[1].
 */
using System.Collections.Generic;
using UnityEngine;

public class 青水 : Character
{
    //插在地上的苦无（飞雷神标记），捡到时瞬移过去
    public List<GameObject> 技能苦无 = new List<GameObject>();
    public List<GameObject> 普攻苦无 = new List<GameObject>();
    public bool 技能追标;
    public bool 普攻追标;
    public float 飞雷神2段时间;
    //防反成功时的对手
    public Character 防反对方;

    private 纯特效脚本 滤镜;

    public void 技能生成苦无(Vector3 位置)
    {
        技能苦无.Add(生成苦无(位置));
    }

    public void 普攻生成苦无(Vector3 位置)
    {
        普攻苦无.Add(生成苦无(位置));
    }

    //苦无插标，到时间自己消失
    GameObject 生成苦无(Vector3 位置)
    {
        GameObject 苦无 = 生成攻击特效(技能预制体[0], 位置, new Vector2(1, 1), (int)攻击方向.x, "消失", this, 角色归属, "暂无", 0);
        // The kunai's script lives on a child of the spawned effect and needs this owner
        // reference.
        苦无.GetComponentInChildren<青水技能>().青水 = this;
        return 苦无;
    }

    //飞雷神命中：在目标身上留一支普攻苦无（最多三支）
    public void 飞标(Character 目标)
    {
        if (普攻苦无.Count < 3)
        {
            普攻生成苦无(目标.底座位置.position);
        }
    }

    public void 开启防反()
    {
        底座位置.GetComponentInChildren<青水防反捡标碰撞检测>().防反 = true;
    }

    public void 关闭防反()
    {
        底座位置.GetComponentInChildren<青水防反捡标碰撞检测>().防反 = false;
    }

    public void 开启滤镜(int 序号)
    {
        // Any open filter is sent to its closing phase first, so at most one filter is tracked at
        // a time.
        关闭滤镜();
        滤镜 = 生成纯特效(技能预制体[1], new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y), new Vector2(1, 1),
            (int)攻击方向.x, "青水滤镜" + 序号, "跟随相机", this).GetComponent<纯特效脚本>();
    }

    public void 关闭滤镜()
    {
        if (滤镜)
        {
            // The filter plays its last frames and returns itself through the animation event;
            // only the reference is dropped here.
            滤镜.特效转阶段();
            滤镜 = null;
        }
    }
}
