// Stands in for Unity's engine: UnityEngine.UI.ScrollRect and Mask. No dragging, layout or masking is simulated:
// the game only holds them and switches the ScrollRect on and off.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
    }

    public class Mask : UIBehaviour
    {
    }
}
