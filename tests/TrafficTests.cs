/*
 * Drives the NPC traffic components through the engine host. Helpers build Curvy roads with
 * control points on the z axis, a pool holding a traffic system with two counters, and cars aimed
 * at a first control point. Each test then advances simulated frames or seconds and asserts
 * positions, targets, speeds, states and pool bookkeeping. The tests cover road following and
 * junction hand-off, height-blind arrival, braking for barriers, collision sleep, and recycling
 * cars that leave the player's area. They also cover junction data on road ends, exit-point
 * occupancy and additive scene swapping, and each one finishes with AssertNoErrors.
 */
using System.Collections.Generic;
using FluffyUnderware.Curvy;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

namespace Game.Tests
{
    public class TrafficTests : EngineTest
    {
        /// <summary>
        /// Creates one spline and one control point per argument, in argument order, each placed at
        /// (0, 0, z) under the spline's transform, so Road(10, 30) gives CP0 at z 10 and CP1 at z
        /// 30.
        /// </summary>
        static CurvySplineSegment[] Road(params float[] zs)
        {
            CurvySpline spline = Make<CurvySpline>("Road");
            CurvySplineSegment[] points = new CurvySplineSegment[zs.Length];
            for (int i = 0; i < zs.Length; i++)
            {
                points[i] = Make<CurvySplineSegment>("CP" + i, spline.transform);
                points[i].transform.position = new Vector3(0, 0, zs[i]);
            }
            return points;
        }

        /// <summary>
        /// npcNum gets two zeroed slots, which is what the SetCarTrue(0), SetCarTrue(1) and
        /// npcNum[1] checks index into.
        /// </summary>
        static NpcCarPool Pool()
        {
            NpcCarPool pool = Make<NpcCarPool>();
            pool.gameObject.AddComponent<EasyTrafficSystem>().npcNum = new int[2];
            return pool;
        }

        /// <summary>
        /// Gives the car a Rigidbody, a child Ray transform at its own origin and an empty wheel
        /// array, so it runs without any meshes; target may be null, as the pool test passes.
        /// </summary>
        static NpcCar2 Car(CurvySplineSegment target)
        {
            NpcCar2 car = Make<NpcCar2>("Npc");
            car.gameObject.AddComponent<Rigidbody>();
            car.ray = new GameObject("Ray").transform;
            car.ray.SetParent(car.transform, false);
            car.wheels = new Transform[0];
            car.target = target;
            return car;
        }

        [Fact]
        public void ACarFollowsItsRoadTakesTheJunctionAndGoesBackToThePoolAtTheEnd()
        {
            NpcCarPool pool = Pool();
            CurvySplineSegment[] a = Road(10, 30);
            CurvySplineSegment[] b = Road(45);
            // The TrafficCrossPointInfo on road a's last point links it to road b's only point,
            // forming the junction the car must take.
            a[1].gameObject.AddComponent<TrafficCrossPointInfo>().nextPoints.Add(b[0]);
            NpcCar2 car = Car(a[0]);
            // The ground box's top face is at y 0 (center -0.5, height 1), so the car starts one
            // unit above it and yawed 30 degrees, and the first checks see it settle and
            // straighten.
            car.transform.position = Vector3.up;
            car.transform.eulerAngles = new Vector3(0, 30, 0);
            car.groundLayer = LayerMask.GetMask("Ground");
            BoxCollider ground = Make<BoxCollider>("Ground");
            ground.gameObject.layer = LayerMask.NameToLayer("Ground");
            ground.center = Vector3.down * 0.5f;
            ground.size = new Vector3(100, 1, 200);

            // After one second the car is expected between z 8 and 10, still offset in x from its
            // turned start but facing almost straight along +z, and already aiming at a[1].
            RunSeconds(1f);
            Assert.InRange(car.transform.position.z, 8f, 10f);
            Assert.InRange(car.transform.position.x, 0.5f, 3f);
            Assert.Equal(0f, car.transform.position.y, 3);
            Assert.InRange(car.transform.forward.z, 0.98f, 1f);
            Assert.Same(a[1], car.target);

            // Two more seconds take it past a[1], where the junction hands it b[0].
            RunSeconds(2f);
            Assert.Same(b[0], car.target);
            // Two seconds later it is expected deactivated near z 40 with both pool counters at
            // zero, and SetCarTrue(1) must hand the same object out again and reactivate it.
            RunSeconds(2f);
            Assert.False(car.gameObject.activeSelf);
            Assert.InRange(car.transform.position.z, 39f, 41f);
            Assert.Equal(0, pool.trafficSystem.npcNum[1]);
            Assert.Equal(0, pool.trafficSystem.npcCount);
            Assert.Same(car.gameObject, pool.SetCarTrue(1));
            Assert.True(car.gameObject.activeSelf);
            AssertNoErrors();
        }

