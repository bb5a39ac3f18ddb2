/*
 * Checks driving input and car entry. RideListener is a NotificationCenter observer whose methods
 * count RideCar and UnRideCar notifications and keep the component stored under the "RideCar" data
 * key. The tests drive the host with RunFrames, RunSeconds, SetAxis and SetKey. They then check
 * the bus's position and speed, the driver's animator state, the vehicle control flags and ride
 * counts, and that FixToTarget copies a target's pose.
 */
using CnControls;
using UnityEngine;
using Xunit;

/// <summary>
/// Its method names match the names passed to AddObserver in the ride test. Both methods read the
/// sender from the "RideCar" key, including UnRideCar.
/// </summary>
public class RideListener : MonoBehaviour
{
    public Component rider;
    public int rides, unrides;
    void RideCar(NotificationCenter.Notification note) { rides++; rider = (Component)note.data["RideCar"]; }
    void UnRideCar(NotificationCenter.Notification note) { unrides++; rider = (Component)note.data["RideCar"]; }
}

namespace Game.Tests
{
    public class DrivingTests : EngineTest
    {
        /// <summary>
        /// The normal and select objects are separate, and their active flags show which direction
        /// is chosen.
        /// </summary>
        static TwoStateButton Button(string name)
        {
            TwoStateButton button = Make<TwoStateButton>(name);
            button.normalState = new GameObject("Normal");
            button.selectState = new GameObject("Select");
            return button;
        }

        [Fact]
        public void TheDpadDrivesTheBusForwardOrInReverse()
        {
            DirCtrl dir = Make<DirCtrl>();
            dir.button = Make<DpadAxis>("Gas");
            dir.dButton = Button("D");
            dir.rButton = Button("R");
            RCCCarControllerV2 bus = Make<RCCCarControllerV2>("Bus");
            bus.gameObject.AddComponent<Rigidbody>();

            // After the first frame D is selected. Holding Gas for 1 s should move the bus past z
            // 2 with positive speed.
            EngineHost.RunFrames(1);
            Assert.True(dir.dButton.selectState.activeSelf);
            Assert.False(dir.rButton.selectState.activeSelf);
            dir.button.Press();
            EngineHost.RunSeconds(1);
            Assert.True(bus.transform.position.z > 2);
            Assert.True(bus.speed > 0);
            dir.button.Release();

            // OnDown selects R, swaps the indicator objects and makes Gas read -1 on the Vertical
            // axis. After 4 s of reverse the bus should have negative speed and be behind its
            // start.
            dir.OnDown();
            Assert.False(dir.dButton.selectState.activeSelf);
            Assert.True(dir.dButton.normalState.activeSelf);
            Assert.True(dir.rButton.selectState.activeSelf);
            dir.button.Press();
            Assert.Equal(-1, CnInputManager.GetAxis("Vertical"));
            EngineHost.RunSeconds(4);
            Assert.True(bus.speed < 0);
            Assert.True(bus.transform.position.z < 0);

            // OnUp restores forward: Gas reads 1 and D is selected again.
            dir.OnUp();
            dir.button.Press();
            Assert.Equal(1, CnInputManager.GetAxis("Vertical"));
            Assert.True(dir.dButton.selectState.activeSelf);
            Assert.False(dir.rButton.selectState.activeSelf);
            AssertNoErrors();
        }

        [Fact]
        public void TheDriverTurnsWithTheSignOfTheSteering()
        {
            Animator animator = Make<Animator>("Driver");
            animator.gameObject.AddComponent<DriverMan>();
            // Maps the current state of layer 0 to R, L or I, and any other state to an empty
            // string.
            string State()
            {
                AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
                return info.IsName("DriveTurnRight") ? "R" : info.IsName("DriveTurnLeft") ? "L" : info.IsName("IdleDrive") ? "I" : "";
            }

            EngineHost.RunFrames(1);
            Assert.Equal("I", State());
            // Even 0.01 of steering gives a right turn after two frames, so only the sign chooses
            // the state.
            EngineHost.SetAxis("Horizontal", 0.01f);
            EngineHost.RunFrames(2);
            Assert.Equal("R", State());
            EngineHost.SetAxis("Horizontal", -1);
            EngineHost.RunFrames(1);
            Assert.Equal("L", State());
            EngineHost.SetAxis("Horizontal", 0);
            EngineHost.RunFrames(1);
            Assert.Equal("I", State());
            AssertNoErrors();
        }

