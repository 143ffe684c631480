using System.Collections.Generic;
using UnityEngine;

public class 贴图存储脚本 : MonoBehaviour
{
    public Sprite[] 贴图;
}
