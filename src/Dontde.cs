/*
 * Keeps its object alive across scene loads; a context-menu action deletes every object named
 * Tree, one at a time, until none remain.
 */
using UnityEngine;

public class Dontde : MonoBehaviour {

    void Start()
    {
        DontDestroyOnLoad(this.gameObject);

        
    }

    [ContextMenu("fgfgd")]
    void sas()
    {
        while (GameObject.Find("Tree") != null)
        {

            DestroyImmediate(GameObject.Find("Tree"));
        }
    }
}
