using EnhancedUI.EnhancedScroller;
using UnityEngine;

/// <summary>
/// Feeds the garage's car scroller: one cell per car of Garage, in Garage's car order, so a data
/// index is a car index.
/// </summary>
public class BuyCarControl : MonoBehaviour, IEnhancedScrollerDelegate
{
    public EnhancedScroller scroller;
    public EnhancedScrollerCellView cellPrefab;
    public float cellSize = 100f;

    void Awake()
    {
        scroller.Delegate = this;
    }

    void Start()
    {
        scroller.ReloadData();
    }

    /// <summary>
    /// Centres the cell of car index index in the scroller.
    /// </summary>
    public void JumpTo(int index)
    {
        scroller.JumpToDataIndex(index, 0.5f, 0.5f);
    }

    /// <summary>
    /// Redraws the cells on show, keeping the scroll position, and the car list's lock marks.
    /// </summary>
    public void freshData()
    {
        scroller.RefreshActive();
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshButtonState");
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return Garage.garage.cars.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return cellSize;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        return scroller.GetCellView(cellPrefab);
    }
}
