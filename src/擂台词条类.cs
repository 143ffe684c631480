using System.Collections.Generic;
using UnityEngine;

public class 擂台词条类
{
}