        [Fact]
        public void ReachingAPointIgnoresItsHeight()
        {
            CurvySplineSegment[] road = Road(3, 100);
            // Only the first point is lifted to y 50; the car at the origin is 3 units from it
            // horizontally, and one frame is enough for it to move on to road[1].
            road[0].transform.position = new Vector3(0, 50, 3);
            NpcCar2 car = Car(road[0]);
            RunFrames(1);
            Assert.Same(road[1], car.target);
            AssertNoErrors();
        }

        [Fact]
        public void ACarBrakesForABarrierAheadAndPicksUpSpeedSlowlyOnceItIsGone()
        {
            NpcCar2 car = Car(Road(500)[0]);
            car.barrierLayer = LayerMask.GetMask("Barrier");
            car.rayDistance = 3;
            BoxCollider barrier = Make<BoxCollider>("Barrier");
            barrier.gameObject.layer = LayerMask.NameToLayer("Barrier");
            // The box spans z 2 to 98 (50 ± 96 / 2), so its near face already lies inside the
            // 3-unit ray cast from the car's origin.
            barrier.transform.position = new Vector3(0, 0, 50);
            barrier.size = new Vector3(2, 2, 96);

            // Speed is expected between 3.5 and 5.5 at 0.2 seconds and exactly zero by 0.5
            // seconds; once the barrier is destroyed, a full second only brings it back to about
            // 3.
            RunSeconds(0.2f);
            Assert.InRange(car.nowSpeed, 3.5f, 5.5f);
            RunSeconds(0.3f);
            Assert.Equal(0f, car.nowSpeed);
            Object.Destroy(barrier.gameObject);
            RunSeconds(1f);
            Assert.InRange(car.nowSpeed, 2.8f, 3.2f);
            AssertNoErrors();
        }

        [Fact]
        public void AHitByAnythingButAnotherNpcCarPutsTheCarToSleepForAWhile()
        {
            NpcCar2 car = Car(Road(500)[0]);
            car.hitSleepTime = 2;
            // The car and the other body both get box colliders at the origin, so they overlap
            // from the first frame; the other is on the NpcCar layer, which must leave the car
            // running.
            car.gameObject.AddComponent<BoxCollider>();
            Rigidbody other = Make<Rigidbody>("OtherNpc");
            other.gameObject.AddComponent<BoxCollider>();
            other.gameObject.layer = LayerMask.NameToLayer("NpcCar");
            RunFrames(2);
            Assert.Equal(NpcCar2.NpcCarState.run, car.state);

            Object.Destroy(other.gameObject);
            // A 10-unit wall on the default layer overlaps the car and must switch it to hit.
            Rigidbody wall = Make<Rigidbody>("Wall");
            wall.gameObject.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
            RunFrames(2);
            Assert.Equal(NpcCar2.NpcCarState.hit, car.state);
            float z = car.transform.position.z;
            // With hitSleepTime 2, the car must still be stopped in place at 1.9 seconds and
            // running again with positive speed by 2.4 seconds.
            RunSeconds(1.9f);
            Assert.Equal(0f, car.nowSpeed);
            Assert.Equal(z, car.transform.position.z);
            RunSeconds(0.5f);
            Assert.Equal(NpcCar2.NpcCarState.run, car.state);
            Assert.True(car.nowSpeed > 0);
            AssertNoErrors();
        }

