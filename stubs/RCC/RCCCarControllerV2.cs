// Stand-in for Realistic Car Controller V2 (RCCCarControllerV2, global namespace): a plain vehicle. While
// canControl, each frame it reads CnInputManager "Vertical" (gas, negative reverses) and "Horizontal"
// (steer); speed (km/h) moves toward gas * maxspeed, and the car turns by up to steerAngle degrees a
// second at full speed. A free Rigidbody is driven through its velocity, a kinematic one stands still,
// and without a Rigidbody the transform is moved.
using System;
using CnControls;
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public float steerAngle = 40f;
    public float maxspeed = 220f;
    /// <summary>Speed gained a second under full gas, and lost a second when braking or coasting, km/h.</summary>
    const float acceleration = 40f, brakeTorque = 60f;

    /// <summary>Signed speed along the car's forward, km/h.</summary>
    public float speed;

    void Update()
    {
        float gasInput = canControl ? Clamp(CnInputManager.GetAxis("Vertical")) : 0f;
        float steerInput = canControl ? Clamp(CnInputManager.GetAxis("Horizontal")) : 0f;
        Rigidbody rigid = GetComponent<Rigidbody>();
        if (rigid != null && rigid.isKinematic)
        {
            speed = 0f;
            return;
        }
        float target = gasInput * maxspeed;
        float rate = (Math.Abs(target) > Math.Abs(speed) && target * speed >= 0f) ? acceleration : brakeTorque;
        float step = rate * Time.deltaTime;
        speed = Math.Abs(target - speed) <= step ? target : speed + Math.Sign(target - speed) * step;
        if (maxspeed > 0f)
        {
            transform.Rotate(0f, steerInput * steerAngle * (speed / maxspeed) * Time.deltaTime, 0f);
        }
        Vector3 velocity = transform.forward * (speed / 3.6f);
        if (rigid != null)
        {
            rigid.velocity = velocity;
        }
        else
        {
            transform.position += velocity * Time.deltaTime;
        }
    }

    static float Clamp(float v)
    {
        return Math.Max(-1f, Math.Min(1f, v));
    }
}
