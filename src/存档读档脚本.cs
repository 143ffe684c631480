/*
 * Static save and load helpers over two PlayerPrefs JSON keys, "基本存档" and "玩法存档"; the component
 * has no per-instance state. The 基本 save mirrors fields of 全局管理脚本, while 玩法 progress lives in the
 * static 存档实例玩法 between calls.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// 存档读档：保存存档("基本")存全局管理脚本里的金币、积分、设置和解锁，保存存档("玩法")存存档实例玩法。
/// 用PlayerPrefs存JSON；全局管理脚本启动时读取。
/// </summary>
public class 存档读档脚本 : MonoBehaviour
{
    public static 存档类玩法 存档实例玩法 = new 存档类玩法();

    public static void 保存存档(string 存档类型)
    {
        if (存档类型 == "基本")
        {
            存档类基本 存档 = new 存档类基本();
            对拷(全局管理脚本.Instance, 存档);
            PlayerPrefs.SetString("基本存档", JsonUtility.ToJson(存档));
        }
        else if (存档类型 == "玩法")
        {
            PlayerPrefs.SetString("玩法存档", JsonUtility.ToJson(存档实例玩法));
        }
        PlayerPrefs.Save();
    }

    public static void 读取存档(string 存档类型)
    {
        if (存档类型 == "基本")
        {
            if (PlayerPrefs.HasKey("基本存档"))
            {
                //存档里没有的字段保持当前值
                存档类基本 存档 = new 存档类基本();
                对拷(全局管理脚本.Instance, 存档);
                JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString("基本存档"), 存档);
                对拷(存档, 全局管理脚本.Instance);
            }
        }
        else if (存档类型 == "玩法")
        {
            存档实例玩法 = PlayerPrefs.HasKey("玩法存档")
                ? JsonUtility.FromJson<存档类玩法>(PlayerPrefs.GetString("玩法存档"))
                : new 存档类玩法();
        }
    }

    //存档类基本的字段与全局管理脚本同名
    static void 对拷(object 来源, object 目标)
    {
        // The loop iterates 存档类基本's fields rather than the source's, so the same loop works in
        // both directions. With 全局管理脚本 as the source, it reads that class's public fields of the
        // same name.
        foreach (FieldInfo 字段 in typeof(存档类基本).GetFields())
        {
            目标.GetType().GetField(字段.Name).SetValue(目标, 来源.GetType().GetField(字段.Name).GetValue(来源));
        }
    }
}
