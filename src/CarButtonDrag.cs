using UnityEngine.EventSystems;

/// <summary>
/// Pages the car preview buttons one car a page (CarListView sets maxPage to the car count) and
/// hands the page it snapped to to CarListView.DragEnd.
/// </summary>
public class CarButtonDrag : PageSelect
{
    public CarListView listView;

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        listView.DragEnd(nowPage);
    }
}
