using System.Collections.Generic;
using UnityEngine;

public class 通灵特效脚本 : 攻击特效脚本
{
}
