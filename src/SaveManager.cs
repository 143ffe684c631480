/*
 * Keeps the whole game save in memory as one GameSaveData and stores it as JSON under a single
 * PlayerPrefs key. The first SaveManager to wake becomes a singleton that survives scene loads. It
 * loads the stored JSON, or replaces it with a fresh save when the version differs. At run time
 * role records and achievements live in dictionaries, but JsonUtility writes only the list fields.
 * So every save copies the dictionaries into the lists, and every load rebuilds the dictionaries
 * from the lists. Getters create missing entries and setters change only the cache; nothing
 * reaches disk until SaveDataToLocal or a reset method runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// === 基础数据类 ===
[Serializable]
public class RoleBattleData
{
    public int totalBattleCount;
    public int winCount;

    public RoleBattleData()
    {
        totalBattleCount = 0;
        winCount = 0;
    }

    /// <summary>
    /// Returns wins over battles as a fraction: 3 wins in 4 battles gives 0.75, and a record with
    /// no battles gives 0 instead of dividing by zero.
    /// </summary>
    public float GetWinRate()
    {
        if (totalBattleCount <= 0) return 0;
        return (float)winCount / totalBattleCount;
    }
}

// 角色战绩映射对
[Serializable]
public class RoleBattlePair
{
    /// <summary>
    /// Key/value row used because JsonUtility does not serialize Dictionary; GameSaveData converts
    /// between these rows and roleBattleDic.
    /// </summary>
    public string roleId;
    public RoleBattleData data;
}

[Serializable]
public class RankData
{
    public int rankPoint;
    public int winStreak;

    public RankData()
    {
        rankPoint = 0;
        winStreak = 0;
    }
}

[Serializable]
public class AchievementData
{
    public bool isComplete;
    public bool rewardClaimed;
    public int currentProgress;
    public int targetProgress;

    public AchievementData()
    {
        isComplete = false;
        rewardClaimed = false;
        currentProgress = 0;
        // With this default target of 1, an achievement created without a target completes after
        // one unit of progress.
        targetProgress = 1;
    }

    public AchievementData(int target)
    {
        isComplete = false;
        rewardClaimed = false;
        currentProgress = 0;
        targetProgress = target;
    }
}

// 成就映射对
[Serializable]
public class AchievementPair
{
    public string achId;
    public AchievementData data;
}

[Serializable]
public class GameSaveData
{
    /// <summary>
    /// Compared for exact equality with CURRENT_SAVE_VERSION on load; any other value causes the
    /// loaded save to be replaced.
    /// </summary>
    public float saveVersion;

    // 显式序列化（转成list）
    public List<RoleBattlePair> roleBattleList;
    public RankData rankData;
    public List<AchievementPair> achievementList;

    // 不参与序列化，运行时字典访问
    [NonSerialized] public Dictionary<string, RoleBattleData> roleBattleDic;
    /// <summary>
    /// The dictionaries are the working data. The lists are filled only when saving and read only
    /// when loading, so between those moments they can be out of date.
    /// </summary>
    [NonSerialized] public Dictionary<string, AchievementData> achievementDic;

    public GameSaveData(float version)
    {
        saveVersion = version;
        roleBattleList = new List<RoleBattlePair>();
        achievementList = new List<AchievementPair>();
        rankData = new RankData();

        roleBattleDic = new Dictionary<string, RoleBattleData>();
        achievementDic = new Dictionary<string, AchievementData>();
    }

    // 保存时：把字典转成list序列化
    public void SyncDictToList()
    {
        // The rows share the dictionary's data objects rather than cloning them. Each list is
        // rebuilt from scratch, so keys removed from a dictionary also disappear from its list,
        // which is how the reset methods reach disk.
        roleBattleList.Clear();
        foreach (var kv in roleBattleDic)
        {
            roleBattleList.Add(new RoleBattlePair { roleId = kv.Key, data = kv.Value });
        }

        achievementList.Clear();
        foreach (var kv in achievementDic)
        {
            achievementList.Add(new AchievementPair { achId = kv.Key, data = kv.Value });
        }
    }

    // 读取时：把list转回字典
    public void SyncListToDict() 
    {
        roleBattleDic.Clear();
        foreach (var item in roleBattleList)
        {
            // Indexer assignment instead of Add means a repeated id in the stored list keeps its
            // last row instead of throwing.
            roleBattleDic[item.roleId] = item.data;
        }

        achievementDic.Clear();
        foreach (var item in achievementList)
        {
            achievementDic[item.achId] = item.data;
        }
    }
}


public class SaveManager : MonoBehaviour
{
    /// <summary>
    /// Changing this value makes every existing save fail the check in LoadSaveData and be replaced
    /// by an empty one.
    /// </summary>
    private const float CURRENT_SAVE_VERSION = 1.41f;
    private const string SAVE_DATA_KEY = "GameMainSaveData";
    private GameSaveData _currentSaveData;

    public static SaveManager Instance { get; private set; }

    private void Awake()
    {
        // 单例判断
        if (Instance != null && Instance != this)
        {
            // A second SaveManager destroys its whole GameObject, so only the first instance and
            // its loaded data remain.
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        // 自动加载缓存本地存档数据，无存档则生成空存档
        LoadSaveData();
    }

    #region ========================= 核心存档读写操作 =========================

    // 静态安全检查 + 自动创建
    public static bool CheckInstance()
    {
        // 1. 自动创建SaveManager实例
        if (Instance == null)
        {
            // AddComponent runs Awake on the new component at once, which already assigns Instance
            // and loads the stored save; this assignment then points at that same object.
            Instance = FindObjectOfType<SaveManager>();
            if (Instance == null)
            {
                Instance = new GameObject("AutoCreate_SaveSystem").AddComponent<SaveManager>();
                Debug.LogWarning("未找到SaveManager，自动生成");
            }
        }

        // 2. 自动初始化存档数据
        if (Instance._currentSaveData == null)
        {
            // Reached when the instance exists but holds no data; the new empty save is also
            // written to PlayerPrefs immediately.
            Instance.CreateNewEmptySave();
            Debug.LogWarning("_currentSaveData 为空，自动新建存档");
        }

        // Because the result is always true, each guard of the form if (!CheckInstance()) return
        // in this class only serves to create the instance and data.
        return true; // 永远返回 true
    }

    //读取本地存档（带版本校验，版本不符则重置存档）
    public void LoadSaveData()
    {
        if (!PlayerPrefs.HasKey(SAVE_DATA_KEY))
        {
            CreateNewEmptySave();
            Debug.Log("无本地存档，创建全新存档");
            return;
        }

        string jsonStr = PlayerPrefs.GetString(SAVE_DATA_KEY);
        GameSaveData loadedData = JsonUtility.FromJson<GameSaveData>(jsonStr);
        // On mismatch the stored JSON is not migrated: CreateNewEmptySave writes the empty save
        // over it at once, so the old records are lost.
        if (loadedData.saveVersion != CURRENT_SAVE_VERSION)
        {
            CreateNewEmptySave();
            Debug.Log($"存档版本不匹配，本地版本{loadedData.saveVersion}，当前游戏版本{CURRENT_SAVE_VERSION}，已重置存档");
            return;
        }

        // 正常读取存档
        _currentSaveData = loadedData;

        // 防御性判空，反序列化后字典为空时自动新建
        if (_currentSaveData.roleBattleDic == null)
            _currentSaveData.roleBattleDic = new Dictionary<string, RoleBattleData>();
        if (_currentSaveData.achievementDic == null)
            _currentSaveData.achievementDic = new Dictionary<string, AchievementData>();
        // Runs after the null checks because SyncListToDict clears and refills both dictionaries,
        // and JsonUtility does not fill fields marked NonSerialized.
        _currentSaveData.SyncListToDict();
        Debug.Log("读取本地存档成功");

    }

    //将当前缓存数据写入本地
    public void SaveDataToLocal()
    {
        if (!CheckInstance()) return;
            // The lists must be rebuilt from the dictionaries first; otherwise the JSON would hold
            // the rows from the last load or save.
            _currentSaveData.SyncDictToList();

    
        string jsonStr = JsonUtility.ToJson(_currentSaveData);
        // 持久化写入PlayerPrefs
        PlayerPrefs.SetString(SAVE_DATA_KEY, jsonStr);
        PlayerPrefs.Save();
        Debug.Log("存档保存完成");
    }

    //创建全新空白存档数据
    private void CreateNewEmptySave()
    {
        // Replaces the cache and saves it immediately, so this discards the stored save as well as
        // the one in memory.
        _currentSaveData = new GameSaveData(CURRENT_SAVE_VERSION);
        SaveDataToLocal();
    }
    #endregion

    #region ========================= 角色战绩字典操作 =========================
    // 获取单个角色战绩（不存在自动创建默认数据）
    public RoleBattleData GetRoleBattleData(string roleId)
    {
        if (!CheckInstance()) return new RoleBattleData();


        if (_currentSaveData.roleBattleDic == null)
            _currentSaveData.roleBattleDic = new Dictionary<string, RoleBattleData>();

        Dictionary<string, RoleBattleData> roleDataDic = _currentSaveData.roleBattleDic;
        if (!roleDataDic.ContainsKey(roleId))
        {
            // A missing role gets a zero record added to the cache, so even a plain lookup creates
            // an entry that the next save writes out.
            roleDataDic.Add(roleId, new RoleBattleData());
        }
        // Returns the live object; UpdateRoleBattleRecord changes the cache by mutating it.
        return roleDataDic[roleId];
    }

    // 更新战绩（只改缓存，不立即落盘）
    public void UpdateRoleBattleRecord(string roleId, bool isWin)
    {
        if (!CheckInstance()) return;
        RoleBattleData data = GetRoleBattleData(roleId);
        data.totalBattleCount += 1;
        if (isWin)
            data.winCount += 1;
    }

    // 获取全部存在战绩的角色
    public Dictionary<string, RoleBattleData> GetAllExistRoleDatas()
    {
        if (!CheckInstance()) return new Dictionary<string, RoleBattleData>();
        // The copy has its own keys, but its values are the same RoleBattleData objects, so
        // editing a value edits the cache while adding or removing keys does not.
        return new Dictionary<string, RoleBattleData>(_currentSaveData.roleBattleDic);
    }
    #endregion

    #region ========================= 段位数据读写 =========================
    public RankData GetRankData()
    {
        if (!CheckInstance()) return new RankData();
        return _currentSaveData.rankData;
    }

    public void SetRankPoint(int point)
    {
        if (!CheckInstance()) return;
        _currentSaveData.rankData.rankPoint = point;
    }

    public void SetWinStreak(int streak)
    {
        if (!CheckInstance()) return;
        _currentSaveData.rankData.winStreak = streak;
    }
    #endregion

    #region ========================= 赛季成就数据操作 =========================
    // 获取成就数据（不存在自动创建）
    public AchievementData GetAchievementData(string achId, int targetProgress = 1)
    {
        if (!CheckInstance()) return new AchievementData(targetProgress);

        if (_currentSaveData.achievementDic == null)
            _currentSaveData.achievementDic = new Dictionary<string, AchievementData>();

        Dictionary<string, AchievementData> achDic = _currentSaveData.achievementDic;
        if (!achDic.ContainsKey(achId))
        {
            achDic.Add(achId, new AchievementData(targetProgress));
        }
        return achDic[achId];
    }

    // 增加成就进度 自动判定完成
    public void AddAchievementProgress(string achId, int addNum, int target)
    {
        if (!CheckInstance()) return;
        AchievementData ach = GetAchievementData(achId, target);
        // The target is overwritten on every call, even for a completed achievement, so the last
        // caller's target is the one saved.
        ach.targetProgress = target;
        if (ach.isComplete)
            return;

        // Example: progress 8 plus 5 with target 10 gives 13, which is clamped to 10 and marks the
        // achievement complete; later calls then change only the target.
        ach.currentProgress += addNum;
        if (ach.currentProgress >= ach.targetProgress)
        {
            ach.currentProgress = ach.targetProgress;
            ach.isComplete = true;
            Debug.Log($"成就{achId}完成，可以领取奖励");
        }
    }

    // 领取成就奖励
    public void ClaimAchievementReward(string achId)
    {
        if (!CheckInstance()) return;
        // Uses the default target of 1, so claiming an unknown id creates an incomplete entry and
        // logs the not-completed warning; a successful claim stays in the cache until
        // SaveDataToLocal next runs.
        AchievementData ach = GetAchievementData(achId);
        if (ach.isComplete && !ach.rewardClaimed)
        {
            ach.rewardClaimed = true;
            Debug.Log($"成就{achId}奖励领取成功");
        }
        else
        {
            if (!ach.isComplete)
            {
                Debug.LogWarning($"成就{achId}未完成，无法领取奖励");
            }
            else
            {
                Debug.LogWarning($"成就{achId}奖励已领取过了");
            }
        }
    }
    #endregion

    #region ========================= 重置方法 =========================
    // 重置全部存档 新建空白文件
    public void ResetAllSave()
    {
        if (!CheckInstance()) return;
        CreateNewEmptySave();
        Debug.Log("全部存档已重置");
    }

    // 单独重置战绩
    public void ResetRoleBattleData()
    {
        if (!CheckInstance()) return;
        // Only the dictionary is cleared; SaveDataToLocal then rebuilds the list from it, which
        // empties the stored records too.
        _currentSaveData.roleBattleDic.Clear();
        SaveDataToLocal();
    }

    // 单独重置段位
    public void ResetRankData()
    {
        if (!CheckInstance()) return;
        _currentSaveData.rankData = new RankData();
        SaveDataToLocal();
    }

    // 单独清空成就
    public void ResetAllAchievement()
    {
        if (!CheckInstance()) return;
        _currentSaveData.achievementDic.Clear();
        SaveDataToLocal();
    }
    #endregion

    #region ========================= 调试日志 =========================
    public void PrintAllSaveLog()
    {
        if (!CheckInstance()) return;
            // Syncing first makes the printed JSON match the dictionaries rather than the rows
            // from the last save.
            _currentSaveData.SyncDictToList();
        string log = JsonUtility.ToJson(_currentSaveData, true);
        Debug.Log("完整存档：\n" + log);
    }
    #endregion
}
