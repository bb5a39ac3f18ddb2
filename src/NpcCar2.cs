/*
 * Drives a car along Curvy control points by moving its transform directly. Update calls Run only
 * in the run state. Run steers toward target, sets the car on the ground, moves it forward, brakes
 * for obstacles and advances target when the car gets close. A collision stops the car in the hit
 * state until an Invoke sets run again. A null target, or leaving CarMainTrigger, hands the car to
 * NpcCarPool.single.
 */
using FluffyUnderware.Curvy;
using UnityEngine;

public class NpcCar2 : MonoBehaviour
{
    public enum NpcCarState
    {
        run,   //跑
        hit,   //碰撞后休眠
        pause  //停止
    }

    public CurvySplineSegment target;
    public Transform ray;
    public LayerMask groundLayer;       //地面layer
    public LayerMask barrierLayer;      //前方阻碍
    public float rayDistance = 0.5f;    //探测墙壁距离
    public NpcCarState state;
    public float speed = 10;            //速度
    public float nowSpeed;              //当前速度
    public float hitSleepTime = 5;      //碰撞后休眠时间
    public int id = 1;

    public Transform[] wheels;
    Rigidbody rigibody;
    Vector3 point1;
    Vector3 point2;

    void Start()
    {
        // Each car adds its own random 0 to 1 to speed.
        nowSpeed = speed + Random.Range(0f, 1f);
        rigibody = GetComponent<Rigidbody>();
    }

    void Update()
    {
        switch (state)
        {
            case NpcCarState.run:
                Run();
                break;
            case NpcCarState.hit:
                break;
            default:
                break;
        }
    }

    //普通刹车
    bool DetectBarrier()
    {
        if (Physics.Raycast(ray.position, ray.forward, rayDistance, barrierLayer))
        {
            return true;
        }
        return false;
    }

    //强制刹车
    void Pause()
    {

    }


    [ContextMenu("findNext")]
    public void FindNext()
    {
        UnityEngine.Debug.Log(gameObject.name + "target.GetComponent<TrafficPointInfo>() == null   next is" + target.NextControlPoint.gameObject.name);
        target = target.NextControlPoint;

    }

    //运行
    void Run()
    {
        // Putting the rigidbody to sleep every frame keeps the physics step from moving it while
        // this method sets the transform directly.
        rigibody.Sleep();
        if (target == null)
        {
            NpcCarPool.single.SetCarFalse(gameObject);

        }
        else
        {
            // The blend factor 2 * deltaTime is about 0.033 at 60 fps, so the heading turns
            // gradually toward the target.
            transform.forward = Vector3.Lerp(transform.forward,(target.transform.position - transform.position).normalized,2* Time.deltaTime);
            RaycastHit hit;
            if (Physics.Raycast(transform.position + transform.up * 3, -transform.up, out hit, 20f, groundLayer))
            {
                float tempY = transform.eulerAngles.y;

                Quaternion tempQ = transform.rotation;
                // Setting up resets yaw, so the old y angle is reapplied about the new up.
                // Position snaps to the ground at once, while the tilt is blended in at 5 *
                // deltaTime.
                transform.up = hit.normal;
                transform.position = hit.point;
                transform.Rotate(0, tempY, 0);

                Quaternion lastQ = transform.rotation;
                transform.rotation = tempQ;
                transform.rotation = Quaternion.Lerp(transform.rotation, lastQ, 5 * Time.deltaTime);
            }

            transform.Translate(0, 0, nowSpeed * Time.deltaTime);

            if (DetectReachTarget())
            {
                // At a spline's last point a TrafficCrossPointInfo picks a random next point; if
                // the result is null, the next Run returns the car to the pool.
                if (target.IsLastControlPoint)
                {
                    UnityEngine.Debug.Log(gameObject.name + " target.IsLastControlPoint");
                    if (target.GetComponent<TrafficCrossPointInfo>() != null)
                        target = target.GetComponent<TrafficCrossPointInfo>().GetNextTarget();
                    else
                        target = target.NextControlPoint;
                }
                else
                {
                    UnityEngine.Debug.Log(gameObject.name + "!target.IsLastControlPoint");
                    target = target.NextControlPoint;
                }
                
            }
            if (DetectBarrier())
            {
                // Braking at 30 per second stops a car at 10 in about 0.33 s, while recovery at 3
                // per second takes about 3.3 s. Recovery aims at speed, so Start's random extra
                // fades within a third of a second even without braking.
                nowSpeed = Mathf.MoveTowards(nowSpeed, 0, 30 * Time.deltaTime);
            }
            else
            {
                nowSpeed = Mathf.MoveTowards(nowSpeed, speed, 3 * Time.deltaTime);
            }
            for (int i = 0; i < wheels.Length; i++)
            {
                wheels[i].transform.Rotate(nowSpeed* Time.deltaTime *100, 0, 0);
            }
        }
    }

    bool DetectReachTarget()
    {
        point1 = transform.position;
        point2 = target.transform.position;
        // Only horizontal distance counts: a car at (0,2,0) and a target at (3,10,4) are 5 apart,
        // which is under 6, so the target counts as reached.
        point1.y = 0;
        point2.y = 0;
        if (Vector3.Distance(point1, point2) < 6)
        {
            return true;
        }
        return false;
    }

    void Hit()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        // Only a running car reacts, and only to a body that has a rigidbody and is not on the
        // NpcCar layer. It then stands still until ChangeToRun fires after a random 2 to
        // hitSleepTime seconds.
        if (state == NpcCarState.run && collision.rigidbody != null && LayerMask.LayerToName(collision.gameObject.layer) != "NpcCar")
        {
            nowSpeed = 0;
            state = NpcCarState.hit;
            Invoke("ChangeToRun", Random.Range(2, hitSleepTime));
        }
    }

    void OnDrawGizmos()
    {
        if (ray != null)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(ray.position, ray.position + ray.forward * rayDistance);
        }
    }

    void ChangeToRun()
    {
        state = NpcCarState.run;
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "CarMainTrigger")
        {
            NpcCarPool.single.SetCarFalse(gameObject);
        }
    }




}
