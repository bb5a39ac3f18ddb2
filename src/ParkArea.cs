/*
 * Detects when a vehicle has come to rest inside the parking spot and stayed there for
 * completeTime seconds. Each frame that the center ParkTriger is occupied, it measures the
 * horizontal speed of the target's parent Rigidbody. Below 0.1, and within 45° of this transform's
 * forward when needDir is set, it accumulates time and shows a ParkInfo bar. Reaching completeTime
 * sets succeed, removes the bar and sends ParkOK plus a notification named by
 * ParkCompleteSendMessge, after which Update does nothing.
 */
using UnityEngine;
public class ParkArea : MonoBehaviour
{
    public ParkTriger[] Sides;
    public ParkTriger center;
    public float angle;
    public float time;
    public float progress;
    public bool succeed;
    public GameObject parkinfo;
    public bool needDir;
    public ParkInfo bar;
    public float completeTime = 2.0f;
    public string ParkCompleteSendMessge = "ParkComplete";
    float targetSpeed;
    void Start()
    {
    }
    void Update()
    {
        if (succeed)
        {
            return;
        }
        if (center.hitCount > 0 && !succeed)
        {
            if (center.target == null)
            {
                return;
            }
            Vector3 posOffset = center.target.parent.GetComponent<Rigidbody>().velocity;
            posOffset.y = 0;
            targetSpeed = posOffset.magnitude;

            if (center.hitCount > 0 && targetSpeed < 0.1f)
            {
                if (needDir)
                {
                    angle = Vector3.Angle(transform.forward, center.target.forward);
                    // Facing beyond 45° pauses the count without resetting time, while moving
                    // resets it to zero.
                    if (angle > 45)
                    {
                        return;
                    }
                }
                if (!bar)
                {
                    bar = Instantiate(parkinfo).GetComponent<ParkInfo>();
                }

                time += Time.deltaTime;

                if (time >= completeTime)
                {
                    time = completeTime;
                    succeed = true;

                    if (bar)
                    {
                        Destroy(bar.gameObject);
                    }

                    gameObject.SendMessage("ParkOK", center.target.gameObject, SendMessageOptions.DontRequireReceiver);
                    NotificationCenter.DefaultCenter.PostNotification(this, ParkCompleteSendMessge);

                }
                // progress is updated after this call, so the bar shows the previous frame's
                // value; with completeTime 2, one second at rest gives 0.5.
                bar.SetBar(progress);
            }
            else
            {
                time = 0;
            }
            progress = time / completeTime;
        }
        else
        {
            if (bar)
            {
                Destroy(bar.gameObject);
            }
        }

    }
}
