/*
 * A coin or diamond shop panel that hides the matching currency tween while it is shown and
 * restores it when hidden, through the OnShow and OnHide events WidgetManager fires.
 */
using milaTor.Widget;
using UnityEngine;

public class ShopW : WidgetConflictTopBar
{
    #region VARIABLES

    // Is coin shop or diamond Shop
    public bool isCoin = true;

    #endregion VARIABLES
    #region UNITY_CALLBACK

    protected override void Awake()
    {
        base.Awake();
        // Registered after base.Awake, which has already applied the top-bar layout.
        OnShow.AddListener(OnShopShow);
        OnHide.AddListener(OnShopHide);
    }

    public  void Start () 
	{
	}

	public void OnDestroy()
	{
		base.DestroyWidget();
	}
    #endregion UNITY_CALLBACK

    public void ONHide()
    {
        // Pops GoldShopPanel by id with a fade, even when it is not on top.
        WidgetManager.Instance.Pop(WidgetName.GoldShopPanel, true);
    }

    public void OnShopShow()
    {
        if (isCoin) { UITween.HideTween("CoinAdder"); } else { UITween.HideTween("GoldAdder"); }
    }

	/// <summary>
	/// Raises the hide event.
	/// </summary>
    public void OnShopHide()
	{
		if (isCoin) { UITween.ShowTween ("CoinAdder"); } else { UITween.ShowTween ("GoldAdder"); }
	}
}
