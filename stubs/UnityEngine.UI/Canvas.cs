// Stands in for Unity's engine: UnityEngine.CanvasGroup (kept with the UI stand-in).
namespace UnityEngine
{
    // Alpha and the switch a UI panel reads.
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
    }
}
