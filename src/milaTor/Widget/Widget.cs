using UnityEngine;

namespace milaTor.Widget
{
    /// <summary>
    /// A UI panel that WidgetManager can push and pop by its Id. It joins the manager on Awake
    /// and leaves it on DestroyWidget.
    /// </summary>
    public class Widget : MonoBehaviour
    {
        public WidgetName Id;

        /// <summary>
        /// Invoked when the manager shows this panel.
        /// </summary>
        public WidgetEvent OnShow = new WidgetEvent();

        /// <summary>
        /// Invoked when the manager hides this panel.
        /// </summary>
        public WidgetEvent OnHide = new WidgetEvent();

        // Kept by WidgetManager: whether it last showed or hid this panel, and a count that lets
        // a newer show or hide cancel an older tween.
        internal bool isShown;
        internal int tweenVersion;

        private CanvasGroup canvasGroup;

        /// <summary>
        /// The panel's CanvasGroup, added if the panel has none.
        /// </summary>
        public CanvasGroup CanvasGroup
        {
            get
            {
                if (canvasGroup == null)
                {
                    canvasGroup = GetComponent<CanvasGroup>();
                    if (canvasGroup == null)
                    {
                        canvasGroup = gameObject.AddComponent<CanvasGroup>();
                    }
                }
                return canvasGroup;
            }
        }

        protected virtual void Awake()
        {
            WidgetManager.Instance.AddWidget(this);
        }

        public void DestroyWidget()
        {
            WidgetManager.RemoveWidget(this);
        }
    }
}
