using UnityEngine;

/// <summary>
/// Marks a vehicle the player can get into. isCanUse says someone rides it; switching it switches
/// whether the vehicle's car controller obeys the input.
/// </summary>
public class VehicleController : MonoBehaviour
{
    [SerializeField]
    bool canUse;

    public bool isCanUse
    {
        get
        {
            return canUse;
        }
        set
        {
            canUse = value;
            RCCCarControllerV2 car = GetComponent<RCCCarControllerV2>();
            if (car != null)
            {
                car.canControl = value;
            }
        }
    }
}
