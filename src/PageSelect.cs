using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// Pages a content strip sideways: when a drag ends the strip snaps to the nearest page, and
/// nowPage (0 to maxPage - 1) is the page shown.
/// </summary>
public class PageSelect : MonoBehaviour, IEndDragHandler
{
    public RectTransform content;
    public float pageWidth = 100f;
    public float snapTime = 0.3f;
    public int maxPage;
    public int nowPage;

    public virtual void OnEndDrag(PointerEventData eventData)
    {
        nowPage = Mathf.Clamp(Mathf.RoundToInt(-content.anchoredPosition.x / pageWidth), 0, maxPage - 1);
        content.DOAnchorPos(new Vector2(-nowPage * pageWidth, content.anchoredPosition.y), snapTime);
    }
}
