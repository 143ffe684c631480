using UnityEngine;

/// <summary>
/// 面板的备用贴图，按序号取用。
/// </summary>
public class 贴图存储脚本 : MonoBehaviour
{
    public Sprite[] 贴图;
}
