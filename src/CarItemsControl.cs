using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Feeds one of the garage part scrollers with CarItemsView cells made from a list of the car
/// Garage shows. The subclass names the list and the cell type.
/// </summary>
public abstract class CarItemsControl : MonoBehaviour, IEnhancedScrollerDelegate
{
    public EnhancedScroller scroller;
    public CarItemsView cellPrefab;
    public float cellSize = 100f;
    List<GDEItemData> shownItems;

    protected abstract List<GDEItemData> GetItems();

    protected abstract CarItemsView.ItemType ItemType { get; }

    void Awake()
    {
        scroller.Delegate = this;
    }

    void Start()
    {
        scroller.ReloadData();
    }

    /// <summary>
    /// Centres the cell of data index index in the scroller.
    /// </summary>
    public void JumpTo(int index)
    {
        scroller.JumpToDataIndex(index, 0.5f, 0.5f);
    }

    /// <summary>
    /// reload true, or a list other than the one on show (the car changed), rebuilds the cells from
    /// the list; otherwise only the cells on show are redrawn (after a lock changed).
    /// </summary>
    public void FreshView(bool reload)
    {
        if (reload || shownItems != GetItems())
        {
            shownItems = GetItems();
            scroller.ReloadData();
        }
        else
        {
            scroller.RefreshActive();
        }
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return GetItems().Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return cellSize;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        CarItemsView view = scroller.GetCellView(cellPrefab) as CarItemsView;
        view.type = ItemType;
        view.SetData(GetItems()[dataIndex]);
        return view;
    }
}
