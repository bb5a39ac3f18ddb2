/*
 * Test the cash shop, the special offer, the remove-ads button and the shop panels' currency
 * adders. MakeShop prepares a pack template that the Shop hides and copies into Content, one
 * button per shop data row. Purchases run through SDKManager's billing switch: coins are added
 * only after TestPaysNextBill, and every attempt shows up in BilledItems.
 */
using System.Collections.Generic;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ShopTests : EngineTest
    {
        Shop MakeShop(out Transform content)
        {
            Main.Sington();
            content = new GameObject("Content").transform;
            BuyCashButton template = Make<BuyCashButton>("Pack", content);
            template.cashText = Make<Text>("Cash", template.transform);
            template.priceText = Make<Text>("Price", template.transform);
            template.icon = Make<Image>("Icon", template.transform);
            // The click is added as a persistent call so that copies of the template keep it. The
            // assertions on packs[1] rely on each copy calling its own OnClick.
            template.gameObject.AddComponent<Button>().onClick.calls.Add(new PersistentCall { target = template, method = "OnClick" });
            Shop shop = Make<Shop>("Shop");
            shop.cashPackPrefab = template;
            return shop;
        }

        [Fact]
        public void ShopMakesOneButtonPerShopRowAndAClickAddsCashOnlyWhenPaid()
        {
            Transform content;
            Shop shop = MakeShop(out content);
            EngineHost.RunFrames(1);

            List<BuyCashButton> packs = shop.cashPackList;
            // Five data rows give five packs, whose transforms are Content's first five children
            // in list order.
            Assert.Equal(5, packs.Count);
            Assert.False(shop.cashPackPrefab.gameObject.activeSelf);
            for (int i = 0; i < packs.Count; i++)
                Assert.Same(content.GetChild(i), packs[i].transform);
            // The texts and icon come from the shop rows: the first pack shows 5000 cash and the
            // last a $19.99 price.
            Assert.Equal("5000", packs[0].cashText.text);
            Assert.Equal("$19.99", packs[4].priceText.text);
            Assert.NotNull(packs[1].icon.sprite);

            GDEUserDataData user = Main.Sington().GetUserData();
            int money = user.money;
            Button click = packs[1].GetComponent<Button>();
            // An unpaid click leaves money alone. A paid click on the second pack adds its 12000,
            // and both attempts bill "cashpack2".
            click.onClick.Invoke();
            Assert.Equal(money, user.money);
            SDKManager.TestPaysNextBill = true;
            click.onClick.Invoke();
            Assert.Equal(money + 12000, user.money);
            Assert.Equal(new[] { "cashpack2", "cashpack2" }, SDKManager.BilledItems);
            AssertNoErrors();
        }

        [Fact]
        public void ShopRebuildsPlacedButtonsOnlyWhenTheirCountDiffersFromTheData()
        {
            Transform content;
            Shop shop = MakeShop(out content);
            // Two placed buttons don't match the five rows. After the frames, the stale ones are
            // destroyed and five fresh packs fill the list, the last showing 180000.
            BuyCashButton stale = Object.Instantiate(shop.cashPackPrefab);
            shop.cashPackList.Add(stale);
            shop.cashPackList.Add(Object.Instantiate(shop.cashPackPrefab));
            EngineHost.RunFrames(2);
            Assert.True(stale == null);
            Assert.Equal(5, shop.cashPackList.Count);
            Assert.Equal("180000", shop.cashPackList[4].cashText.text);

            List<BuyCashButton> placed = new List<BuyCashButton>(shop.cashPackList);
            // Calling FillInfo again, with five buttons already matching five rows, keeps the same
            // objects.
            shop.FillInfo();
            EngineHost.RunFrames(1);
            Assert.Equal(5, shop.shopDataList.Count);
            Assert.Equal(placed, shop.cashPackList);
            Assert.True(placed.TrueForAll(b => b != null));
            AssertNoErrors();
        }

        [Fact]
        public void SpecialOfferPaysItsCoinsOnlyWhenPaidAndThenGoes()
        {
            GDEUserDataData user = Main.Sington().GetUserData();
            int money = user.money;
            SpecialOffer offer = Make<SpecialOffer>("Offer");
            offer.key = "vip";
            offer.AddCoin = 3000;
            offer.removeAd = true;

            // Unpaid: no coins are added, the offer stays and interstitials stay on.
            offer.ClickBuy();
            EngineHost.RunFrames(1);
            Assert.Equal(money, user.money);
            Assert.False(offer == null);
            Assert.True(SDKManager.Instance().isAdmobInterstitialOpen);

            SDKManager.TestPaysNextBill = true;
            // Paid: 3000 coins are added, the offer destroys itself and interstitials switch off.
            // With removeAd set, the removead unlock item reports unavailable.
            offer.ClickBuy();
            EngineHost.RunFrames(1);
            Assert.Equal(money + 3000, user.money);
            Assert.True(offer == null);
            Assert.False(SDKManager.Instance().isAdmobInterstitialOpen);
            GDEUnLockItemData removeAd;
            GDEDataManager.DataDictionary.TryGetCustom("removead", out removeAd);
            Assert.False(Main.CheckUnlockItemsAvailable(removeAd));
            Assert.Equal(new[] { "vip", "vip" }, SDKManager.BilledItems);
            AssertNoErrors();
        }

        [Fact]
        public void RemoveAdButtonIsGreyWhileInterstitialsAreOffAndOtherwiseOpensTheShop()
        {
            Make<Widget>("Shop").Id = WidgetName.ShopPanle;
            // Interstitials are switched off permanently before the button starts. The button then
            // greys to half brightness, and a press opens no shop but logs a RemoveAds analytics
            // event.
            SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
            RemoveAdButton off = Make<RemoveAdButton>("RemoveAd");
            Image offImage = off.gameObject.AddComponent<Image>();
            EngineHost.RunFrames(1);
            off.OnPointerUp(null);
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), offImage.color);
            Assert.Equal(0, WidgetManager.Instance.nowStackSize);
            Assert.Contains(AnalyticsEvent.Logged, e => e.StartsWith("GoogleAnalyticsV4.LogEvent|") && e.Contains("RemoveAds"));

            // Prefs are wiped and a new scene is loaded so the second button starts with
            // interstitials on.
            PlayerPrefs.DeleteAll();
            EngineHost.LoadScene("ingame2");
            Make<Widget>("Shop").Id = WidgetName.ShopPanle;
            GameObject shopMove = new GameObject("Shopmove");
            RemoveAdButton on = Make<RemoveAdButton>("RemoveAd");
            Image onImage = on.gameObject.AddComponent<Image>();
            EngineHost.RunFrames(1);
            // Shopmove is registered as the tween target and then hidden, so the press can be seen
            // reactivating it when the shop opens.
            UITween.SetTweenTarget("Shopmove");
            shopMove.SetActive(false);
            on.OnPointerUp(null);
            Assert.Equal(Color.white, onImage.color);
            Assert.True(WidgetManager.Instance.CheckTopWidget(WidgetName.ShopPanle));
            Assert.True(shopMove.activeSelf);
            AssertNoErrors();
        }

        [Fact]
        public void ShopPanelHidesItsOwnCurrencyAdderWhileShown()
        {
            // Only CoinAdder has a CanvasGroup, so its alpha can be checked after the panel hides.
            GameObject coinAdder = new GameObject("CoinAdder"), goldAdder = new GameObject("GoldAdder");
            coinAdder.AddComponent<CanvasGroup>();
            Make<ShopW>("CashShop").Id = WidgetName.ShopPanle;
            ShopW gold = Make<ShopW>("GoldShop");
            gold.Id = WidgetName.GoldShopPanel;
            // With isCoin false, this panel hides GoldAdder instead of CoinAdder.
            gold.isCoin = false;

            // While the cash shop is shown, CoinAdder is hidden and GoldAdder is untouched.
            // Popping restores CoinAdder at full alpha.
            WidgetManager.Instance.Push(WidgetName.ShopPanle);
            EngineHost.RunSeconds(0.5f);
            Assert.False(coinAdder.activeSelf);
            Assert.True(goldAdder.activeSelf);
            WidgetManager.Instance.Pop(true);
            EngineHost.RunSeconds(0.5f);
            Assert.True(coinAdder.activeSelf);
            Assert.Equal(1f, coinAdder.GetComponent<CanvasGroup>().alpha);

            WidgetManager.Instance.Push(WidgetName.GoldShopPanel);
            Assert.False(goldAdder.activeSelf);
            // ONHide takes the gold shop off the stack, hides it and restores GoldAdder.
            gold.ONHide();
            EngineHost.RunSeconds(0.5f);
            Assert.Equal(0, WidgetManager.Instance.nowStackSize);
            Assert.False(gold.gameObject.activeSelf);
            Assert.True(goldAdder.activeSelf);
            AssertNoErrors();
        }
    }
}