        [Fact]
        public void LeavingThePlayersAreaSendsCarsBackToTheirPoolList()
        {
            NpcCarPool pool = Pool();
            // The 100-unit trigger named CarMainTrigger marks the player's area, so any car more
            // than 50 units from the origin on any axis is outside it.
            BoxCollider area = Make<BoxCollider>("CarMainTrigger");
            area.isTrigger = true;
            area.size = new Vector3(100, 100, 100);
            TrafficInfoPoint[] points = { Make<TrafficInfoPoint>(), Make<TrafficInfoPoint>() };
            // Both info points are exits; points[0] shares the origin with cars[1], and points[1]
            // sits at z 20.
            points[0].isIn = points[1].isIn = false;
            points[1].transform.position = new Vector3(0, 0, 20);
            CurvySplineSegment[] road = Road(30, 60);
            List<NpcCar2> cars = new List<NpcCar2>();
            for (int i = 0; i < 2; i++)
            {
                // Cars have no target and are paused, so they stay wherever the test puts them
                // until it sets them running.
                cars.Add(Car(null));
                cars[i].state = NpcCar2.NpcCarState.pause;
                cars[i].gameObject.AddComponent<BoxCollider>();
                cars[i].gameObject.layer = LayerMask.NameToLayer("NpcCar");
            }
            RunFrames(1);
            Assert.Equal(2, pool.trafficSystem.npcCount);

            // At z 500 cars[0] is outside the area; it is expected back on points[1] at z 20,
            // aiming at road[0] (z 30), with both counters still 2.
            cars[0].transform.position = new Vector3(0, 0, 500);
            RunFrames(2);
            Assert.Equal(new Vector3(0, 0, 20), cars[0].transform.position);
            Assert.Same(road[0], cars[0].target);
            Assert.Equal(2, pool.trafficSystem.npcNum[1]);
            Assert.Equal(2, pool.trafficSystem.npcCount);
            // Ten running frames check that it drives from z 20 towards its target before it is
            // paused again.
            cars[0].state = NpcCar2.NpcCarState.run;
            RunFrames(10);
            Assert.InRange(cars[0].transform.position.z, 21f, 23f);
            cars[0].state = NpcCar2.NpcCarState.pause;

            // Lifting the area 500 units leaves both cars outside it: the counters drop to 0,
            // SetCarTrue(1) returns cars[0], then cars[1], then null, and list 0 holds nothing.
            area.transform.position = new Vector3(0, 500, 0);
            RunFrames(1);
            Assert.Equal(0, pool.trafficSystem.npcNum[1]);
            Assert.Equal(0, pool.trafficSystem.npcCount);
            Assert.Same(cars[0].gameObject, pool.SetCarTrue(1));
            Assert.Same(cars[1].gameObject, pool.SetCarTrue(1));
            Assert.Null(pool.SetCarTrue(1));
            Assert.Null(pool.SetCarTrue(0));
            AssertNoErrors();
        }

        [Fact]
        public void JunctionInfoSitsOnlyOnRoadEndsAndPicksAnyOfItsNextRoads()
        {
            CurvySplineSegment[] road = Road(0, 10, 20);
            // A middle point is not a road end, so the lookup returns null and the added component
            // is gone; == null is used because Unity's overloaded operator treats a destroyed
            // object as null.
            road[1].gameObject.AddComponent<TrafficCrossPointInfo>();
            Assert.True(TrafficCrossPointInfo.GetTrafficCrossPointInfo(road[1], false) == null);
            Assert.True(road[1].GetComponent<TrafficCrossPointInfo>() == null);

            // road[2] is the spline's last point, so its info is a road out point whose inverse is
            // road[0], the first point of the same road.
            TrafficCrossPointInfo end = TrafficCrossPointInfo.GetTrafficCrossPointInfo(road[2], false);
            Assert.True(end.IsRoadOutPoint);
            Assert.Same(road[0], end.inverseControlPoint);
            CurvySplineSegment[] next = { Road(40)[0], Road(50)[0] };
            end.AddNextSegments(TrafficCrossPointInfo.GetTrafficCrossPointInfo(next[0], false));
            end.AddNextSegments(TrafficCrossPointInfo.GetTrafficCrossPointInfo(next[1], false));
            HashSet<CurvySplineSegment> picked = new HashSet<CurvySplineSegment>();
            // Fifty picks are expected to reach both single-point roads and nothing else.
            for (int i = 0; i < 50; i++)
            {
                picked.Add(end.GetNextTarget());
            }
            Assert.True(picked.SetEquals(next));
            // Asking again with true returns the same instance, with nextPoints emptied.
            Assert.Same(end, TrafficCrossPointInfo.GetTrafficCrossPointInfo(road[2], true));
            Assert.Empty(end.nextPoints);
            AssertNoErrors();
        }

