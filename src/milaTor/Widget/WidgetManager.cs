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
