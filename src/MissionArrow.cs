/*
 * Places an arrow at target each frame, aims it flat toward missionTarget and hides it by zero
 * scale outside distanceRange or when show is false. In level mode missionTarget comes from the
 * MissionHandle's current target; otherwise it is assigned directly, and target is deactivated
 * while it is null. The tilt stored in angleOffset is applied before it is recomputed, so each
 * update shows on the next frame.
 */
using UnityEngine;

public class MissionArrow : MonoBehaviour {
    public Transform target;
    public Vector3 angleOffset;
    Vector3 point = new Vector3();
    Vector3 point2 = new Vector3();
    public float value1 = 15;
    public float value2 = 20;

    MissionHandle mission;
    bool isInLevelMode;

    public GameObject missionTarget;

    public bool show = true;

    public Vector2 distanceRange = new Vector2(10,1000);

	void Start ()
    {
        isInLevelMode = !ModeInfo.GetSington().IsInXMode();
	}

    void LateUpdate()
    {

        if (isInLevelMode)
        {
            // In level mode the arrow follows the MissionHandle's current target and stays still
            // while there is none; with no MissionHandle at all it goes.
            if (!mission)
                mission = FindObjectOfType<MissionHandle>();

            if (mission && mission.nowTarget == null)
                return ;

            if (mission)
                missionTarget = mission.nowTarget.gameObject;

            if (!target || !mission)
            {
                Debug.Log("notargetorlevelsingle");
                Destroy(gameObject);
                return;
            }
        }else
        {
            if (missionTarget == null)
            {
                target.gameObject.SetActive(false);
                return;
            }
           
                target.gameObject.SetActive(true);
            


        }

        transform.position = target.position;
        transform.LookAt(missionTarget.transform.position);
        // Keeps only the yaw of the look rotation before the tilt offset is added.
        transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
        

        transform.Rotate(angleOffset);
       
        point = missionTarget.transform.position;
        point.y = transform.position.y;

        // Distance is measured in the horizontal plane, since point was given the arrow's height.
        if (Vector3.Distance(point, transform.position) < distanceRange.x || Vector3.Distance(point, transform.position) > distanceRange.y)
        {
            transform.localScale = Vector3.zero;
        }
        else
        {
            transform.localScale = Vector3.one;
        }

        if(!show)
        {
            transform.localScale = Vector3.zero;
        }

        point = target.forward;
        point.y = 0;
        point = point.normalized;

        point2 = transform.forward;
        point2.y = 0;
        point2 = point2.normalized;

        // Angle between the carrier's heading and the arrow's, shifted by 90. Example: arrow
        // straight ahead gives -90, valuechange 1, so x tilt is value1 (15) and z tilt 0; arrow at
        // a right angle gives 0, so x is 0 and z is value2 (20).
        float yValue = Vector3.Angle(point, point2)-90;

        float valuechange = Mathf.Abs(yValue) / 90;
    
        angleOffset.x = valuechange * value1;

        angleOffset.z = (1 - valuechange) * value2;
    }

}
