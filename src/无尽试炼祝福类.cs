using System.Collections.Generic;
using UnityEngine;

public class 无尽试炼祝福类
{
}
