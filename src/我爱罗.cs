using System.Collections.Generic;
using UnityEngine;

public class 我爱罗 : Character
{
    public GameObject 一技能沙坑;
    public bool 二a命中;
    public GameObject 二技能沙坑;
    public void 生成一技能沙坑(Vector2 位置, int 方向) { }
    public void 生成二技能沙坑(Vector2 位置, int 方向) { }
}
