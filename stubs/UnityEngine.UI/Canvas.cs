// Stands in for Unity's engine: UnityEngine.Canvas and UnityEngine.CanvasGroup (kept with the UI stand-in).
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
    }

    // Alpha and the two switches a UI panel reads; Selectable.IsInteractable heeds interactable.
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
        public bool ignoreParentGroups;
    }
}
