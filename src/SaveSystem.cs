/*
 * Stores the key-binding save as one JSON string in PlayerPrefs and asks 全局管理脚本 to reload bindings
 * right after writing, so the change applies at once. Reading with no saved key yields empty
 * lists.
 */
using UnityEngine;

/// <summary>
/// 键位存档，用PlayerPrefs存JSON。
/// </summary>
public static class SaveSystem
{
    private const string 键位存档名 = "键位存档";

    public static void 创建具体存档(存档类键位 存档)
    {
        PlayerPrefs.SetString(键位存档名, JsonUtility.ToJson(存档));
        PlayerPrefs.Save();
        //存下的键位本次运行就用上
        if (全局管理脚本.Instance != null) 全局管理脚本.Instance.读取键位();
    }

    /// <summary>
    /// 没有存档时给一个空的键位存档，按键修改读到空列表会按默认重建再保存。
    /// </summary>
    public static 存档类键位 读取键位存档()
    {
        if (!PlayerPrefs.HasKey(键位存档名))
        {
            return new 存档类键位();
        }
        return JsonUtility.FromJson<存档类键位>(PlayerPrefs.GetString(键位存档名));
    }
}
