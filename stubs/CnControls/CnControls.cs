// Stand-in for CnControls (on-screen sticks and D-pads): CnInputManager.GetAxis adds the host's
// Input.GetAxis value to the values of the virtual axes registered under that name; DpadAxis is a
// D-pad button that registers such an axis while enabled and gives AxisMultiplier while pressed.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public class VirtualAxis
    {
        public string Name { get; private set; }
        public float Value { get; set; }

        public VirtualAxis(string name)
        {
            Name = name;
        }
    }

    public static class CnInputManager
    {
        static readonly List<VirtualAxis> axes = new List<VirtualAxis>();

        public static float GetAxis(string axisName)
        {
            float value = Input.GetAxis(axisName);
            foreach (VirtualAxis axis in axes)
            {
                if (axis.Name == axisName)
                {
                    value += axis.Value;
                }
            }
            return value;
        }

        public static void RegisterVirtualAxis(VirtualAxis virtualAxis)
        {
            axes.Add(virtualAxis);
        }

        public static void UnregisterVirtualAxis(VirtualAxis virtualAxis)
        {
            axes.Remove(virtualAxis);
        }
    }

    public class DpadAxis : MonoBehaviour
    {
        public string AxisName = "Vertical";
        public float AxisMultiplier = 1f;

        VirtualAxis virtualAxis;

        void OnEnable()
        {
            virtualAxis = virtualAxis ?? new VirtualAxis(AxisName);
            CnInputManager.RegisterVirtualAxis(virtualAxis);
        }

        void OnDisable()
        {
            CnInputManager.UnregisterVirtualAxis(virtualAxis);
            virtualAxis.Value = 0f;
        }

        /// <summary>The button is held: the axis reads AxisMultiplier (clamped to -1..1).</summary>
        public void Press()
        {
            virtualAxis.Value = Mathf.Clamp(AxisMultiplier, -1f, 1f);
        }

        public void Release()
        {
            virtualAxis.Value = 0f;
        }
    }
}
