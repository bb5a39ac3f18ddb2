/*
 * Helpers that toggle or destroy the GameObject this component is on.
 */
using UnityEngine;

public class GameObjectSet : MonoBehaviour {

    public void ToggleActive()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }
    public void Destroy(float delaytime)
    {
        // Calls the method named Destroy after delaytime seconds.
        Invoke("Destroy", delaytime);
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }

    public void DestroyRecovyTime()
    {
        // Sets TimeManager.scale back to 1 before the object is removed.
        TimeManager.scale = 1;
        Destroy(gameObject);
    }
}