        [Fact]
        public void AnExitInfoPointTracksTheNpcCarsOnIt()
        {
            TrafficInfoPoint exit = Make<TrafficInfoPoint>("Exit");
            exit.isIn = false;
            TrafficInfoPoint entry = Make<TrafficInfoPoint>("Entry");
            BoxCollider npc = Make<BoxCollider>("Npc");
            npc.gameObject.layer = LayerMask.NameToLayer("NpcCar");
            BoxCollider player = Make<BoxCollider>("Player");
            // After two frames the exit is expected on the CarCreatTrigger layer and to list only
            // the NpcCar-layer box; the entry point gets no collider and tracks nothing.
            RunFrames(2);
            Assert.Equal(LayerMask.NameToLayer("CarCreatTrigger"), exit.gameObject.layer);
            Assert.Equal(new[] { npc.gameObject }, exit.occupyCars);
            Assert.Null(entry.GetComponent<Collider>());
            Assert.Empty(entry.occupyCars);

            // Moving the NPC 20 units away clears it from the list within one frame.
            npc.transform.position = new Vector3(0, 0, 20);
            RunFrames(1);
            Assert.Empty(exit.occupyCars);

            // The player-tagged box, facing -z, moves from z 20 onto the exit point, which must
            // then face the same way, within 0.1 degrees of Vector3.back.
            player.transform.position = new Vector3(0, 0, 20);
            player.tag = "Player";
            player.transform.eulerAngles = new Vector3(0, 180, 0);
            RunFrames(1);
            player.transform.position = Vector3.zero;
            RunFrames(1);
            Assert.True(Vector3.Angle(Vector3.back, exit.transform.forward) < 0.1f);
            AssertNoErrors();
        }

        [Fact]
        public void AScenePieceReplacesTheCurrentOneAdditively()
        {
            // Level is the active scene; the handler records each additively loaded scene and
            // makes a SceneItem named after it, while scene1's item is made by hand and never
            // passes through the handler.
            EngineHost.LoadScene("Level");
            List<string> loaded = new List<string>();
            EngineHost.SceneLoaded += name =>
            {
                loaded.Add(name);
                Make<SceneItem>(name).sceneName = name;
            };
            SceneItem first = Make<SceneItem>("scene1");
            GameObject levelObject = new GameObject("LevelObject");
            RunFrames(1);
            MultiSceneManage manage = MultiSceneManage.GetSingle();

            // Asking for the current scene1 returns null.
            Assert.Null(manage.LoadScene("scene1"));
            // The synchronous load replaces scene1: its item is destroyed, and scene2 becomes
            // current both on the manager and in the static nowSceneName.
            manage.LoadSceneWithoutAsync("scene2");
            RunFrames(1);
            Assert.True(first == null);
            Assert.Equal("scene2", manage.nowScene.sceneName);
            Assert.Equal("scene2", MultiSceneManage.nowSceneName);

            // The asynchronous load completes within a frame, leaves a single SceneItem, and keeps
            // Level active with its objects intact.
            AsyncOperation op = manage.LoadScene("scene3");
            RunFrames(1);
            Assert.True(op.isDone);
            Assert.Equal(new[] { "scene2", "scene3" }, loaded);
            Assert.Equal("scene3", manage.nowScene.sceneName);
            Assert.Single(Object.FindObjectsOfType<SceneItem>());
            Assert.Equal("Level", EngineHost.ActiveScene);
            Assert.True(levelObject != null);

            // CheckDestroyScene returns false for the current scene and true for any other name,
            // and in that case the current piece is gone a frame later.
            Assert.False(manage.CheckDestroyScene("scene3"));
            Assert.True(manage.CheckDestroyScene("scene4"));
            RunFrames(1);
            Assert.Empty(Object.FindObjectsOfType<SceneItem>());
            AssertNoErrors();
        }
    }
}
