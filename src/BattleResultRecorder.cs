/*
 * Settles a finished battle into the save held by SaveManager and passes season achievement
 * progress to it. BattleSettle first makes sure the save singleton and the global manager exist.
 * It then updates the records of the three roles and changes rank points and win streak using the
 * global reward and penalty values. Finally it writes everything to PlayerPrefs with one
 * SaveDataToLocal call. AddSeasonAchievementProgress changes the save only in one specific scoring
 * mode, and saves after each change.
 */
using UnityEngine;

public static class BattleResultRecorder
{
    // 战斗结算入口：角色战绩 + 段位积分 + 自动保存
    public static void BattleSettle(string roleId1,string roleId2,string roleId3,bool isWin)
    {
        // CheckInstance creates a missing manager and empty save and always returns true, so only
        // the global manager check below can stop settlement.
        if (!SaveManager.CheckInstance())
        {
            Debug.LogError("战斗结算失败：SaveManager未初始化");
            return;
        }
        if (全局管理脚本.Instance == null)
        {
            Debug.LogError("战斗结算失败：全局管理脚本实例为空");
            return;
        }

        // Each of the three ids gets one more battle, plus one more win when isWin is true; the
        // same id passed twice is counted twice, and a null id throws from the dictionary lookup.
        SaveManager save = SaveManager.Instance;

        //三个玩家都进行判断
        foreach (string roleId in new[] { roleId1, roleId2, roleId3 })
        {
            //记录角色战绩
            save.UpdateRoleBattleRecord(roleId, isWin);
        }
        
        //记录段位信息
        RankData rank = save.GetRankData();
        // The values are copied out before the setters run, because rank is the live object inside
        // the save.
        int curRank = rank.rankPoint;
        int curStreak = rank.winStreak;
        int resultRank = curRank;

        if (isWin)
        {
            int addScore = 全局管理脚本.Instance.获胜积分奖励;
            resultRank = curRank + addScore;
            save.SetRankPoint(resultRank);
            save.SetWinStreak(curStreak + 1);
            Debug.Log($"战斗胜利，加分{addScore}，当前积分{resultRank}，连胜{curStreak + 1}");
        }
        else
        {
            int lossScore = 全局管理脚本.Instance.失败积分惩罚;
            resultRank = curRank - lossScore;
            // Points are floored at zero: with 20 points and a penalty of 30 the result is 0, not
            // -10, and the streak resets to 0.
            if (resultRank < 0) resultRank = 0;

            save.SetRankPoint(resultRank);
            save.SetWinStreak(0);
            Debug.Log($"战斗失败，扣分{lossScore}，当前积分{resultRank}，连胜已重置");
        }

        // 统一保存存档
        save.SaveDataToLocal();
        Debug.Log("战斗结算完成：角色战绩、段位数据已保存");
    }

    // 赛季成就补充方法（按需调用）
    public static void AddSeasonAchievementProgress(string achievementKey, int addProgress, int targetTotalProgress)
    {
        // Unless all three mode conditions hold, nothing is updated or logged.
        if (全局管理脚本.Instance.玩法模式 == "忍术对战" && 全局管理脚本.Instance.是否计算积分 && 全局管理脚本.Instance.玩法模式细分 == "人机小队")
        {
            if (!SaveManager.CheckInstance())
            {
                Debug.LogError("赛季成就更新失败：SaveManager未初始化");
                return;
            }
            SaveManager save = SaveManager.Instance;
            save.AddAchievementProgress(achievementKey, addProgress, targetTotalProgress);
            save.SaveDataToLocal(); // 成就变动也顺手保存
            Debug.Log($"赛季成就更新完成 Key:{achievementKey} 增加进度{addProgress}，目标{targetTotalProgress}，已持久化存档");
        }
    }
}
