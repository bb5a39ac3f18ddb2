using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace milaTor.Widget
{
	[Serializable]
	public class WidgetEvent : UnityEvent {}  

    [Serializable]
    public class WidgetPushData
    {
        public WidgetName id;
        public bool isPlayHideTween = true;
        public bool lastActive;
        public bool lastInteractive;
        public bool firstChild;
        public bool isPlayShowTween = true;
        public WidgetPushData widgetData;

        /// <summary>
        /// By default both tweens play and the previous panel is kept neither active nor
        /// interactive. The arguments reach WidgetManager.Push in this same order.
        /// </summary>
        public WidgetPushData(WidgetName id = WidgetName.DailyPanel, bool isPlayHideTween = true, bool lastActive = false, bool lastInteractive = false, bool firstChild = false, bool isPlayShowTween = true)
        {
            this.id = id;
            this.isPlayHideTween = isPlayHideTween;
            this.lastActive = lastActive;
            this.lastInteractive = lastInteractive;
            this.firstChild = firstChild;
            this.isPlayShowTween = isPlayShowTween;
        }

        public Widget Push()
        {
            return WidgetManager.Instance.Push(id, isPlayHideTween, lastActive, lastInteractive, firstChild, isPlayShowTween);
        }

        public string ToStringSelf()
        {
            // isPlayShowTween is left out of this string.
            return string.Format("{0}, {1}, {2}, {3}, {4}", id, isPlayHideTween, lastActive, lastInteractive, firstChild);
        }
    }
}

namespace milaTor.Widget
{
    using System.Collections.Generic;
    using DG.Tweening;

    /// <summary>
    /// Keeps the stack of panels open in the scene. The panels are the Widgets that woke in the
    /// scene, found by Id; the last one pushed is on top.
    /// </summary>
    public class WidgetManager : MonoBehaviour
    {
        private const float tweenDuration = 0.3f;

        private static WidgetManager instance;

        /// <summary>
        /// The scene's manager, created if the scene has none.
        /// </summary>
        public static WidgetManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<WidgetManager>();
                    if (instance == null)
                    {
                        instance = new GameObject("WidgetManager").AddComponent<WidgetManager>();
                    }
                }
                return instance;
            }
        }

        private List<Widget> widgets = new List<Widget>();
        private List<Widget> stack = new List<Widget>();

        public int nowStackSize { get { return stack.Count; } }

        internal void AddWidget(Widget widget)
        {
            widgets.Add(widget);
        }

        /// <summary>
        /// Takes the widget out of the live manager, if any; no manager is made for this.
        /// </summary>
        internal static void RemoveWidget(Widget widget)
        {
            if (instance == null)
            {
                return;
            }
            instance.widgets.Remove(widget);
            instance.stack.Remove(widget);
        }

        /// <summary>
        /// Shows the panel id on top. The panel under it stays active only if lastActive (else it
        /// hides, with its hide tween if isPlayHideTween) and clickable only if lastInteractive.
        /// firstChild moves the panel to its parent's first child.
        /// </summary>
        public Widget Push(WidgetName id, bool isPlayHideTween = true, bool lastActive = false, bool lastInteractive = false, bool firstChild = false, bool isPlayShowTween = true)
        {
            Widget widget = GetWidget(id);
            stack.Remove(widget);
            Widget last = GetTopWidget();
            if (last != null)
            {
                if (!lastActive)
                {
                    HideWidget(last, isPlayHideTween);
                }
                last.CanvasGroup.interactable = lastInteractive;
            }
            if (firstChild)
            {
                widget.transform.SetSiblingIndex(0);
            }
            stack.Add(widget);
            ShowWidget(widget, isPlayShowTween);
            return widget;
        }

        /// <summary>
        /// Pushes each entry in order, so the list's last entry ends on top.
        /// </summary>
        public void PushWidgets(List<WidgetPushData> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Push();
            }
        }

        /// <summary>
        /// Hides the top panel and shows again the one under it.
        /// </summary>
        public void Pop(bool isPlayHideTween)
        {
            Widget top = GetTopWidget();
            if (top != null)
            {
                Pop(top.Id, isPlayHideTween);
            }
        }

        /// <summary>
        /// Hides the panel id wherever it is in the stack; if it was on top, the one under it shows
        /// again.
        /// </summary>
        public void Pop(WidgetName id, bool isPlayHideTween)
        {
            Widget widget = stack.Find(w => w.Id == id);
            if (widget == null)
            {
                return;
            }
            bool wasTop = widget == GetTopWidget();
            stack.Remove(widget);
            HideWidget(widget, isPlayHideTween);
            if (wasTop)
            {
                RestoreTop(isPlayHideTween);
            }
        }

        /// <summary>
        /// Ends the pop of the panel id: it leaves the stack, inactive, and the one under it comes
        /// back if it was on top.
        /// </summary>
        public void SetPopOver(WidgetName id)
        {
            Widget widget = stack.Find(w => w.Id == id);
            bool wasTop = widget == GetTopWidget();
            stack.Remove(widget);
            widget.isShown = false;
            widget.tweenVersion++;
            widget.gameObject.SetActive(false);
            if (wasTop)
            {
                RestoreTop(false);
            }
        }

        /// <summary>
        /// The panel depth places below the top (0 is the top), or null.
        /// </summary>
        public Widget GetWidget(int depth)
        {
            int index = stack.Count - 1 - depth;
            return index >= 0 && index < stack.Count ? stack[index] : null;
        }

        /// <summary>
        /// The scene's panel with this Id, on the stack or not, or null.
        /// </summary>
        public Widget GetWidget(WidgetName id)
        {
            return widgets.Find(w => w != null && w.Id == id);
        }

        public Widget GetTopWidget()
        {
            return GetWidget(0);
        }

        public bool CheckTopWidget(WidgetName id)
        {
            Widget top = GetTopWidget();
            return top != null && top.Id == id;
        }

        private void RestoreTop(bool isPlayTween)
        {
            Widget top = GetTopWidget();
            if (top == null)
            {
                return;
            }
            if (top.isShown)
            {
                top.CanvasGroup.interactable = true;
            }
            else
            {
                ShowWidget(top, isPlayTween);
            }
        }

        private void ShowWidget(Widget widget, bool isPlayTween)
        {
            int version = ++widget.tweenVersion;
            CanvasGroup group = widget.CanvasGroup;
            widget.isShown = true;
            widget.gameObject.SetActive(true);
            group.interactable = true;
            if (isPlayTween)
            {
                group.alpha = 0f;
                DOTween.To(() => group.alpha, x => { if (widget.tweenVersion == version) { group.alpha = x; } }, 1f, tweenDuration).SetUpdate(true);
            }
            else
            {
                group.alpha = 1f;
            }
            widget.OnShow.Invoke();
        }

        private void HideWidget(Widget widget, bool isPlayTween)
        {
            int version = ++widget.tweenVersion;
            CanvasGroup group = widget.CanvasGroup;
            widget.isShown = false;
            group.interactable = false;
            if (isPlayTween)
            {
                // The panel goes inactive when the fade ends, unless shown again before.
                DOTween.To(() => group.alpha, x => { if (widget.tweenVersion == version) { group.alpha = x; } }, 0f, tweenDuration).SetUpdate(true)
                    .OnComplete(() => { if (widget != null && widget.tweenVersion == version) { widget.gameObject.SetActive(false); } });
            }
            else
            {
                widget.gameObject.SetActive(false);
            }
            widget.OnHide.Invoke();
        }
    }
}
