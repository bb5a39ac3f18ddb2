/*
 * Attaches a body object to a parked vehicle. ParkOK moves the body to the Connect child of the
 * target's root and joints it to that root's Rigidbody. It then records the body on the game rule
 * and the PartyBus, returns it to physics and turns on its wheel followers.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
public class ConnectBodyToTruck : MonoBehaviour {

    public GameObject body;
    public WheelFollow[] wheelFollws;
	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Only target's root is used, so that root must have a Connect child, a Rigidbody and a
	/// PartyBus component.
	/// </summary>
	void ParkOK(GameObject target)
    {
        GameObject targetCube = target.transform.root.FindChild("Connect").gameObject;
        body.transform.position = targetCube.transform.position;
        CarParkGameRule.single.connectBosy = body;
        //set body
        body.GetComponent<CharacterJoint>().connectedBody = target.transform.root.GetComponent<Rigidbody>();

        target.transform.root.GetComponent<PartyBus>().nowConnetBody = body.gameObject;

        body.GetComponent<Rigidbody>().isKinematic = false;

        SetAllWheelState(true);
    }

    [ContextMenu("getallwheels")]
    public void GetAllWheelFollws()
    {
        wheelFollws = null;
        wheelFollws = body.GetComponentsInChildren<WheelFollow>();
    }

    [ContextMenu("setAllWheels")]
    public void SetAllWheelState(bool _value= false)
    {
        for (int i = 0; i < wheelFollws.Length; i++)
        {
            wheelFollws[i].canupdate = _value;

        }
    }
}
