using System.Collections.Generic;
using UnityEngine;

public class 青水 : Character
{
    public List<GameObject> 技能苦无 = new List<GameObject>();
    public bool 技能追标;
    public List<GameObject> 普攻苦无 = new List<GameObject>();
    public bool 普攻追标;
    public Character 防反对方;
    public float 飞雷神2段时间;
    public void 关闭滤镜() { }
    public void 关闭防反() { }
    public void 开启滤镜(int p1) { }
    public void 开启防反() { }
    public void 技能生成苦无(Vector3 位置) { }
    public void 普攻生成苦无(Vector3 位置) { }
    public void 飞标(Character 目标) { }
}
