/*
 * Cycles a set of FlashLight components through timed light patterns. Update counts stateTimeLeft
 * down with unscaled time, so a zero timeScale does not stop it. At zero, ChangeState restarts the
 * timer, steps nowIndex round the list, and FreshState repaints every light according to
 * lightState. The patterns are alternating parity, independent coin flips, or a run of
 * horseLampCount lit lights starting at nowIndex and wrapping past the end.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlashLightControl : MonoBehaviour
{
    public enum LightState
    {
        Normal,
        Random,
        RuningHorseLamp,
    }

    public LightState lightState;

    public Transform lightsParent;

    public List<FlashLight> lightItems = new List<FlashLight>();

    public int nowIndex = 0;

    public int horseLampCount = 0;

    public float stateInterval = 2;

    public float stateTimeLeft = 0;
    /// <summary>
    /// Editor menu action that refills lightItems from every FlashLight under lightsParent,
    /// replacing any hand-made list.
    /// </summary>
    [ContextMenu("GetItems")]
    public void GetItems()
    {
        lightItems.Clear();
        lightItems.AddRange(lightsParent.GetComponentsInChildren<FlashLight>());
    }
    // Use this for initialization
    void Start()
    {
        ChangeState();
    }

    // Update is called once per frame
    void Update()
    {
        if (stateTimeLeft <= 0)
        {
            ChangeState();
        }
        else
        {
            stateTimeLeft -= Time.unscaledDeltaTime;
        }
    }

    public void ChangeState()
    {
        // The timer restarts even with no lights, so an empty list retries once per interval
        // rather than every frame.
        stateTimeLeft = stateInterval;
        if (lightItems.Count == 0)
        {
            return;
        }
        nowIndex++;
        // Keeps nowIndex in 0..Count-1; with 4 lights it runs 1, 2, 3, 0 from the first call in
        // Start.
        nowIndex = nowIndex % lightItems.Count;
        FreshState();
    }

    public void FreshState()
    {
        switch (lightState)
        {
            case LightState.Normal:
                FreshNormalState();
                break;
            case LightState.Random:
                FreshRandomState();
                break;
            case LightState.RuningHorseLamp:
                horseLampCount = Mathf.Clamp(horseLampCount, 1, lightItems.Count - 1);
                FreshHorseLampState();
                break;
        }
    }

    public void FreshNormalState()
    {
        for (int i = 0; i < lightItems.Count; i++)
        {
            FlashLight item = lightItems[i];
            // A light is on when its index has the same parity as nowIndex, so nowIndex 3 lights
            // 1, 3, 5 and so on.
            bool flag = (i % 2 == (nowIndex % 2));
            SetLightState(item, flag);
        }
    }

    public void FreshRandomState()
    {
        for (int i = 0; i < lightItems.Count; i++)
        {
            FlashLight item = lightItems[i];
            bool flag = Random.Range(0.00f, 1.00f) <= 0.50f;
            SetLightState(item, flag);
        }
    }

    public void FreshHorseLampState()
    {
        for (int i = 0; i < lightItems.Count; i++)
        {
            FlashLight item = lightItems[i];
            bool flag = false;
            // The first test covers the run up to the end of the list, the second the part that
            // wraps to the front. With 6 lights, nowIndex 4 and horseLampCount 3, lights 4 and 5
            // pass the first test and light 0 the second (0 + 6 < 4 + 3).
            if ((i >= nowIndex && i < nowIndex + horseLampCount) || (i < nowIndex && (i + lightItems.Count <nowIndex + horseLampCount)))
            {
                flag = true;
            }
            SetLightState(item, flag);
        }
    }

    public void ToggleAllLight(bool flag)
    {
        for (int i = 0; i < lightItems.Count; i++)
        {
            FlashLight item = lightItems[i];
            SetLightState(item, flag);
        }
    }

    public void SetLightState(FlashLight item, bool flag)
    {
        item.SetLightState(flag);
    }
}
