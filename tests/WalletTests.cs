/*
 * Checks Main's wallet and unlock-item helpers against the user data loaded by Main.Sington():
 * money bookkeeping, and which unlock items stay available after a sale.
 */
using GameDataEditor;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class WalletTests : EngineTest
    {
        [Fact]
        public void MainLoadsTheUserRecordAndPaysOnlyWhatTheBalanceCovers()
        {
            GDEUserDataData user = Main.Sington().GetUserData();
            Assert.NotNull(user);
            int start = user.money;

            Main.EarnMoney(100);
            Assert.Equal(start + 100, user.money);

            // Paying exactly the whole balance succeeds and empties it; paying 1 more then fails
            // and leaves 0.
            Assert.True(Main.PayMoeny(start + 100));
            Assert.Equal(0, user.money);
            Assert.False(Main.PayMoeny(1));
            Assert.Equal(0, user.money);
        }

        [Fact]
        public void SellingAnItemSellsItsFirstPurchaseTwinButNeverAnUnlimitedOne()
        {
            Main.Sington();
            GDEUnLockItemData car, twin, cashPack;
            GDEDataManager.DataDictionary.TryGetCustom("carUnlock5", out car);
            GDEDataManager.DataDictionary.TryGetCustom("cashPackUnlock1", out cashPack);

            // Selling carUnlock5 must also make its firstPurchaseUnlock twin unavailable, while
            // cashPackUnlock1, with goodCount -1, stays available.
            Main.SellUnlockItems(car);
            Main.SellUnlockItems(cashPack);

            GDEDataManager.DataDictionary.TryGetCustom(car.firstPurchaseUnlock, out twin);
            Assert.False(Main.CheckUnlockItemsAvailable(car));
            Assert.False(Main.CheckUnlockItemsAvailable(twin));
            Assert.Equal(-1, cashPack.goodCount);
            Assert.True(Main.CheckUnlockItemsAvailable(cashPack));
        }
    }
}
