/*
 * Builds the X-mode delivery scene by hand and plays it through trailer coupling, delivery,
 * rewards, gates and the ad option. Scene() fills the shared fields bus, rule, ui, x, fs and
 * bodies, so each test calls it first. Couple and Pass then move the bus by setting its position
 * and advancing time, never by driving. The bus's ParkCube collider is what touches the factory
 * triggers, and the order in which Pass visits a gate's outer and inner triggers decides whether
 * the bus counts as entering or leaving. UI callbacks are called directly, and the asserts read
 * the manager, UI objects, cameras and user data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class XModeTests : EngineTest
    {
        RCCCarControllerV2 bus;
        CarParkGameRule rule;
        UICtrl ui;
        XModeManager x;
        /// <summary>
        /// fs[k] is factory k; index 9 is the loading factory at the origin, and it owns every
        /// trailer in bodies.
        /// </summary>
        FactoryPoint[] fs = new FactoryPoint[10];
        BodyManager[] bodies = new BodyManager[4];

        /// <summary>
        /// Parents with worldPositionStays false, so (0, y, z) becomes the offset from the parent.
        /// </summary>
        static GameObject Obj(string name, Transform parent, float z = 0, float y = 0)
        {
            GameObject obj = new GameObject(name);
            obj.transform.SetParent(parent, false);
            obj.transform.localPosition = new Vector3(0, y, z);
            return obj;
        }

        /// <summary>
        /// Every trigger is 6 wide and 2 high; depth sets its extent along z and defaults to 1.
        /// </summary>
        static T Trigger<T>(Transform parent, float z, float depth = 1) where T : Component
        {
            BoxCollider box = Obj(typeof(T).Name, parent, z).AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(6, 2, depth);
            return box.gameObject.AddComponent<T>();
        }

        /// <summary>The "ingame" X-mode scene: bus, camera, level UI, factory 9 at the origin with four trailers at x 20..80, factory k at x 1000(k+1).</summary>
        void Scene()
        {
            GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
            cam.AddComponent<Camera>();
            GameObject car = new GameObject("Bus");
            // The bus stays inactive while its parts are added, so its components wake only once
            // Connect and ParkCube exist.
            car.SetActive(false);
            car.AddComponent<Rigidbody>();
            bus = car.AddComponent<RCCCarControllerV2>();
            PartyBus party = car.AddComponent<PartyBus>();
            // Activator with nonPublic true permits a non-public parameterless Material
            // constructor; one material serves as both body and wheel.
            party.body = party.wheel = (Material)Activator.CreateInstance(typeof(Material), true);
            // Connect sits 3 units behind the bus, and the coupling test expects the trailer to
            // follow at exactly that offset.
            Obj("Connect", car.transform, -3);
            // ParkCube is 2 by 1 by 4, so it covers the bus's z ± 2; Pass depends on this extent.
            Obj("ParkCube", car.transform).AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
            car.SetActive(true);
            rule = Make<CarParkGameRule>();
            rule.userCar = bus;
            rule.followCamera = cam.AddComponent<FollowCamera>();
            // The three camera points are named so tests can read which one followCamera is using.
            rule.followCamera.cameraPoints = new[] { "Camera1", "Camera2", "Camera3" }.Select(n => Obj(n, car.transform).transform).ToArray();
            rule.uiCtrl = ui = Make<UICtrl>();
            // UICtrl's public fields are filled by name through reflection: buttons and panels get
            // bare GameObjects, and the three labels get Text components.
            foreach (string f in new[] { "hideUi", "restartButton", "changeCameraButton", "navigation", "unloaderButton", "changeTrailerPanel", "xModeResultPanel" })
                typeof(UICtrl).GetField(f).SetValue(ui, new GameObject(f));
            foreach (string f in new[] { "factoryNameText", "distanceText", "rewardText" })
                typeof(UICtrl).GetField(f).SetValue(ui, Make<Text>());
            ui.changeTrailerPanel.SetActive(false);
            ui.xModeResultPanel.SetActive(false);
            GameObject parkInfo = new GameObject("ParkInfo");
            parkInfo.SetActive(false);
            parkInfo.AddComponent<ParkInfo>().bar = parkInfo.AddComponent<Image>();
            for (int k = 0; k < 10; k++)
            {
                GameObject root = new GameObject("Factory" + k);
                // Factory roots start inactive, so their components wake only when something
                // activates them; the gate test activates fs[4] itself.
                root.SetActive(false);
                root.transform.position = new Vector3(k == 9 ? 0 : 1000 * (k + 1), 0, 0);
                FactoryPoint f = fs[k] = root.AddComponent<FactoryPoint>();
                f.initialPoint = Obj("Initial", root.transform);
                f.initialPoint.AddComponent<MiniMapPoint>();
                f.spriteArrow = Obj("Arrow", f.initialPoint.transform).AddComponent<SpriteRenderer>();
                f.camera = Obj("Camera", root.transform, -20, 10);
                f.camera.AddComponent<Camera>();
                // Each factory's gate is two 1-deep triggers, outer at z -40 and inner at z -36,
                // each pointing at the other; only the inner one is marked as the entry side.
                TriggerCouple outer = Trigger<TriggerCouple>(root.transform, -40), inner = Trigger<TriggerCouple>(root.transform, -36);
                outer.otherTrigger = inner;
                inner.otherTrigger = outer;
                inner.isEnterTrigger = true;
                outer.belongPoint = inner.belongPoint = f;
                f.loader = new List<BodyManager>();
                f.hasUseLoader = new List<BodyManager>();
            }
            for (int b = 0; b < 4; b++)
            {
                BodyManager body = bodies[b] = Obj("Body" + b, fs[9].transform).AddComponent<BodyManager>();
                body.transform.localPosition = new Vector3(20 + 20 * b, 0, 0);
                body.text = Obj("Text", body.transform).AddComponent<TextMesh>();
                body.spriteRender = Obj("Particle", body.transform);
                GameObject trailer = Obj("Trailer", body.transform, 5);
                // The kinematic trailer body carries a CharacterJoint, and the tests read its
                // connectedBody to see whether the trailer is coupled.
                trailer.AddComponent<Rigidbody>().isKinematic = true;
                trailer.AddComponent<CharacterJoint>();
                body.trailer = trailer.AddComponent<Trailer>();
                body.parkAre = Obj("ParkArea", body.transform).AddComponent<ParkArea>();
                body.parkAre.parkinfo = parkInfo;
                // The 3-deep park centre trigger doubles as both end positions.
                body.parkAre.center = Trigger<ParkTriger>(body.parkAre.transform, 0, 3);
                body.endPosition1 = body.endPosition2 = body.parkAre.center.gameObject;
                // ConnectBodyToTruck on the park area ties the trailer and its single WheelFollow
                // to the coupling.
                ConnectBodyToTruck connect = body.parkAre.gameObject.AddComponent<ConnectBodyToTruck>();
                connect.body = trailer;
                connect.wheelFollws = new[] { Obj("Wheel", trailer.transform).AddComponent<WheelFollow>() };
                fs[9].loader.Add(body);
            }
            x = Make<XModeManager>();
            // ToList copies fs, so removing a delivered factory from factoryList leaves fs intact
            // for later lookups.
            x.factoryList = fs.ToList();
            x.freeModeManage = Make<FreeModeRandomPoint>();
            // With no points and an inactive object, the free-mode source stays out of these runs.
            x.freeModeManage.totalPoints = 0;
            x.freeModeManage.gameObject.SetActive(false);
            // One frame lets the new components start before a test acts.
            EngineHost.RunFrames(1);
        }

        void Couple(BodyManager body)
        {
            // Puts the bus one unit ahead of the trailer's park area and waits 3.5 seconds for the
            // coupling.
            bus.transform.position = body.parkAre.transform.position + Vector3.forward;
            EngineHost.RunSeconds(3.5f, 0.1f);
        }

        /// <summary>
        /// Each z is an offset from the factory origin, held for one frame: at -41 ParkCube covers
        /// -43..-39 and touches only the outer trigger (-40.5..-39.5), at -38 it touches both, and
        /// at -35 only the inner one, so -41 then -38 enters and -35 then -38 leaves.
        /// </summary>
        void Pass(FactoryPoint f, params float[] zs)
        {
            foreach (float z in zs)
            {
                bus.transform.position = f.transform.position + new Vector3(0, 0, z);
                EngineHost.RunFrames(1);
            }
        }

        [Fact]
        public void BackingUnderATrailerCouplesItAndOffersTheChoice()
        {
            Scene();
            bus.transform.position = bodies[0].parkAre.transform.position + Vector3.forward;
            // Steps one frame at a time, up to 50, until the choice panel shows.
            for (int i = 0; i < 50 && !ui.changeTrailerPanel.activeSelf; i++)
                EngineHost.RunFrames(1, 0.1f);
            GameObject trailer = bodies[0].trailer.gameObject;
            // Once coupled, the state is HasLoader and the view is Camera3. Control is withheld
            // while the panel is up, and the manager copies the trailer's reward and target and
            // shows that target's map marker.
            Assert.Equal(CarState.HasLoader, x.carState);
            Assert.Equal("Camera3", rule.followCamera.nowPoint.name);
            Assert.True(ui.changeTrailerPanel.activeSelf);
            Assert.False(bus.canControl);
            Assert.Equal(bodies[0].reward, x.loaderReward);
            Assert.Same(bodies[0].targetPoint, x.targetFactoryPoint);
            Assert.True(x.targetFactoryPoint.MiniPoint.enabled);

            // Declining the ad returns control and the driving UI.
            ui.OnNoWatchClick();
            Assert.True(bus.canControl);
            Assert.True(ui.hideUi.activeSelf && ui.navigation.activeSelf);
            float from = trailer.transform.position.z;
            // One second of full throttle must pull the trailer along 3 units behind the bus, to
            // two decimals, and move the bus more than 4 units past the trailer's start.
            EngineHost.SetAxis("Vertical", 1);
            EngineHost.RunSeconds(1);
            Assert.Equal(bus.transform.position.z - 3, trailer.transform.position.z, 2);
            Assert.True(bus.transform.position.z > from + 4);
            Transform wheel = trailer.GetComponentInChildren<WheelFollow>().transform;
            // The wheel has rolled about x, and after a 270-degree yaw its rotation keeps
            // changing.
            Assert.NotEqual(0f, wheel.localEulerAngles.x);
            bus.transform.eulerAngles = new Vector3(0, 270, 0);
            EngineHost.RunFrames(2);
            Quaternion turned = wheel.localRotation;
            EngineHost.RunSeconds(1);
            Assert.NotEqual(turned, wheel.localRotation);
            AssertNoErrors();
        }

        [Fact]
        public void DeliveringOffersUnloadingWhichPaysGoldAndTheResultCloseResetsTheRun()
        {
            Scene();
            int gold = Main.Sington().GetUserData().gold;
            BodyManager body = bodies[0];
            Vector3 start = body.trailer.transform.position;
            Couple(body);
            ui.OnNoWatchClick();
            FactoryPoint target = x.targetFactoryPoint;
            // Passing the gates of a factory that is neither the target nor the loading one must
            // not offer unloading.
            Pass(fs.First(f => f != target && f != fs[9]), -41, -38);
            EngineHost.RunSeconds(1);
            Assert.False(ui.unloaderButton.activeSelf);
            Pass(target, -41, -38);
            // At the target, the unload button is expected to appear between 0.4 and 0.6 seconds
            // after entering.
            EngineHost.RunSeconds(0.4f);
            Assert.False(ui.unloaderButton.activeSelf);
            EngineHost.RunSeconds(0.2f);
            Assert.True(ui.unloaderButton.activeSelf);

            // Unloading adds the trailer's reward to gold and opens the result panel; the distance
            // text is the factory's x divided by 100, so factory 0 at x 1000 would show 10.
            ui.OnUnloadClick();
            Assert.Equal(gold + body.reward, Main.Sington().GetUserData().gold);
            Assert.True(ui.xModeResultPanel.activeSelf);
            Assert.Equal(target.factoryName, ui.factoryNameText.text);
            Assert.Equal((target.transform.position.x / 100).ToString(), ui.distanceText.text);
            Assert.Equal(body.reward.ToString(), ui.rewardText.text);

            // Closing the result resets the run: no loader, joint released, trailer back at its
            // start with its body inactive. The delivery factory becomes the loading factory and
            // leaves factoryList, and the bus waits at its initial point.
            ui.OnXModeResultClose();
            EngineHost.RunFrames(1);
            Assert.Equal(CarState.NoLoader, x.carState);
            Assert.Null(body.trailer.GetComponent<CharacterJoint>().connectedBody);
            Assert.Equal(start, body.trailer.transform.position);
            Assert.False(body.gameObject.activeSelf);
            Assert.Same(target, x.loadFactoryPoint);
            Assert.DoesNotContain(target, x.factoryList);
            Assert.Equal(target.initialPoint.transform.position, bus.transform.position);
            AssertNoErrors();
        }

        [Fact]
        public void PreXModeUnloadsAtAnyOtherFactoryWithoutAResultScreen()
        {
            Scene();
            // Every trailer is addressed to fs[3], yet delivering at fs[5] still pays, skips the
            // result panel and leaves the bus at fs[5]'s initial point.
            x.isPreXMode = true;
            foreach (BodyManager b in bodies)
                b.targetPoint = fs[3];
            int gold = Main.Sington().GetUserData().gold;
            Couple(bodies[1]);
            ui.OnNoWatchClick();
            Pass(fs[5], -41, -38);
            EngineHost.RunSeconds(0.6f);
            ui.OnUnloadClick();

            Assert.Equal(gold + bodies[1].reward, Main.Sington().GetUserData().gold);
            Assert.False(ui.xModeResultPanel.activeSelf);
            Assert.Equal(fs[5].initialPoint.transform.position, bus.transform.position);
            AssertNoErrors();
        }

        [Fact]
        public void RewardsRankOneMaxOneMinAndTargetsGoNearestFirstToTheLowestReward()
        {
            Scene();
            FactoryPoint load = x.loadFactoryPoint;
            // With bodies[2] chosen, its reward stays in 900..1499; among all four sorted rewards,
            // the lowest is in 800..899, the next in 900..1499 and the third exactly 1500.
            load.chooseBody = bodies[2];
            load.RandomReward();
            Assert.InRange(bodies[2].reward, 900, 1499);
            int[] others = load.loader.Select(b => b.reward).OrderBy(r => r).ToArray();
            Assert.InRange(others[0], 800, 899);
            Assert.InRange(others[1], 900, 1499);
            Assert.Equal(1500, others[2]);

            // After targets are assigned, sorting trailers by reward must also sort their targets
            // by x, so the lowest reward goes nearest; the four targets are distinct and never the
            // loading factory at x 0.
            x.RandomFactoryPoint();
            load.SetBodyManagerFactoryPoint();
            float[] distances = bodies.OrderBy(b => b.reward).Select(b => b.targetPoint.transform.position.x).ToArray();
            Assert.Equal(distances.OrderBy(d => d), distances);
            Assert.Equal(4, distances.Distinct().Count());
            Assert.DoesNotContain(0f, distances);

            int[] rewards = null;
            // fs[4] has no trailers, so GetRewardArray fills the null array with one middle-range
            // reward; after one trailer is added, the second entry is 1500.
            fs[4].GetRewardArray(ref rewards);
            Assert.InRange(Assert.Single(rewards), 900, 1499);
            fs[4].loader.Add(bodies[0]);
            fs[4].GetRewardArray(ref rewards);
            Assert.Equal(1500, rewards[1]);
            AssertNoErrors();
        }

        [Fact]
        public void ALoneTrailerSkipsTheChoiceAndGivesTheUiAndMainCameraBack()
        {
            Scene();
            // With only bodies[0] left, coupling skips the choice panel and turns the factory
            // camera off. It also hands back the UI, the main camera, camera switching and
            // control.
            fs[9].loader.RemoveRange(1, 3);
            Couple(bodies[0]);
            Assert.False(ui.changeTrailerPanel.activeSelf);
            Assert.True(ui.hideUi.activeSelf && ui.navigation.activeSelf);
            Assert.True(x.mainCamera.activeSelf && rule.canChange && bus.canControl);
            Assert.False(fs[9].camera.activeSelf);
            Assert.Same(bodies[0].targetPoint, x.targetFactoryPoint);
            AssertNoErrors();
        }

        [Fact]
        public void RetiringTheLastTrailerBringsEveryUsedOneBackActive()
        {
            Scene();
            FactoryPoint f = fs[9];
            // Three used trailers sit inactive in hasUseLoader, and the last one is chosen;
            // SetStart with all flags true must put every trailer back in loader, active with its
            // trailer, and empty hasUseLoader.
            f.loader.Clear();
            f.hasUseLoader.AddRange(bodies.Take(3));
            foreach (BodyManager b in bodies.Take(3))
                b.gameObject.SetActive(false);
            f.chooseBody = bodies[3];
            f.SetStart(true, true, true);
            // Ordering by index makes the comparison independent of loader's order.
            Assert.Equal(bodies, f.loader.OrderBy(b => Array.IndexOf(bodies, b)));
            Assert.True(bodies.All(b => b.gameObject.activeSelf && b.trailer.gameObject.activeSelf));
            Assert.Empty(f.hasUseLoader);
            AssertNoErrors();
        }

        [Fact]
        public void GatesTellInFromOutEntrancesTurnTheLabelsAndMapZonesShowTheMarker()
        {
            Scene();
            FactoryPoint f = fs[4];
            // A label 10 units inside fs[4], with a BusEnter trigger at z -80 and a map zone at
            // -60, both beyond the gate.
            TextFaceCamera label = Obj("Label", Obj("Labels", f.transform, 10).transform).AddComponent<TextFaceCamera>();
            f.textFCInPoint = new[] { label };
            Trigger<BusEnter>(f.transform, -80).belongPoint = f;
            ControlMiniMap zone = Trigger<ControlMiniMap>(f.transform, -60);
            zone.parentFactoryPoint = f;
            f.gameObject.SetActive(true);
            label.pointCamera = f.camera;
            // Touching only the outer trigger is not entering; outer then inner sets enterPoint
            // and shows restartButton, and inner first leaves and hides it.
            Pass(f, -41, -50);
            Assert.NotSame(f, x.enterPoint);
            Pass(f, -41, -38);
            Assert.Same(f, x.enterPoint);
            Assert.True(ui.restartButton.activeSelf);
            Pass(f, -35, -38);
            Assert.False(ui.restartButton.activeSelf);
            f.camera.SetActive(true);
            // Inside the BusEnter trigger the label updates and takes a fixed forward derived from
            // the factory camera; at -90 the bus is clear of it and updating stops.
            Pass(f, -80);
            Assert.True(label.canUpdate);
            Assert.Equal(new Vector3(0, 5, -30).normalized * -1, label.transform.forward);
            Pass(f, -90);
            Assert.False(label.canUpdate);
            // Inside the zone the factory's marker shows, and outside it hides; with a loader
            // aboard, the zone reassigned to the loading factory hides that factory's marker
            // instead.
            Pass(f, -60);
            Assert.True(f.MiniPoint.enabled);
            Pass(f, -70);
            Assert.False(f.MiniPoint.enabled);
            zone.parentFactoryPoint = x.loadFactoryPoint;
            x.carState = CarState.HasLoader;
            x.loadFactoryPoint.MiniPoint.enabled = true;
            Pass(f, -60);
            Assert.False(x.loadFactoryPoint.MiniPoint.enabled);
            AssertNoErrors();
        }

        [Fact]
        public void WatchingTheAdDropsTheTrailerBackIntoTheFactory()
        {
            Scene();
            Couple(bodies[0]);
            Vector3 cameraStart = fs[9].camera.transform.position;
            fs[9].camera.transform.position += Vector3.up * 5;
            fs[9].camera.transform.eulerAngles = new Vector3(30, 0, 0);
            // With the ad flagged ready, the click acts at once: the factory camera's pose is
            // reset, the trailer is uncoupled and back in loader, and there is no target. The bus
            // is then at factory 9's initial point at the origin, viewed through Camera1.
            SDKManager.TestRewardAdReady = true;
            ui.OnChangeTrailerClick();
            Assert.Equal(cameraStart, fs[9].camera.transform.position);
            Assert.Equal(Quaternion.identity, fs[9].camera.transform.rotation);
            Assert.Contains(bodies[0], fs[9].loader);
            Assert.Null(bodies[0].trailer.GetComponent<CharacterJoint>().connectedBody);
            Assert.Equal(CarState.NoLoader, x.carState);
            Assert.Null(x.targetFactoryPoint);
            Assert.Equal(Vector3.zero, bus.transform.position);
            Assert.Equal("Camera1", rule.followCamera.nowPoint.name);

            // A second coupling then takes bodies[3]'s reward and target.
            Couple(bodies[3]);
            Assert.Equal(bodies[3].reward, x.loaderReward);
            Assert.Same(bodies[3].targetPoint, x.targetFactoryPoint);
            AssertNoErrors();
        }
    }
}
