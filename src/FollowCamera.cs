using UnityEngine;

/// <summary>
/// The camera that follows the bus from one of its views: cameraPoints are the view positions
/// (children of the bus named "Camera1", "Camera2", "Camera3"...).
/// </summary>
public class FollowCamera : MonoBehaviour
{
    public Transform[] cameraPoints;
    public Transform nowPoint;
    public float followSpeed = 5;

    /// <summary>
    /// Follows the view of that name from now on; immediately jumps there instead of gliding.
    /// </summary>
    public void ChangeCameraByName(string cameraName, bool immediately)
    {
        for (int i = 0; i < cameraPoints.Length; i++)
        {
            if (cameraPoints[i].name == cameraName)
            {
                nowPoint = cameraPoints[i];
            }
        }
        if (immediately && nowPoint != null)
        {
            transform.position = nowPoint.position;
            transform.rotation = nowPoint.rotation;
        }
    }

    void LateUpdate()
    {
        if (nowPoint == null)
        {
            return;
        }
        transform.position = Vector3.Lerp(transform.position, nowPoint.position, followSpeed * Time.deltaTime);
        transform.rotation = Quaternion.Lerp(transform.rotation, nowPoint.rotation, followSpeed * Time.deltaTime);
    }
}
