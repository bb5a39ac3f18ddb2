/*
 * Marks a scene root: in Awake it registers as the manager's current scene, and if dontDestoy is
 * set it persists across loads.
 */
using UnityEngine;

public class SceneItem : MonoBehaviour {

    public string sceneName = "scene1";
    public bool dontDestoy = true;
    public TrafficNavigation trafficNavitaion;

    private void Awake()
    {
        MultiSceneManage.GetSingle().nowScene = this;
    }

    private void Start()
    {
        if (dontDestoy)
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
