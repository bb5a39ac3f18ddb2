/*
 * Declares one small interface per data field, each exposing a single get/set property. Code can
 * then read or write a field on any data class that implements the matching interface without
 * knowing the concrete class. GDEUserDataData, for example, implements the Money, Gold, Nowlevel,
 * Nowcar and FreeModeUnockStarNumber interfaces. The property types mirror the field types:
 * numbers, strings, a Unity Color, other data records, or lists of items.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One interface per data field, named after the field; every data class that has the field
    /// implements it.
    /// </summary>
    public interface IGDEPropertyBackupUnlockItemKey { string backupUnlockItemKey { get; set; } }
    public interface IGDEPropertyCoin { int coin { get; set; } }
    public interface IGDEPropertyFirstPurchaseIcon { string firstPurchaseIcon { get; set; } }
    public interface IGDEPropertyFirstPurchaseUnlock { string firstPurchaseUnlock { get; set; } }
    public interface IGDEPropertyFreeModeUnockStarNumber { int FreeModeUnockStarNumber { get; set; } }
    public interface IGDEPropertyFullUpdatekey { string fullUpdatekey { get; set; } }
    public interface IGDEPropertyGold { int gold { get; set; } }
    public interface IGDEPropertyGoodCount { int goodCount { get; set; } }
    public interface IGDEPropertyHandl { float handl { get; set; } }
    public interface IGDEPropertyHandlAdd { float handlAdd { get; set; } }
    public interface IGDEPropertyIcon { string icon { get; set; } }
    /// <summary>
    /// List-typed fields hold GDEItemData records, which is why System.Collections.Generic is
    /// imported.
    /// </summary>
    public interface IGDEPropertyImage_list { List<GDEItemData> image_list { get; set; } }
    public interface IGDEPropertyInfo { string info { get; set; } }
    public interface IGDEPropertyIsunlcok { bool isunlcok { get; set; } }
    /// <summary>
    /// Fields like this one hold a whole data record of another type rather than a plain value.
    /// </summary>
    public interface IGDEPropertyItemType { GDEItemTypeData itemType { get; set; } }
    public interface IGDEPropertyMoney { int money { get; set; } }
    public interface IGDEPropertyNowcar { string nowcar { get; set; } }
    public interface IGDEPropertyNowimage { GDEItemData nowimage { get; set; } }
    /// <summary>
    /// nowLevel and nowlevel are different names because C# is case-sensitive, so each gets its own
    /// interface. GDEUserDataData's nowlevel matches only IGDEPropertyNowlevel.
    /// </summary>
    public interface IGDEPropertyNowLevel { int nowLevel { get; set; } }
    public interface IGDEPropertyNowlevel { int nowlevel { get; set; } }
    public interface IGDEPropertyNowpaint { GDEItemData nowpaint { get; set; } }
    public interface IGDEPropertyNowStars { int nowStars { get; set; } }
    public interface IGDEPropertyNowwheel { GDEItemData nowwheel { get; set; } }
    public interface IGDEPropertyPaint_list { List<GDEItemData> paint_list { get; set; } }
    /// <summary>
    /// Color is UnityEngine's type, the reason this file imports UnityEngine.
    /// </summary>
    public interface IGDEPropertyPaintcolor { Color paintcolor { get; set; } }
    public interface IGDEPropertyProbability { float probability { get; set; } }
    public interface IGDEPropertyPurchaseId { string purchaseId { get; set; } }
    public interface IGDEPropertyRepeatability { int repeatability { get; set; } }
    public interface IGDEPropertyResouce { string resouce { get; set; } }
    public interface IGDEPropertySpeed { float speed { get; set; } }
    public interface IGDEPropertySpeedAdd { float speedAdd { get; set; } }
    public interface IGDEPropertyTempimage { GDEItemData tempimage { get; set; } }
    public interface IGDEPropertyTemppaint { GDEItemData temppaint { get; set; } }
    public interface IGDEPropertyTempwheel { GDEItemData tempwheel { get; set; } }
    public interface IGDEPropertyToshow { string toshow { get; set; } }
    public interface IGDEPropertyTypeName { string TypeName { get; set; } }
    public interface IGDEPropertyUnLockItem { GDEUnLockItemData unLockItem { get; set; } }
    public interface IGDEPropertyUnlockType { GDEUnlockTypeData unlockType { get; set; } }
    public interface IGDEPropertyUpDateMoney { int upDateMoney { get; set; } }
    public interface IGDEPropertyUsd { string usd { get; set; } }
    public interface IGDEPropertyWheel_list { List<GDEItemData> wheel_list { get; set; } }
}
