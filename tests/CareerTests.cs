/*
 * xUnit tests that build small game scenes with Make, step them through EngineHost by frames or
 * seconds while setting the Vertical axis or mouse button, and then check UI panels,
 * Time.timeScale, node state and the level rows read through Main.Sington. Level sets up the
 * player bus, game rule, camera and UI held in fields. Node and Guide place mission nodes under
 * one MissionHandle, and Trigger and Area build box trigger zones. Tests with several nodes depend
 * on the order the nodes are made in, since that is the order they run in.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Counts calls to ParkOK and ParkComplete. Nothing shown calls these private methods directly, so
/// they are reached by name. The parking test expects each count to reach exactly 1.
/// </summary>
public class ParkListener : MonoBehaviour
{
    public int ok, complete;
    void ParkOK(GameObject car) { ok++; }
    void ParkComplete() { complete++; }
}

namespace Game.Tests
{
    public class CareerTests : EngineTest
    {
        RCCCarControllerV2 bus;
        UICtrl ui;
        /// <summary>
        /// Created lazily by Node. xUnit makes a new class instance for each test, so all nodes of
        /// one test share one handle, and tests that make no nodes leave it null.
        /// </summary>
        MissionHandle handle;

        /// <summary>
        /// Builds the minimum a level needs. It makes a Player-tagged bus with a Rigidbody, a
        /// BoxCollider and a child collider named ParkCube, and wires a CarParkGameRule to it. It
        /// adds a FollowCamera with no camera points and a UICtrl with three star images, matching
        /// the three stars the pass tests expect.
        /// </summary>
        void Level()
        {
            Main.Sington();
            CarParkGameRule rule = Make<CarParkGameRule>();
            bus = Make<RCCCarControllerV2>("Bus");
            bus.gameObject.tag = "Player";
            bus.gameObject.AddComponent<Rigidbody>();
            bus.gameObject.AddComponent<BoxCollider>();
            Make<BoxCollider>("ParkCube", bus.transform);
            rule.userCar = bus;
            rule.followCamera = Make<FollowCamera>();
            rule.followCamera.cameraPoints = new Transform[0];
            ui = Make<UICtrl>();
            ui.hideUi = new GameObject("HideUi");
            ui.successPanel = new GameObject("Success");
            ui.failPanel = new GameObject("Fail");
            // Both panels start hidden so the later asserts that one becomes active show what the
            // run did.
            ui.successPanel.SetActive(false);
            ui.failPanel.SetActive(false);
            ui.stars = new[] { Make<Image>(), Make<Image>(), Make<Image>() };
            rule.uiCtrl = ui;
        }

        /// <summary>
        /// Puts a node of type T, named after the type, at (0, 0, z) under the shared handle's
        /// transform. The handle is created on the first call.
        /// </summary>
        T Node<T>(float z) where T : MissionNode
        {
            handle = handle ?? Make<MissionHandle>();
            T node = Make<T>(typeof(T).Name, handle.transform);
            node.transform.position = new Vector3(0, 0, z);
            return node;
        }

        /// <summary>
        /// The 4-unit trigger cube spans z - 2 to z + 2. The View object is what the tests check to
        /// see whether the guide is shown.
        /// </summary>
        GuidePointNode Guide(float z)
        {
            GuidePointNode guide = Node<GuidePointNode>(z);
            guide.view = new GameObject("View");
            BoxCollider gate = guide.gameObject.AddComponent<BoxCollider>();
            gate.isTrigger = true;
            gate.size = Vector3.one * 4;
            return guide;
        }

        /// <summary>
        /// Makes a standalone trigger cube with edge length size, centred at at, and returns its T
        /// component. GetComponent covers a T already on the box, such as BoxCollider; otherwise T
        /// is added to the same object. For example, Trigger&lt;DeadZone&gt;("DeadZone", (0, 0, 5))
        /// gives a DeadZone whose trigger spans z 3 to 7.
        /// </summary>
        static T Trigger<T>(string name, Vector3 at, float size = 4) where T : Component
        {
            BoxCollider box = Make<BoxCollider>(name);
            box.transform.position = at;
            box.isTrigger = true;
            box.size = Vector3.one * size;
            return box.GetComponent<T>() ?? box.gameObject.AddComponent<T>();
        }

        ParkArea Area(Vector3 at)
        {
            ParkArea area = Make<ParkArea>("ParkArea");
            area.transform.position = at;
            area.center = Trigger<ParkTriger>("Center", at);
            // Parented with worldPositionStays true, so the trigger keeps its world spot and sits
            // at local zero under an area placed at the same point.
            area.center.transform.SetParent(area.transform, true);
            ParkInfo info = Make<ParkInfo>("ParkInfo");
            // The parking test later reads this bar through area.bar.bar.fillAmount and expects
            // area.bar to be gone after success.
            info.bar = info.gameObject.AddComponent<Image>();
            area.parkinfo = info.gameObject;
            return area;
        }

        static GDELevelDataData Row(int level)
        {
            // Level numbers start at 1. The tests read rows 1 to 3 for star counts and unlock
            // flags.
            return Main.Sington().GetNowLevelData(level);
        }

        [Fact]
        public void DrivingThroughTheGuidePointAndParkingPassesTheLevel()
        {
            Level();
            // Placed off the origin only so the assert after two frames can show the bus was moved
            // back to zero.
            bus.transform.position = new Vector3(50, 0, 50);
            Make<SetCarPosition>("Start");
            MissionArrow arrow = Make<MissionArrow>();
            arrow.target = bus.transform;
            // The nodes are made in the order guide, tip, park, success, which is the order they
            // run in.
            GuidePointNode guide = Guide(15);
            TipNode tip = Node<TipNode>(0);
            tip.tip = new GameObject("Tip");
            ParkCarNode park = Node<ParkCarNode>(35);
            park.parckAre = Area(new Vector3(0, 0, 35));
            park.endPosition = park.parckAre.center.gameObject;
            Node<SuccessNode>(0);

            EngineHost.RunFrames(2);
            Assert.Equal(Vector3.zero, bus.transform.position);
            Assert.Same(guide.transform, handle.nowTarget);
            Assert.True(guide.view.activeSelf);
            Assert.False(park.parckAre.gameObject.activeSelf);

            EngineHost.SetAxis("Vertical", 1);
            // Four seconds at full throttle carry the bus through the guide gate at z 15, which
            // spans 13 to 17. This ends the guide, shows the tip and sets timeScale to 0.
            EngineHost.RunSeconds(4);
            Assert.False(guide.isActive);
            Assert.False(guide.view.activeSelf);
            Assert.True(tip.tip.activeSelf);
            Assert.Equal(0, Time.timeScale);
            // The button is held for exactly one frame, which is enough to close the tip.
            EngineHost.SetMouseButton(0, true);
            EngineHost.RunFrames(1);
            EngineHost.SetMouseButton(0, false);
            Assert.False(tip.tip.activeSelf);
            EngineHost.RunSeconds(4);
            // Once the park node is the arrow's target, the arrow sits on the bus and the bus
            // stops taking control, even with the axis still at 1.
            Assert.Same(park.gameObject, arrow.missionTarget);
            Assert.Equal(bus.transform.position, arrow.transform.position);
            Assert.False(bus.canControl);
            EngineHost.SetAxis("Vertical", 0);

            EngineHost.RunSeconds(3);
            Assert.True(park.parckAre.succeed);
            // The precision argument compares z with 35 to two decimal places. Passing level 1
            // gives it 3 stars and unlocks level 2 but not level 3.
            Assert.Equal(35, bus.transform.position.z, 2);
            Assert.True(ui.successPanel.activeSelf);
            Assert.All(ui.stars, s => Assert.True(s.enabled));
            Assert.Equal(3, Row(1).nowStars);
            Assert.True(Row(2).isunlcok);
            Assert.False(Row(3).isunlcok);
            Assert.False(ui.failPanel.activeSelf);
            Assert.False(bus.canControl);
            AssertNoErrors();
        }

        [Fact]
        public void DrivingIntoADeadZoneFailsTheRun()
        {
            Level();
            // The dead zone spans z 3 to 7, so three seconds of driving reach it. Failing shows
            // only the fail panel, hides hideUi, leaves level 2 locked and keeps level 1 at 0
            // stars.
            Trigger<DeadZone>("DeadZone", new Vector3(0, 0, 5));
            EngineHost.SetAxis("Vertical", 1);
            EngineHost.RunSeconds(3);
            Assert.True(ui.failPanel.activeSelf);
            Assert.False(ui.hideUi.activeSelf);
            Assert.False(ui.successPanel.activeSelf);
            Assert.False(bus.canControl);
            Assert.False(Row(2).isunlcok);
            Assert.Equal(0, Row(1).nowStars);
            AssertNoErrors();
        }

        [Fact]
        public void TheMissionArrowGoesWhereTheLevelHasNoMissions()
        {
            Level();
            MissionArrow arrow = Make<MissionArrow>();
            arrow.target = bus.transform;
            EngineHost.RunFrames(2);
            // Level makes no MissionHandle here. After two frames the arrow compares equal to
            // null, which is what Unity's equality gives for a destroyed object.
            Assert.True(arrow == null);
            AssertNoErrors();
        }

        [Fact]
        public void EndTrigerPassesTheLevelOnlyForThePlayer()
        {
            Level();
            // Setting nowlevel to 2 makes the pass write 3 stars to row 2 and unlock row 3.
            Main.Sington().GetUserData().nowlevel = 2;
            Trigger<EndTriger>("End", new Vector3(0, 0, 40));
            // A plain BoxCollider inside the End trigger for two frames doesn't pass the level;
            // moving the Player bus there does.
            BoxCollider good = Make<BoxCollider>("good");
            good.transform.position = new Vector3(0, 0, 40);
            EngineHost.RunFrames(2);
            Assert.False(ui.successPanel.activeSelf);
            bus.transform.position = new Vector3(0, 0, 40);
            EngineHost.RunFrames(2);
            Assert.True(ui.successPanel.activeSelf);
            Assert.Equal(3, Row(2).nowStars);
            Assert.True(Row(3).isunlcok);
            AssertNoErrors();
        }

        [Fact]
        public void ParkingNeedsTheBusStillAndFacingTheBayForTheWholeTime()
        {
            // Runs without Level. It uses only a park area with needDir set, a listener registered
            // for ParkComplete, and a Rigidbody car with a ParkCube child collider.
            ParkArea area = Area(new Vector3(0, 0, 0));
            area.needDir = true;
            ParkListener listener = area.gameObject.AddComponent<ParkListener>();
            NotificationCenter.DefaultCenter.AddObserver(listener, "ParkComplete");
            Rigidbody body = Make<Rigidbody>("Car");
            Make<BoxCollider>("ParkCube", body.transform);

            // At 60 degrees the hold time stays at 0 for three seconds, while at 40 degrees it
            // runs, so the allowed angle lies between the two.
            body.transform.eulerAngles = new Vector3(0, 60, 0);
            EngineHost.RunSeconds(3);
            Assert.Equal(0, area.time);
            Assert.False(area.succeed);

            body.transform.eulerAngles = new Vector3(0, 40, 0);
            EngineHost.RunSeconds(1.5f);
            // A fill between 0.7 and 0.76 after 1.5 s fits a hold of about 2 s, since 1.5 / 2 =
            // 0.75.
            Assert.InRange(area.bar.bar.fillAmount, 0.7f, 0.76f);
            // A sideways speed of 0.2 resets the time within one frame. The later velocity of 0.5
            // down and 0.05 forward doesn't stop it from counting.
            body.velocity = new Vector3(0.2f, 0, 0);
            EngineHost.RunFrames(1);
            Assert.Equal(0, area.time);
            body.velocity = new Vector3(0, -0.5f, 0.05f);
            // Counting starts again from 0. Parking isn't done after 1.5 s but is done after 2.1
            // s, so a full hold lies between the two.
            EngineHost.RunSeconds(1.5f);
            Assert.False(area.succeed);
            EngineHost.RunSeconds(0.6f);
            Assert.True(area.succeed);
            Assert.Equal(1, area.progress);
            Assert.Equal(1, listener.ok);
            Assert.Equal(1, listener.complete);
            EngineHost.RunFrames(2);
            // Two frames after success the bar compares equal to null, so it has been destroyed.
            Assert.True(area.bar == null);
            AssertNoErrors();
        }

        [Fact]
        public void NodesRunInChildOrderEachOnlyWhileActive()
        {
            Level();
            SetCarPositionNode place = Node<SetCarPositionNode>(-20);
            place.view = new GameObject("View");
            place.transform.eulerAngles = new Vector3(0, 180, 0);
            // The nodes run in the order place, first, second. The first gate sits further along,
            // at z -40, and the second at -30.
            GuidePointNode first = Guide(-40), second = Guide(-30);

            // On the first frame only the place node is active. Within 0.2 s it puts the bus at
            // (0, 0.5, -20), renames itself with --Complete and hands over to the first guide.
            EngineHost.RunFrames(1);
            Assert.True(place.isActive);
            Assert.False(first.isActive);
            Assert.Equal("GuidePointNode", first.nodeName);
            EngineHost.RunSeconds(0.2f);
            Assert.Equal(new Vector3(0, 0.5f, -20), bus.transform.position);
            Assert.Equal("SetCarPositionNode--Complete", place.name);
            Assert.True(first.isActive);
            Assert.False(second.view.activeSelf);

            // Turned 180 degrees, the bus drives toward negative z and reaches the gate at -30
            // before the one at -40. The asserts show that the inactive second gate is ignored and
            // stays inactive until the first one is passed.
            EngineHost.SetAxis("Vertical", 1);
            EngineHost.RunSeconds(1.5f);
            Assert.True(first.isActive);
            Assert.False(second.isActive);
            Assert.Same(first.transform, handle.nowTarget);
            EngineHost.RunSeconds(1);
            Assert.False(first.isActive);
            Assert.True(second.isActive);
            Assert.Same(second.transform, handle.nowTarget);
            AssertNoErrors();
        }

        [Fact]
        public void GoodsLeftBehindCountOutOfTheBus()
        {
            // The hold starts at the origin with children good and Seat, and only good is listed
            // in goods.
            GoodTriger hold = Trigger<GoodTriger>("Hold", Vector3.zero);
            Transform good = Make<BoxCollider>("good", hold.transform).transform;
            Make<BoxCollider>("Seat", hold.transform);
            hold.goods = new[] { good };
            EngineHost.RunFrames(2);
            Assert.Equal(1, hold.totleGoods);
            // After the hold moves to z 20, the count drops to 0 and good stays at the origin, so
            // it no longer moves with the hold.
            hold.transform.position = new Vector3(0, 0, 20);
            EngineHost.RunFrames(2);
            Assert.Equal(0, hold.totleGoods);
            Assert.Equal(Vector3.zero, good.position);
            AssertNoErrors();
        }

        [Fact]
        public void ModeUiHidesTheGroupOfTheModeInPlay()
        {
            ModeInfo.GetSington();
            CanvasGroup oilMap = Make<CanvasGroup>("OilMap");
            oilMap.alpha = 0;
            GameObject[] groups = { new GameObject("Free"), new GameObject("Normal"), new GameObject("X") };
            // Gives one character per group, in the order Free, Normal, X: 1 if the group is
            // active, else 0.
            System.Func<string> shown = () => string.Concat(System.Array.ConvertAll(groups, g => g.activeSelf ? "1" : "0"));
            System.Action modeUi = () =>
            {
                GameObject obj = new GameObject("ModeUI");
                // Deactivated before AddComponent so the component's startup, which Unity defers
                // on an inactive object, sees the arrays set below.
                obj.SetActive(false);
                FreeModeUI ui = obj.AddComponent<FreeModeUI>();
                ui.freeModeUI = new[] { groups[0] };
                ui.nomalModeUI = new[] { groups[1] };
                ui.xModeUI = new[] { groups[2] };
                obj.SetActive(true);
                EngineHost.RunFrames(1);
            };
            modeUi();
            // With IsFreeMode unset, only the Normal group is hidden and the OilMap alpha goes to
            // 1.
            Assert.Equal("101", shown());
            Assert.Equal(1f, oilMap.alpha);

            // All groups are shown again and alpha is reset so the second run starts from the same
            // state. With IsFreeMode 1, the Free group is hidden and alpha stays 0.
            System.Array.ForEach(groups, g => g.SetActive(true));
            oilMap.alpha = 0;
            PlayerPrefs.SetInt("IsFreeMode", 1);
            modeUi();
            Assert.Equal("011", shown());
            Assert.Equal(0f, oilMap.alpha);
            AssertNoErrors();
        }

        [Fact]
        public void TipHoldsTimeUntilAClickAfterOneSecond()
        {
            Tip tip = Make<Tip>();
            EngineHost.RunFrames(2);
            Assert.Equal(0, Time.timeScale);
            // A click during the tip's first second, here held for two frames, leaves it open and
            // time frozen. A click after one more second destroys the tip and restores timeScale
            // to 1.
            EngineHost.SetMouseButton(0, true);
            EngineHost.RunFrames(2);
            Assert.Equal(0, Time.timeScale);
            EngineHost.SetMouseButton(0, false);
            EngineHost.RunSeconds(1);
            Assert.True(tip != null);
            EngineHost.SetMouseButton(0, true);
            EngineHost.RunFrames(2);
            Assert.True(tip == null);
            Assert.Equal(1, Time.timeScale);
            AssertNoErrors();
        }
    }
}
