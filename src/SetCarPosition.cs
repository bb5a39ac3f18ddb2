using UnityEngine;
//在能停放的场景内有效
public class SetCarPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Moves the player car to this marker at start, except in X mode, then hides the marker.
        if (ModeInfo.GetSington().IsInXMode())
        {
            return;
        }
        Transform car = CarParkGameRule.single.userCar.transform;
        car.position = transform.position;
        car.eulerAngles = transform.eulerAngles;
        gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
