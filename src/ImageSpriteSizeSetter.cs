/*
 * Keeps an Image sized to its sprite within the viewSize box. Update calls CaculateSize whenever
 * the sprite differs from the one last seen or the rect no longer matches the last computed target
 * size. CaculateSize applies the sprite's native size and, unless setNativeSize is set, shrinks
 * the rect uniformly to fit viewSize. The first lookup of the Image also copies its current rect
 * size into viewSize.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageSpriteSizeSetter : MonoBehaviour {
    [SerializeField]
    private Image _view;

    public Image view
    {
        get
        {
            if (_view == null)
            {
                GetTargetComponent();
            }
            return _view;
        }
    }

    private Sprite preSprite;

    public Vector2 viewSize = new Vector2(96f, 96f);

    public bool setNativeSize = true;

    private Vector2 targetSize = Vector2.one * 100f;

    /// <summary>
    /// x and y hold the per-axis fit ratios, z the single scale actually applied.
    /// </summary>
    private Vector3 sizeScale = Vector2.one;

    private Vector2 sourceSize = Vector2.one * 100f;

    private void Reset()
    {
        GetTargetComponent();
    }

    private void GetTargetComponent()
    {
        _view = GetComponent<Image>();
        UpdateViewSizeize();
    }

    public void OnEnable()
    {
        if (view != null)
            preSprite = view.sprite;
    }

    private void Awake()
    {
    }

    private void Start () {
		
	}

    // Update is called once per frame
    private void Update()
    {
        // Nothing is checked without a view. Rect sizes are compared as truncated ints so small
        // float drift does not trigger a resize every frame.
        if (view != null && (preSprite != view.sprite || ((int)view.rectTransform.rect.size.x != (int)targetSize.x || (int)view.rectTransform.rect.size.y != (int)targetSize.y)))
        {
            CaculateSize();
        }
    }
    public void SetSprite(Sprite targetSprite)
    {
        view.sprite = targetSprite;
        // While the component is disabled only the sprite changes and the rect keeps its size.
        if (enabled)
        {
            CaculateSize();
        }
    }
    [ContextMenu("CaculateSize")]
    public void CaculateSize()
    {
        if (view == null)
        {
            return;
        }
        preSprite = view.sprite;
        // Native size first, so the rect then reports the sprite's own size as the scaling source.
        view.SetNativeSize();
        if (!setNativeSize)
        {
            sourceSize = view.rectTransform.rect.size;
            sizeScale = new Vector3((viewSize.x / sourceSize.x), (viewSize.y / sourceSize.y), 0);
            // Because 1 is in the minimum, the image is only ever shrunk: a 192x128 sprite in a
            // 96x96 box gives ratios 0.5 and 0.75 and ends 96x64, while a 48x48 sprite stays
            // 48x48.
            float minScale = Mathf.Min(1, sizeScale.x, sizeScale.y);
            sizeScale.z = minScale;
            targetSize = new Vector2(Mathf.CeilToInt(sourceSize.x * minScale), Mathf.CeilToInt(sourceSize.y * minScale));
            view.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, targetSize.x);
            view.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, targetSize.y);
        }
    }
    [ContextMenu("UpdateViewSizeize")]
    public void UpdateViewSizeize()
    {
        if (_view == null)
        {
            return;
        }
        // Reads the field, not the view property, because the property's lookup itself calls this
        // method.
        viewSize = _view.rectTransform.rect.size;
    }
}
