namespace milaTor.Widget
{
    /// <summary>
    /// Ids of the panels WidgetManager pushes.
    /// </summary>
    public enum WidgetName
    {
        DailyPanel,
        ShopPanle,
        GoldShopPanel,
        SettingPanel,
        FirstPurchasePanel,
        OutletsPanel,
        OutletsTipPanel,
        ModesSelectPanel
    }
}
