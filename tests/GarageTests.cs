/*
 * Builds a working garage in code and drives it the way a player would. Build creates the four
 * part scrollers and their item controls inactive, then sets the scroller fields. A reflection
 * pass then fills every other unset public Unity-object field of Garage with a fresh object, so
 * the garage can start without a scene. Tests go through the user data returned by Main.Sington()
 * and the test flags of SDKManager. They cover buying cars with cash, gold or real money,
 * upgrades, previewing and buying locked parts, the car list, the first-entry timers, part tiles
 * and the PartyBus surfaces. Helpers such as DialogText and Offer run a frame before they look for
 * popups, because the popups appear one frame after the action that shows them.
 */
using System;
using System.Reflection;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Obj = UnityEngine.Object;

namespace Game.Tests;

/// <summary>
/// NotificationCenter is given this object with the name "ChangeColor", so each posted ChangeColor
/// calls the private method by name and hits counts those posts.
/// </summary>
public class ChangeColorProbe : MonoBehaviour { public int hits; void ChangeColor() { hits++; } }

public class GarageTests : EngineTest
{
    Garage g;

    /// <summary>
    /// Unity defers Awake and OnEnable of a component added to an inactive object. Configuring
    /// before SetActive(true) therefore lets the component start with its fields already set.
    /// </summary>
    static T Off<T>(string name, Action<T> set) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T t = go.AddComponent<T>();
        set(t);
        go.SetActive(true);
        return t;
    }

    static EnhancedScroller Scroller(float width)
    {
        EnhancedScroller s = Make<EnhancedScroller>();
        ((RectTransform)s.transform).sizeDelta = new Vector2(width, width);
        return s;
    }

    static ThreeStateButton Tab(string name)
    {
        ThreeStateButton b = Make<ThreeStateButton>(name);
        // ThreeStateButton works through a Button held in _button, so each tab gets a real one.
        b._button = b.gameObject.AddComponent<Button>();
        return b;
    }

    static Widget Panel(WidgetName id) { return Off<Widget>(id.ToString(), w => w.Id = id); }
    static RectTransform Rect(string name) { return (RectTransform)new GameObject(name).transform; }
    static GDEUserDataData User { get { return Main.Sington().GetUserData(); } }
    /// <summary>
    /// The info window shows up a frame after the failed action, so a frame is run before its text
    /// is read.
    /// </summary>
    static string DialogText() { EngineHost.RunFrames(1); return Obj.FindObjectOfType<InfoWindowsCtrl>().info.text; }
    static CarItemsView Cell(EnhancedScroller s, int i) { return (CarItemsView)s.activeCellViews[i]; }
    /// <summary>
    /// Returns null when no unlock offer is open, which the tests use to check that an offer has
    /// been closed.
    /// </summary>
    static WatchAdToUnlockItem Offer() { EngineHost.RunFrames(1); return Obj.FindObjectOfType<WatchAdToUnlockItem>(); }
    /// <summary>
    /// Offer buttons are found by child name (Buy, Watch, Close) and clicked through onClick, the
    /// same path a tap takes.
    /// </summary>
    static void Press(string button) { Offer().transform.Find(button).GetComponent<Button>().onClick.Invoke(); }
    GDECarData Now { get { return g.GetNowCar(); } }

    void Build()
    {
        Main.Sington();
        CarItemsView cell = new GameObject("Cell").AddComponent<CarItemsView>();
        cell.icon = Make<Image>("Icon", cell.transform);
        cell.lockObj = Make<Image>("Lock", cell.transform).gameObject;
        cell.needMoney = Make<Text>("Money", cell.transform);
        // The cell template is shared by the three part scrollers and kept inactive, so only its
        // copies show.
        cell.gameObject.SetActive(false);
        EnhancedScroller buy = Scroller(300), paint = Scroller(700), wheel = Scroller(700), image = Scroller(700);
        g = Off<Garage>("Garage", x =>
        {
            x.buyCarScroller = buy; x.paintScroller = paint; x.wheelScroller = wheel; x.imageScroller = image;
            x.CarControl = Off<BuyCarControl>("Cars", c => { c.scroller = buy; c.cellPrefab = Make<EnhancedScrollerCellView>(); });
            x.paintItemControl = Off<PaintItemControl>("Paints", c => { c.scroller = paint; c.cellPrefab = cell; });
            x.wheelControl = Off<WheelItemControl>("Wheels", c => { c.scroller = wheel; c.cellPrefab = cell; });
            x.imageItemControl = Off<ImageItemControl>("Images", c => { c.scroller = image; c.cellPrefab = cell; });
            x.buyAllCarKey = "allcars";
            // Fields that are static, already set or not Unity objects are skipped, and so is
            // BGMStayCtrl, which is left null. A GameObject field gets the new object, a
            // Transform-typed field gets its transform, and any other component type is added to
            // it.
            foreach (FieldInfo f in typeof(Garage).GetFields())
            {
                Type t = f.FieldType;
                if (f.IsStatic || f.GetValue(x) != null || !typeof(Obj).IsAssignableFrom(t) || t == typeof(BGMStayCtrl))
                    continue;
                GameObject o = new GameObject(f.Name);
                object v = t == typeof(GameObject) ? o : typeof(Transform).IsAssignableFrom(t) ? o.transform : o.AddComponent(t);
                if (v is ThreeStateButton)
                    ((ThreeStateButton)v)._button = o.AddComponent<Button>();
                f.SetValue(x, v);
            }
        });
        // Two frames let Start run and then the first layout or refresh that follows it, so the
        // scrollers hold cells before the tests read them.
        EngineHost.RunFrames(2);
    }

    [Fact]
    public void BrowsingShowsTheCarAndCashOrGoldBuysItOnlyWhenCovered()
    {
        Build();
        g.JumpToCar();
        // Ending a drag with no event data snaps the buy scroller to the car that JumpToCar
        // scrolled to, here index 1.
        g.buyCarScroller.OnEndDrag(null);
        Assert.True(g.nowCar == 1 && g.carShows[1].activeSelf && !g.carShows[0].activeSelf);
        Assert.Equal("5000|$0.99|1000", g.carNeedMoney.text + "|" + g.CarNeedRealMoneyText.text + "|" + g.upDateNeedMoney.text);
        // Both slider values are summed and compared to three decimals, which checks the speed and
        // handling bars at once.
        Assert.Equal(32f / 70f + 37f / 60f, g.speedLevel.value + g.handlMaxLevel.value, 3);
        Assert.True(g.cashBuyCarButton.gameObject.activeSelf && g.realMoneyBuyCarButton.gameObject.activeSelf && !g.watchButton.activeSelf);
        Assert.Equal("car2_Paint1", Cell(g.paintScroller, 0)._data.Key);
        // With no cash the first buy opens the cash dialog; at 6000 the 5000 price is paid and
        // 1000 is left.
        g.BuyCar();
        Assert.Equal("NOT ENOUGH CASH\nDo you want to buy some?", DialogText());
        User.money = 6000;
        g.BuyCar();
        Assert.True(Now.isunlcok && User.money == 1000);

        g.nowCar = 2;
        // Switching car 3's unlock type to gold means 20000 cash cannot pay. A gold balance of
        // 10000 drops to 0, so the gold price is 10000, and the cash is left untouched.
        Now.unLockItem.unlockType = new GDEUnlockTypeData("gold");
        User.money = 20000;
        g.BuyCar();
        Assert.Equal("NOT ENOUGH GOLD\nGold can be earned in X MODE", DialogText());
        User.gold = 10000;
        g.BuyCar();
        Assert.True(Now.isunlcok && User.gold == 0 && User.money == 20000);
        Assert.False(g.imageButton.gameObject.activeSelf);
        AssertNoErrors();
    }

    [Fact]
    public void UpgradesAndRealMoneyBuysPayOnlyWhenCoveredAndStopAtLevelFive()
    {
        // The scene object named UpgradeButton exists before the garage starts; the test expects
        // it to be hidden once level 5 is reached.
        GameObject upgradeButton = new GameObject("UpgradeButton");
        Build();
        // The third upgrade fails: money has run out at level 2, and the cash dialog opens
        // instead.
        for (int i = 0; i < 3; i++)
            g.OnClickUpdate();
        Assert.True(Now.nowLevel == 2 && User.money == 0);
        Assert.Equal("Not enough cash!\nDo you want to buy some?", DialogText());
        // With no ad ready a full upgrade changes nothing; from level 4, two ad-backed full
        // upgrades stop at 5, so the cap holds.
        g.OnFullUpdate();
        Now.nowLevel = 4;
        for (int i = 0; i < 2; i++)
        {
            SDKManager.TestRewardAdReady = true;
            g.OnFullUpdate();
        }
        Assert.Equal(5, Now.nowLevel);
        Assert.False(upgradeButton.activeSelf);

        g.nowCar = 1;
        // Without TestPaysNextBill the bill is still recorded, but the car stays locked. This is
        // why BilledItems lists car2 three times.
        g.OnRealMoneyBuy();
        Assert.False(Now.isunlcok);
        for (int i = 0; i < 2; i++)
        {
            SDKManager.TestPaysNextBill = true;
            g.OnRealMoneyBuy();
        }
        // Two paid buys leave the car unlocked at level 5, with its goodCount at 0.
        Assert.True(Now.isunlcok && Now.nowLevel == 5 && Now.unLockItem.goodCount == 0);
        SDKManager.TestPaysNextBill = true;
        g.BuyAllCarButtonClicked();
        Assert.True(g.cars.TrueForAll(c => c.isunlcok) && !g.unlockAllCarButton.activeSelf);
        Assert.Equal(new[] { "car2", "car2", "car2", "allcars" }, SDKManager.BilledItems);
        AssertNoErrors();
    }

    [Fact]
    public void PlayRevertsEveryPartWhenAPreviewedOneIsLocked()
    {
        Widget modes = Panel(WidgetName.ModesSelectPanel);
        Build();
        // Ending a drag on the wheel scroller selects car1_Wheel4, which is locked, so an unlock
        // offer opens.
        g.WheelClick();
        g.wheelScroller.OnEndDrag(null);
        Assert.Equal("car1_Wheel4", Now.nowwheel.Key);
        Assert.NotNull(Offer());
        g.ImageClick();
        Cell(g.imageScroller, 2).OnClick();
        Assert.Equal("car1_Image3", Now.nowimage.Key);
        // Play resets every previewed part that is still locked back to the first entry in its
        // list and opens the mode selection panel.
        g.Play();
        Assert.Equal("car1_Wheel1|car1_Image1", Now.nowwheel.Key + "|" + Now.nowimage.Key);
        Assert.Same(modes, WidgetManager.Instance.GetTopWidget());

        g.BuyCarDragEnd(1);
        Cell(g.paintScroller, 1).OnClick();
        // Play2 reverts the locked preview paint on car 2 as well, saves car2 as the current car
        // and starts a scene load. The load completes within three frames, into ingame2.
        g.Play2();
        Assert.Equal("car2_Paint1|car2", Now.nowpaint.Key + "|" + User.nowcar);
        EngineHost.RunFrames(3);
        Assert.Equal("ingame2", EngineHost.ActiveScene);
        AssertNoErrors();
    }

    [Fact]
    public void ALockedPartCanBeBoughtAndThenStaysOnPlay()
    {
        Panel(WidgetName.ModesSelectPanel);
        Build();
        g.PaintClick();
        Cell(g.paintScroller, 2).OnClick();
        // The paint costs 1000: at 999 the buy fails with the cash dialog, and at 1000 it succeeds
        // and removes the cell's lock.
        User.money = 999;
        Press("Buy");
        Assert.Equal("Not enough cash!\nDo you wanna buy some?", DialogText());
        User.money = 1000;
        Cell(g.paintScroller, 2).OnClick();
        Press("Buy");
        Assert.False(Cell(g.paintScroller, 2).lockObj.activeSelf);
        g.Play();
        Assert.Equal("car1_Paint3", Now.nowpaint.Key);
        // The paint number is zero-based, so car1_Paint3 is number 2.
        Assert.Equal(2, g.GetNowPaintNumber());
        Cell(g.paintScroller, 3).OnClick();
        // Without an ad ready, Watch leaves cell 3 locked, and Close removes the offer. With an ad
        // ready, Watch unlocks the part and closes the offer.
        Press("Watch");
        Assert.True(Cell(g.paintScroller, 3).lockObj.activeSelf);
        Press("Close");
        Assert.Null(Offer());
        Cell(g.paintScroller, 3).OnClick();
        SDKManager.TestRewardAdReady = true;
        Press("Watch");
        Assert.True(!Cell(g.paintScroller, 3).lockObj.activeSelf && Offer() == null);
        AssertNoErrors();
    }

    [Fact]
    public void CarListBuildsAButtonPerCarAndShakesOnALockedOne()
    {
        Build();
        UnlockAnimate shaker = Make<UnlockAnimate>();
        // The template sits under a Content rect that serves as the drag content, so the list view
        // clones one button per car into it.
        CarPreviewButton template = Make<CarPreviewButton>("CarButton", Rect("Content"));
        template.lockObj = Make<Image>("Lock", template.transform).gameObject;
        template.choosedImage = Make<Image>("Choosed", template.transform);
        template.garage = g;
        LevelListMaker maker = Make<LevelListMaker>();
        maker.template = template.gameObject;
        CarButtonDrag drag = Make<CarButtonDrag>();
        drag.content = (RectTransform)template.transform.parent;
        drag.listView = Off<CarListView>("CarList", v => { v.carButtonsMaker = maker; v.carButtonDrag = drag; });
        EngineHost.RunFrames(1);
        CarPreviewButton[] buttons = Array.ConvertAll(drag.listView.ButtonList.ToArray(), o => o.GetComponent<CarPreviewButton>());
        Assert.Equal(8, buttons.Length);
        Assert.True(!buttons[0].lockObj.activeSelf && buttons[1].lockObj.activeSelf);

        // Clicking button 0 and then button 2 moves the chosen mark to button 2. It also shows the
        // third car and reloads the paint scroller with car3's parts.
        buttons[0].OnClick();
        buttons[2].OnClick();
        Assert.True(g.carShows[2].activeSelf && buttons[2].choosedImage.gameObject.activeSelf);
        Assert.False(buttons[0].choosedImage.gameObject.activeSelf);
        Assert.Equal("car3_Paint1", Cell(g.paintScroller, 0)._data.Key);
        EngineHost.RunFrames(2);
        // Two frames after the clicks the shaker's z rotation is no longer zero, so the shake
        // animation has started.
        Assert.NotEqual(0f, shaker.transform.localEulerAngles.z);
        // Ending a drag at this content offset must snap the garage to car index 4, priced 35000.
        drag.content.anchoredPosition = new Vector2(-400, 0);
        drag.OnEndDrag(null);
        Assert.True(g.nowCar == 4 && g.carShows[4].activeSelf && g.carNeedMoney.text == "35000");
        Cell(g.paintScroller, 1).OnClick();
        Assert.Equal("car5_Paint2", Now.nowpaint.Key);
        // Picking car5_Paint2 must colour the PartyBus body of the shown car with that paint's
        // colour.
        Assert.True(g.carShows[4].GetComponent<PartyBus>().body.color == Now.nowpaint.paintcolor);
        User.money = 35000;
        g.BuyCar();
        Assert.False(buttons[4].lockObj.activeSelf);
        AssertNoErrors();
    }

    [Fact]
    public void StartTimersShowTheGuideSpinAndDailyPanelOnlyOnTheFirstEntry()
    {
        DailyLotteryReward.HasOpenSpinPanel = false;
        // The scene builder is run twice. The second entry differs from the first only in the
        // static flags and saved data left over from it.
        Action scene = () =>
        {
            Panel(WidgetName.DailyPanel);
            Panel(WidgetName.FirstPurchasePanel);
            Off<TopBarW>("TopBar", t =>
            {
                t.Id = WidgetName.OutletsTipPanel;
                t.photosButton = Tab("Photos");
                t.firstPuechaseButton = Tab("FirstPurchase");
                t.backButton = new GameObject("Back");
            });
            Build();
        };
        scene();
        // The first-purchase guide exists at about 1.1 s. By about 2.1 s the daily spin panel and
        // the daily panel are up, with the daily panel on top.
        EngineHost.RunSeconds(1.1f);
        GameObject guide = GameObject.Find("first purchase guide");
        EngineHost.RunSeconds(1f);
        Assert.NotNull(Obj.FindObjectOfType<LotteryReward>());
        Assert.Equal(WidgetName.DailyPanel, WidgetManager.Instance.GetTopWidget().Id);
        Assert.NotNull(guide);

        // After reloading the Garage scene and rebuilding it, 2.5 s pass with no guide, no spin
        // panel and an empty widget stack.
        EngineHost.LoadScene("Garage");
        scene();
        EngineHost.RunSeconds(2.5f);
        Assert.Null(GameObject.Find("first purchase guide"));
        Assert.Null(Obj.FindObjectOfType<LotteryReward>());
        Assert.Equal(0, WidgetManager.Instance.nowStackSize);
        AssertNoErrors();
    }

    [Fact]
    public void PartTilesOfferLockedItemsAndSellThemOnlyForEnoughCash()
    {
        Main.Sington();
        ChangeColorProbe probe = Make<ChangeColorProbe>();
        // Each ChangeColor post bumps the probe, so the two hits come from selecting an unlocked
        // tile and then buying a locked one.
        NotificationCenter.DefaultCenter.AddObserver(probe, "ChangeColor");
        ItemBuyButton tile = Make<ItemBuyButton>();
        tile.paintColor = Make<Image>("Color", tile.transform);
        tile.button = Make<Image>("Button", tile.transform);
        tile.carlock = Make<Image>("Lock", tile.transform);
        tile.needmoney = Make<Text>("Money", tile.transform);
        tile.type = ItemBuyButton.ItemType.paint;
        ItemListCtrl row = Off<ItemListCtrl>("Row", r => { r.plane = Rect("Plane"); r.copyobj = tile.gameObject; });
        GDECarData car;
        GDEDataManager.DataDictionary.TryGetCustom("car1", out car);
        // Building the row twice leaves 5 children, an odd count, so the second call has not
        // stacked a second copy on the first.
        row.CreatList(car.paint_list);
        row.CreatList(car.paint_list);
        EngineHost.RunFrames(1);
        ItemBuyButton[] tiles = Array.ConvertAll(row.list.ToArray(), o => o.GetComponent<ItemBuyButton>());
        Assert.Equal(5, row.plane.childCount);
        Assert.Equal("500", tiles[1].needmoney.text);

        tiles[0].OnClick();
        tiles[2].OnClick();
        Offer().OnBuy();
        // Buying tile 2's paint spends the money down to 0. Tile 1, priced 500, then fails with
        // the cash dialog, stays locked and keeps its lock image.
        Assert.True(User.money == 0 && probe.hits == 2);
        tiles[1].OnClick();
        Offer().OnBuy();
        Assert.Equal("Not enough cash!\nDo you wanna buy some?", DialogText());
        Assert.True(!tiles[1].data.isunlcok && tiles[1].carlock.gameObject.activeSelf && !tiles[2].carlock.gameObject.activeSelf);
        AssertNoErrors();
    }

    [Fact]
    public void PartyBusWearsTheSavedPartsAndTheLevelStats()
    {
        Main.Sington();
        GDECarData car;
        GDEDataManager.DataDictionary.TryGetCustom("car2", out car);
        car.nowLevel = 3;
        car.nowwheel = car.wheel_list[2];
        car.nowpaint = car.paint_list[1];
        PartyBus bus = Off<PartyBus>("Bus", b =>
        {
            b.gameObject.AddComponent<RCCCarControllerV2>();
            b.CarName = "car2";
            // Material has no public parameterless constructor, so the non-public one is called
            // through Activator.
            b.body = (Material)Activator.CreateInstance(typeof(Material), true);
            b.wheel = (Material)Activator.CreateInstance(typeof(Material), true);
        });
        RCCCarControllerV2 rcc = bus.GetComponent<RCCCarControllerV2>();
        Assert.Equal("car2_Wheel3|car2_Image1", bus.wheel.GetTexture("_MainTex").name + "|" + bus.body.GetTexture("_Detail").name);
        // Saved level 3 adds 2 per level to the car's base values: steering 27 + 6 = 33 and top
        // speed 32 + 6 = 38.
        Assert.Equal(new[] { 27f + 3 * 2f, 32f + 3 * 2f }, new[] { rcc.steerAngle, rcc.maxspeed });
        car.tempimage = car.image_list[2];
        // The temporary-image notification sets only the _Detail texture and leaves _MainTex empty
        // while useTexcture is false.
        NotificationCenter.DefaultCenter.PostNotification(null, "FreashPartyBusSurface_Temp_Image");
        Assert.Equal("car2_Image3", bus.body.GetTexture("_Detail").name);
        Assert.Null(bus.body.GetTexture("_MainTex"));
        bus.useTexcture = true;
        // With useTexcture on, the full refresh puts the saved paint's texture into _MainTex.
        NotificationCenter.DefaultCenter.PostNotification(null, "FreashPartyBusSurface");
        Assert.Equal("car2_Paint2", bus.body.GetTexture("_MainTex").name);
        AssertNoErrors();
    }
}
