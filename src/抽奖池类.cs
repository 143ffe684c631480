using System.Collections.Generic;
using UnityEngine;

public class 抽奖池类
{
}