        [Fact]
        public void VAndCRideAndLeaveTheCarOnlyOnceTheScreenIsDark()
        {
            RCCCarControllerV2 car = Make<RCCCarControllerV2>("Car");
            // canControl starts false so the test can see entry turn it on.
            car.canControl = false;
            car.gameObject.AddComponent<VehicleController>();
            RideTriger ride = Make<BoxCollider>("Ride").gameObject.AddComponent<RideTriger>();
            ride.car = car.gameObject;
            GoUpTriger goUp = Make<BoxCollider>("GoUp").gameObject.AddComponent<GoUpTriger>();
            goUp.car = car.gameObject;
            goUp.transform.position = new Vector3(0, 0, 3);
            ride.GetComponent<BoxCollider>().isTrigger = goUp.GetComponent<BoxCollider>().isTrigger = true;
            // The player box is 4 long on z and starts at z 50, out of reach of both triggers at z
            // 0 and 3.
            BoxCollider player = Make<BoxCollider>("Player");
            player.size = new Vector3(1, 1, 4);
            player.transform.position = new Vector3(0, 0, 50);
            RideListener listener = Make<RideListener>();
            NotificationCenter.DefaultCenter.AddObserver(listener, "RideCar");
            NotificationCenter.DefaultCenter.AddObserver(listener, "UnRideCar");

            // Holding V out of range for 1.1 s must not produce a ride.
            EngineHost.SetKey(KeyCode.V, true);
            EngineHost.RunSeconds(1.1f);
            Assert.Equal(0, listener.rides);
            EngineHost.SetKey(KeyCode.V, false);
            // At z 1.5 the box spans -0.5 to 3.5, so it overlaps both unit triggers, which matches
            // the two ride notifications expected later.
            player.transform.position = new Vector3(0, 0, 1.5f);
            EngineHost.RunFrames(1);
            EngineHost.SetKey(KeyCode.V, true);
            // Entry is delayed: after 0.9 s of holding V nothing has changed, and by 1.1 s the car
            // is usable and controllable.
            EngineHost.RunSeconds(0.9f);
            Assert.False(car.GetComponent<VehicleController>().isCanUse);
            Assert.False(car.canControl);
            Assert.Equal(0, listener.rides);
            EngineHost.RunSeconds(0.2f);
            Assert.True(car.GetComponent<VehicleController>().isCanUse);
            Assert.True(car.canControl);
            Assert.Equal(2, listener.rides);
            EngineHost.RunSeconds(1);
            // One more second lets the fade object finish and disappear.
            Assert.Null(GameObject.Find("FadeEffect"));

            EngineHost.SetKey(KeyCode.V, false);
            // Leaving with C has the same delay, between 0.9 and 1.1 s, and produces two UnRideCar
            // notifications.
            EngineHost.SetKey(KeyCode.C, true);
            EngineHost.RunSeconds(0.9f);
            Assert.True(car.canControl);
            EngineHost.RunSeconds(0.2f);
            Assert.False(car.GetComponent<VehicleController>().isCanUse);
            Assert.False(car.canControl);
            Assert.Equal(2, listener.unrides);
            Assert.True(listener.rider is RideTriger || listener.rider is GoUpTriger);
            AssertNoErrors();
        }

        [Fact]
        public void FixToTargetTakesTheTargetsPoseEachFrame()
        {
            // FixToTarget is expected to copy position and facing within one frame, and then
            // follow a later move.
            Transform target = new GameObject("Target").transform;
            FixToTarget fix = Make<FixToTarget>();
            fix.target = target;
            target.position = new Vector3(3, 1, 7);
            target.eulerAngles = new Vector3(0, 90, 0);
            EngineHost.RunFrames(1);
            Assert.Equal(target.position, fix.transform.position);
            Assert.True(Vector3.Angle(target.forward, fix.transform.forward) < 0.1f);
            target.position = new Vector3(-2, 0, 0);
            EngineHost.RunFrames(1);
            Assert.Equal(target.position, fix.transform.position);
            AssertNoErrors();
        }
    }
}
