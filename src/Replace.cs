/*
 * On load, swaps this object for a copy of replaceObj with the same position, rotation and parent.
 */
using UnityEngine;

public class Replace : MonoBehaviour
{
    public GameObject replaceObj;
    void Awake()
    {
        Debug.Log("xdcfds");
        ((GameObject)Instantiate(replaceObj, transform.position, transform.rotation)).transform.parent = transform.parent;
        Destroy(gameObject);
    }
}
