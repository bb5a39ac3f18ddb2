// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller), a recycling list view over a delegate.
// Cells lie one after another along the scroll direction (size from the delegate, plus spacing). The active
// cells are those inside the window [ScrollPosition, ScrollPosition + the scroller's RectTransform size];
// a scroller with no size (0) shows every cell. Cells leaving the window are recycled, not destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScroller : MonoBehaviour, IEndDragHandler
    {
        public enum ScrollDirectionEnum { Vertical, Horizontal }

        public ScrollDirectionEnum scrollDirection;
        public float spacing;
        /// <summary>Parent of the cell views; the scroller itself when not set.</summary>
        public Transform container;

        /// <summary>Raised when a drag ends, with the data index of the cell at the centre of the window.</summary>
        public Action<int> DragEndEvent;

        public List<EnhancedScrollerCellView> activeCellViews = new List<EnhancedScrollerCellView>();
        readonly List<EnhancedScrollerCellView> recycledCellViews = new List<EnhancedScrollerCellView>();
        float scrollPosition;

        public IEnhancedScrollerDelegate Delegate { get; set; }

        public int NumberOfCells
        {
            get { return Delegate != null ? Delegate.GetNumberOfCells(this) : 0; }
        }

        /// <summary>Size of the visible window along the scroll direction.</summary>
        public float ScrollRectSize
        {
            get
            {
                Rect r = ((RectTransform)transform).rect;
                return scrollDirection == ScrollDirectionEnum.Vertical ? r.height : r.width;
            }
        }

        public float ScrollSize
        {
            get { return Math.Max(0f, CellStart(NumberOfCells) - spacing - ScrollRectSize); }
        }

        public float ScrollPosition
        {
            get { return scrollPosition; }
            set
            {
                float v = Mathf.Clamp(value, 0f, ScrollSize);
                if (v != scrollPosition)
                {
                    scrollPosition = v;
                    ShowWindow();
                }
            }
        }

        /// <summary>Start of the cell with this data index (the end of all cells for NumberOfCells).</summary>
        float CellStart(int dataIndex)
        {
            float offset = 0f;
            for (int i = 0; i < dataIndex; i++)
            {
                offset += Delegate.GetCellViewSize(this, i) + spacing;
            }
            return offset;
        }

        public void ReloadData(float scrollPositionFactor = 0f)
        {
            scrollPosition = Mathf.Clamp(ScrollSize * scrollPositionFactor, 0f, ScrollSize);
            ShowWindow();
        }

        public void RefreshActive()
        {
            foreach (EnhancedScrollerCellView view in activeCellViews)
            {
                view.RefreshCellView();
            }
        }

        /// <summary>
        /// Scrolls so that the point cellOffset (0 start .. 1 end) of the cell sits at scrollerOffset
        /// (0 start .. 1 end) of the window; 0.5 and 0.5 centre the cell.
        /// </summary>
        public void JumpToDataIndex(int dataIndex, float scrollerOffset, float cellOffset)
        {
            float cellSize = Delegate.GetCellViewSize(this, dataIndex);
            ScrollPosition = CellStart(dataIndex) + cellOffset * cellSize - scrollerOffset * ScrollRectSize;
        }

        /// <summary>A recycled view made from the same prefab (same cellIdentifier), or a new clone.</summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            EnhancedScrollerCellView view = recycledCellViews.Find(v => v != null && v.cellIdentifier == cellPrefab.cellIdentifier);
            if (view != null)
            {
                recycledCellViews.Remove(view);
            }
            else
            {
                view = Instantiate(cellPrefab);
            }
            view.transform.SetParent(container != null ? container : transform, false);
            view.gameObject.SetActive(true);
            return view;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            int count = NumberOfCells;
            if (DragEndEvent == null || count == 0)
            {
                return;
            }
            float centre = scrollPosition + ScrollRectSize / 2f;
            int index = 0;
            while (index < count - 1 && CellStart(index + 1) <= centre)
            {
                index++;
            }
            DragEndEvent(index);
        }

        void ShowWindow()
        {
            foreach (EnhancedScrollerCellView view in activeCellViews)
            {
                if (view != null)
                {
                    view.gameObject.SetActive(false);
                    recycledCellViews.Add(view);
                }
            }
            activeCellViews.Clear();
            if (Delegate == null)
            {
                return;
            }
            int count = Delegate.GetNumberOfCells(this);
            float window = ScrollRectSize;
            float start = 0f;
            for (int i = 0; i < count; i++)
            {
                float end = start + Delegate.GetCellViewSize(this, i);
                if (window <= 0f || (end > scrollPosition && start < scrollPosition + window))
                {
                    EnhancedScrollerCellView view = Delegate.GetCellView(this, i, activeCellViews.Count);
                    view.transform.SetAsLastSibling();
                    activeCellViews.Add(view);
                }
                start = end + spacing;
            }
        }
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
        /// <summary>Views with the same identifier are recycled for one another.</summary>
        public string cellIdentifier;

        public virtual void RefreshCellView()
        {
        }
    }
}
