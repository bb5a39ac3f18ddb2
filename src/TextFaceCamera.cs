/*
 * Turns a text object toward a camera while canUpdate is set; FactoryPoint.ToggleText switches
 * that flag. In main-camera mode it tracks Camera.main every frame. Otherwise it aims once at the
 * camera found under its grandparent and then stops, because onceUpdate is never cleared.
 */
using UnityEngine;

public class TextFaceCamera : MonoBehaviour
{
    public GameObject pointCamera;

    public bool isFactToMainCamera;

    //抑制在评估面板时 依旧计算镜头方向
    public bool canUpdate;

    bool onceUpdate;

    // Start is called before the first frame update
    void Start()
    {
        if (pointCamera == null && !isFactToMainCamera)
        {
            // Takes the first Camera under the grandparent; Update repeats this lookup if the
            // field is still null.
            pointCamera = gameObject.transform.parent.parent.transform.GetComponentInChildren<Camera>()
                .gameObject;
        }
    }

    public float offsetY = .5f;

    // Update is called once per frame
    void Update()
    {
        //抑制在评估面板时 依旧计算镜头方向
        if (canUpdate)
        {
            // 使文本总是朝向镜头
            //factory to camera
            if (isFactToMainCamera)
            {
                // 模型转向 
                if (Camera.main.gameObject.activeSelf)
                {
                    Vector3 dir = Camera.main.transform.position - gameObject.transform.position;
                    // The vertical part is scaled by offsetY, so at 0.5 a camera 4 above and 4
                    // ahead gives (0, 2, 4) before normalising, which tilts the text less than
                    // facing the camera directly.
                    gameObject.transform.forward = new Vector3(dir.x, dir.y * offsetY, dir.z).normalized;
                }
            }
            else
            {
                if (pointCamera == null)
                {
                    pointCamera = gameObject.transform.parent.parent.GetComponentInChildren<Camera>()
                        .gameObject;
                }

                if (pointCamera.activeSelf && !onceUpdate)
                {
                    Vector3 dir = pointCamera.transform.position - gameObject.transform.position;
                    // Multiplied by -1, unlike the main-camera branch, so the forward axis points
                    // away from this camera.
                    gameObject.transform.forward = new Vector3(dir.x, dir.y * offsetY, dir.z).normalized * -1;
                    onceUpdate = true;
                }
            }
        }
    }
}
