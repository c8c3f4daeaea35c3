/*
 * Checks how PlayerData mirrors its coins, items, level stars and move-ad counts into PlayerPrefs
 * or sums them.
 */
using System.Collections.Generic;
using MatchThree.Shared;
using UnityEngine;
using Xunit;

namespace MatchThree.Tests
{
    public class PlayerDataTests
    {
        [Fact]
        public void ItemSyncWritesEveryBoosterSlotAndClearsTheAbsentOnes()
        {
            PlayerPrefs.SetInt("num_boosters_1", 9);
            // ItemSync writes all four booster slots: held items get their count, and absent ones
            // are reset to 0, which is why slot 1's earlier 9 becomes 0.
            new PlayerData { ItemDict = new Dictionary<ItemType, int> { { ItemType.HorizontalBomb, 2 }, { ItemType.ColorBomb, 1 } } }.ItemSync();
            Assert.Equal(2, PlayerPrefs.GetInt("num_boosters_0"));
            Assert.Equal(0, PlayerPrefs.GetInt("num_boosters_1"));
            Assert.Equal(0, PlayerPrefs.GetInt("num_boosters_2"));
            Assert.Equal(1, PlayerPrefs.GetInt("num_boosters_3"));

            // A default PlayerData writes nothing here, so slot 0 keeps the 2 from the previous
            // sync.
            new PlayerData().ItemSync();
            Assert.Equal(2, PlayerPrefs.GetInt("num_boosters_0"));
        }

        [Fact]
        public void LevelStarSyncWritesOnlyTheLevelsItHolds()
        {
            PlayerPrefs.SetInt("level_stars_4", 1);
            // Only level 3 is written; the level-4 value set beforehand stays 1.
            new PlayerData { LevelDict = new Dictionary<int, int> { { 3, 2 } } }.LevelStarSync();
            Assert.Equal(2, PlayerPrefs.GetInt("level_stars_3"));
            Assert.Equal(1, PlayerPrefs.GetInt("level_stars_4"));
        }

        [Fact]
        public void SetCoinsMirrorsTheCoins()
        {
            var player = new PlayerData();
            player.SetCoins(1234);
            Assert.Equal(1234, PlayerPrefs.GetInt("num_coins"));
        }

        [Fact]
        public void GetMoveAdCountSumsEveryLevel()
        {
            // The counts are summed across all levels, so 2 + 1 gives 3, and an empty dictionary
            // gives 0.
            Assert.Equal(3, new PlayerData { MoveAdLimit = new Dictionary<int, int> { { 1, 2 }, { 5, 1 } } }.GetMoveAdCount());
            Assert.Equal(0, new PlayerData { MoveAdLimit = new Dictionary<int, int>() }.GetMoveAdCount());
        }
    }
}
