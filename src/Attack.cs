using System.Collections.Generic;
using UnityEngine;

public class Attack : MonoBehaviour
{
    public float[] 对空范围;
    public Character 绑定角色;
}
