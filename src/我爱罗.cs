/*
 * A Character subclass that spawns sand-pit effects tagged for its first or second skill. Each
 * spawn sets that skill's second-stage window to 3 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class 我爱罗 : Character
{
    //技能留下的沙坑，二段可接时间内可以接二段
    public GameObject 一技能沙坑;
    public GameObject 二技能沙坑;
    public bool 二a命中;

    public void 生成一技能沙坑(Vector2 位置, int 方向)
    {
        一技能沙坑 = 生成攻击特效(技能预制体[0], 位置, new Vector2(1, 1), 方向, "我爱罗一技能沙坑", this, 角色归属, "暂无", 0);
        一技能2段可接计时 = 3f;
    }

    public void 生成二技能沙坑(Vector2 位置, int 方向)
    {
        二技能沙坑 = 生成攻击特效(技能预制体[0], 位置, new Vector2(1, 1), 方向, "我爱罗二技能沙坑", this, 角色归属, "暂无", 0);
        二技能2段可接计时 = 3f;
    }
}
