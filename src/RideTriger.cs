/*
 * Lets a player get into or out of car by key. Pressing V while something is inside the trigger,
 * or C at any time, starts a fade on this object naming DoRide or DoUnRide and plays the Ride
 * sound. Those methods toggle the car's VehicleController and post RideCar or UnRideCar, passing
 * this trigger under the key RideCar.
 */
using UnityEngine;
using System.Collections;

public class RideTriger : MonoBehaviour {

    public GameObject car;

    public bool havePeople;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if (havePeople && Input.GetKeyDown(KeyCode.V))
        {
            FadeEffect.DoFade(1f,gameObject,"DoRide",0f);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
            
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            FadeEffect.DoFade(1f, gameObject, "DoUnRide", 0f);
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
        }
	}

    void DoUnRide()
    {
        Hashtable ent = new Hashtable();
        ent.Add("RideCar", this);
        // Only the exit path checks for a VehicleController; DoRide expects the car to have one.
        if(car.GetComponent<VehicleController>())
            car.GetComponent<VehicleController>().isCanUse = false;
        NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar", ent);
    }

    void DoRide()
    {
        car.GetComponent<VehicleController>().isCanUse = true;
        Hashtable ent = new Hashtable();
        ent.Add("RideCar", this);
        NotificationCenter.DefaultCenter.PostNotification(this, "RideCar", ent);
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Any collider counts, and the flag is a single bool, so one collider leaving clears it
        // even while another is still inside.
        havePeople = true;
    }

    void OnTriggerExit(Collider other)
    {
        havePeople = false;
    }
}
