/*
 * Checks checkpoint collection in a car-park run. BuildRun sets up the singletons, a rule object,
 * an effect template and a bus tagged Player that carries a collider. Pool fills a
 * FreeModeRandomPoint with inactive trigger points that carry GuideNodeReward. DriveTo moves the
 * bus and advances one frame so trigger callbacks fire. The tests read money from Main's user data
 * before and after each drive and compare the change with rule.checkPointReward. They also check
 * that collected points go back to the pool, that usingPoins is refilled in batches, and that a
 * career node pays only once and then moves the mission on.
 */
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CheckpointTests : EngineTest
    {
        /// <summary>
        /// BuildRun assigns all three fields, and Pool hands effect to each reward as its
        /// eatEffect.
        /// </summary>
        GameObject bus, effect;
        CarParkGameRule rule;

        /// <summary>
        /// ModeInfo and Main are touched before the rule is made so their singletons already exist.
        /// A non-null modeKey is stored as 1 in PlayerPrefs, and null leaves every flag untouched.
        /// The bus starts at z -100, away from every point placed at z 0.
        /// </summary>
        void BuildRun(string modeKey)
        {
            ModeInfo.GetSington();
            if (modeKey != null)
                PlayerPrefs.SetInt(modeKey, 1);
            Main.Sington();
            rule = Make<CarParkGameRule>();
            effect = new GameObject("Effect");
            bus = new GameObject("Bus");
            bus.tag = "Player";
            // ParkCube is a child of the bus, so moving the bus carries this collider into the
            // point triggers.
            Make<BoxCollider>("ParkCube", bus.transform);
            bus.transform.position = new Vector3(0, 0, -100);
        }

        /// <summary>
        /// SetParent with worldPositionStays false runs before the world position is set, so x is a
        /// world coordinate whatever the parent's pose.
        /// </summary>
        GameObject Point(string name, Transform parent, float x, bool active)
        {
            GameObject go = new GameObject(name);
            go.SetActive(active);
            go.transform.SetParent(parent, false);
            go.transform.position = new Vector3(x, 0, 0);
            go.AddComponent<BoxCollider>().isTrigger = true;
            return go;
        }

        /// <summary>
        /// Creates size inactive points spaced 10 apart on x, all in points and none in usingPoins.
        /// total is how many should be active at once, and change is the number of removals the
        /// refill test traces before a top-up.
        /// </summary>
        FreeModeRandomPoint Pool(int size, int total, int change)
        {
            FreeModeRandomPoint pool = Make<FreeModeRandomPoint>("Points");
            pool.totalPoints = total;
            pool.changePointsNumber = change;
            pool.usingPoins = new List<GameObject>();
            pool.points = new List<GameObject>();
            for (int i = 0; i < size; i++)
            {
                GameObject p = Point("Point" + i, pool.transform, i * 10, false);
                p.AddComponent<GuideNodeReward>().eatEffect = effect;
                pool.points.Add(p);
            }
            return pool;
        }

        int Money { get { return Main.Sington().GetUserData().money; } }

        void DriveTo(Vector3 position)
        {
            bus.transform.position = position;
            // One frame lets physics report the trigger overlap at the new position.
            EngineHost.RunFrames(1);
        }

        [Theory]
        [InlineData("IsFreeMode")]
        [InlineData("IsXMode")]
        public void DrivingIntoAnActivePointCollectsItAndPays(string modeKey)
        {
            BuildRun(modeKey);
            // With 8 points and total 3, the first frame is expected to move 3 points into
            // usingPoins and activate them.
            FreeModeRandomPoint pool = Pool(8, 3, 2);
            EngineHost.RunFrames(1);
            Assert.Equal(3, pool.usingPoins.Count);
            Assert.All(pool.usingPoins, p => Assert.True(p.activeSelf));
            int money = Money;

            GameObject target = pool.usingPoins[0];
            DriveTo(target.transform.position);
            Assert.False(target.activeSelf);
            Assert.Contains(target, pool.points);
            Assert.Equal(money + rule.checkPointReward, Money);
            Assert.Equal("Checkpoint", MasterAudio.LastSound);
            GameObject shown = GameObject.Find("Effect(Clone)");
            Assert.NotNull(shown);
            Assert.Equal(target.transform.position, shown.transform.position);

            // One removal is below the change count of 2, so this second collection is what brings
            // usingPoins back up to 3 active points. The pay then totals two rewards.
            DriveTo(pool.usingPoins[0].transform.position);
            Assert.Equal(3, pool.usingPoins.Count(p => p.activeSelf));
            Assert.Equal(money + 2 * rule.checkPointReward, Money);
            AssertNoErrors();
        }

        [Fact]
        public void EveryChangeCountRemovalsRefillThatManyDistinctPoints()
        {
            FreeModeRandomPoint pool = Pool(10, 4, 2);
            List<GameObject> all = new List<GameObject>(pool.points);
            EngineHost.RunFrames(1);
            // Traced with total 4 and change 2: removal 1 leaves 3, removal 2 refills to 4, and
            // the counts keep alternating over six removals.
            for (int k = 1; k <= 6; k++)
            {
                GameObject removed = pool.usingPoins[0];
                pool.removePoint(removed);
                Assert.Equal(k % 2 == 1 ? 3 : 4, pool.usingPoins.Count);
                Assert.False(removed.activeSelf);
                Assert.Equal(pool.usingPoins.Count, pool.usingPoins.Distinct().Count());
                Assert.All(pool.usingPoins, p => Assert.True(p.activeSelf));
                Assert.All(pool.points, p => Assert.False(p.activeSelf));
                // After each removal every original point sits in exactly one of the two lists, so
                // sorting the union by name reproduces the starting set.
                Assert.Equal(all.OrderBy(p => p.name), pool.points.Concat(pool.usingPoins).OrderBy(p => p.name));
            }
            AssertNoErrors();
        }

        [Fact]
        public void CareerCheckpointPaysOnceAndMovesTheMissionOn()
        {
            BuildRun(null);
            MissionHandle handle = Make<MissionHandle>("Missions");
            GameObject checkpoint = Point("Checkpoint", handle.transform, 10, true);
            GuidePointNode node = checkpoint.AddComponent<GuidePointNode>();
            node.view = new GameObject("View");
            GuideNodeReward reward = checkpoint.AddComponent<GuideNodeReward>();
            reward.eatEffect = effect;
            GuidePointNode next = Point("Next", handle.transform, 50, true).AddComponent<GuidePointNode>();
            next.view = new GameObject("NextView");
            EngineHost.RunFrames(1);
            Assert.True(reward.enabled);
            // After the first frame the handle targets the first node, whose reward starts
            // enabled.
            Assert.Same(checkpoint.transform, handle.nowTarget);
            int money = Money;

            DriveTo(checkpoint.transform.position);
            Assert.False(reward.enabled);
            Assert.True(next.isActive);
            Assert.Equal(money + rule.checkPointReward, Money);

            // Driving out and back in must not pay again. The reward is disabled after the first
            // payment, and the Checkpoint sound is expected exactly once.
            DriveTo(new Vector3(0, 0, -100));
            DriveTo(checkpoint.transform.position);
            Assert.Equal(money + rule.checkPointReward, Money);
            Assert.Single(MasterAudio.PlayedSounds, s => s == "Checkpoint");
            AssertNoErrors();
        }
    }
}
