/*
 * A scene singleton that survives scene loads; a later duplicate destroys its own object in Awake,
 * so the first instance stays.
 */
using UnityEngine;

/// <summary>
/// 忍者池、秘卷池、通灵池，阵容里存的是池内序号；跨场景保留。
/// </summary>
public class 预制体池 : MonoBehaviour
{
    public static 预制体池 Instance;
    public 角色信息SO 忍者池;
    public 角色信息SO 秘卷池;
    public 角色信息SO 通灵池;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
