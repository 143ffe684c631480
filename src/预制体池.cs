using System.Collections.Generic;
using UnityEngine;

public class 预制体池 : MonoBehaviour
{
    public static 预制体池 Instance;
    public 角色信息SO 忍者池;
    public 角色信息SO 秘卷池;
    public 角色信息SO 通灵池;
}
