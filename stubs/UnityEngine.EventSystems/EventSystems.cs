// Stands in for Unity's engine: UnityEngine.EventSystems (UIBehaviour, pointer event data and handler interfaces).
// No pointer input is simulated: the game's handlers are called directly.
namespace UnityEngine.EventSystems
{
    // Base of the UI components.
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public class PointerEventData
    {
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
