using System.Collections.Generic;
using UnityEngine;

public class 镜头跟随脚本 : MonoBehaviour
{
    public float 镜头特写时间;
    public void 重设镜头范围(float p1, float p2, float p3, float p4) { }
    public void 镜头特写(Vector3 位置, float 速度, float 时间, float p4 = 0, float p5 = 0) { }
    public void 镜头绑定(GameObject 目标) { }
}
