/*
 * Tests that SaveManager data survives a restart, that a save marked with another version is
 * discarded, and how achievements clamp and pay out. Boot rebuilds the world, either keeping or
 * dropping the stored save, then loads the main scene, runs one frame and returns the SaveManager
 * singleton. Calling Boot again mid-test reloads state from what SaveDataToLocal wrote.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SaveTests
    {
        static SaveManager Boot(bool keepSave)
        {
            World.New(keepSave);
            Host.LoadScene("主界面");
            Host.Frame();
            return SaveManager.Instance;
        }

        [Fact]
        public void RecordsRankAndAchievementsSurviveANewRun()
        {
            var save = Boot(false);
            Assert.Contains("GameMainSaveData", World.SaveFile);
            save.UpdateRoleBattleRecord("九鸣", true);
            save.UpdateRoleBattleRecord("九鸣", false);
            save.SetRankPoint(35);
            save.SetWinStreak(2);
            save.AddAchievementProgress("十连胜", 4, 10);
            save.SaveDataToLocal();

            save = Boot(true);
            Assert.Equal(2, save.GetRoleBattleData("九鸣").totalBattleCount);
            // One win and one loss over two battles give a win rate of 0.5.
            Assert.Equal(0.5f, save.GetRoleBattleData("九鸣").GetWinRate());
            Assert.Equal(35, save.GetRankData().rankPoint);
            Assert.Equal(2, save.GetRankData().winStreak);
            Assert.Equal(4, save.GetAchievementData("十连胜").currentProgress);
        }

        [Fact]
        public void ASaveOfAnotherVersionIsWiped()
        {
            var save = Boot(false);
            save.SetRankPoint(80);
            save.SaveDataToLocal();
            // Rewrites the stored save with the version string changed, so the next Boot meets a
            // mismatched version.
            File.WriteAllText(Host.PlayerPrefsPath, World.SaveFile.Replace("1.41", "1.3"));

            save = Boot(true);
            Assert.Equal(0, save.GetRankData().rankPoint);
            Assert.Contains("1.41", World.SaveFile);
        }

        [Fact]
        public void AchievementClampsAtItsTargetAndItsRewardIsClaimedOnce()
        {
            var save = Boot(false);
            save.AddAchievementProgress("赛季", 2, 3);
            // At 2 of 3 the achievement is incomplete, so this claim must not mark it claimed.
            save.ClaimAchievementReward("赛季");
            Assert.False(save.GetAchievementData("赛季").rewardClaimed);

            // Progress 2 plus 4 gives 6, which is capped at the target of 3.
            save.AddAchievementProgress("赛季", 4, 3);
            var ach = save.GetAchievementData("赛季");
            Assert.Equal(3, ach.currentProgress);
            Assert.True(ach.isComplete);

            save.ClaimAchievementReward("赛季");
            Assert.True(ach.rewardClaimed);
            // Remembers the log length, so the entry at that index is the one from the repeated
            // claim.
            int warnings = Host.Log.Count;
            save.ClaimAchievementReward("赛季");
            Assert.Contains("已领取过了", Host.Log[warnings]);
        }
    }
}
