/*
 * Describes one buyable or winnable item and keeps every change in saved data. Its nine fields are
 * two nested records (item type and unlock type), two ints and five strings. Each field has a
 * table column name that doubles as the suffix of its saved key. LoadFromDict sets the record key,
 * copies the table row and then calls LoadFromSavedData to lay saved values over it. Setters save
 * only changed values, each per-field Reset clears one saved entry and rereads that column, and
 * ResetAll clears all nine before a full reload.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// Something that can be bought or won: its item type, how it unlocks, its prices (coin in game
    /// cash, usd as the shown real-money price, purchaseId for billing), its text and icon, and the
    /// stock left in goodCount (-1 unlimited, 0 sold out). firstPurchaseUnlock names the "_FirstPurchase"
    /// twin sold along with it, or is empty.
    /// </summary>
    [System.Serializable]
    public class GDEUnLockItemData : IGDEData, IGDEPropertyCoin, IGDEPropertyFirstPurchaseIcon, IGDEPropertyFirstPurchaseUnlock, IGDEPropertyGoodCount, IGDEPropertyInfo, IGDEPropertyItemType, IGDEPropertyPurchaseId, IGDEPropertyUnlockType, IGDEPropertyUsd
    {
/// <summary>
/// This nested record for the item's type is loaded through the custom-record calls, like
/// _unlockType.
/// </summary>
[SerializeField]
GDEItemTypeData _itemType;

[SerializeField]
GDEUnlockTypeData _unlockType;

[SerializeField]
int _coin;

/// <summary>
/// The price is kept as text, so it is never parsed or computed here.
/// </summary>
[SerializeField]
string _usd;

[SerializeField]
string _purchaseId;

[SerializeField]
string _info;

[SerializeField]
string _firstPurchaseIcon;

/// <summary>
/// The setter accepts and saves any int, so nothing here keeps the stock within -1 and up.
/// </summary>
[SerializeField]
int _goodCount;

/// <summary>
/// This is stored as a key string, not a nested record, so the twin is not loaded along with this
/// one.
/// </summary>
[SerializeField]
string _firstPurchaseUnlock;

        /// <summary>
        /// With an empty key, a change to coin would be saved under "_coin" until LoadFromDict or
        /// LoadFromSavedData sets a key.
        /// </summary>
        public GDEUnLockItemData()
        {
            _key = string.Empty;
        }
        
        public GDEUnLockItemData( string key )
        {
            _key = key;
        }

        /// <summary>
        /// Each name is both the table column read by LoadFromDict and the suffix after "_" in the
        /// saved key, so changing one moves both lookups at once.
        /// </summary>
        static string itemTypeKey = "itemType";
        static string unlockTypeKey = "unlockType";
        static string coinKey = "coin";
        static string usdKey = "usd";
        static string purchaseIdKey = "purchaseId";
        static string infoKey = "info";
        static string firstPurchaseIconKey = "firstPurchaseIcon";
        static string goodCountKey = "goodCount";
        static string firstPurchaseUnlockKey = "firstPurchaseUnlock";

        public GDEItemTypeData itemType
        {
            get
            {
                return _itemType;
            }
            set
            {
                // Only a different value is stored and saved; setting the same one does nothing.
                if( _itemType != value )
                {
                    _itemType = value;
                    GDEDataManager.SetCustom( _key + "_" +  itemTypeKey, _itemType );
                }
            }
        }

        public GDEUnlockTypeData unlockType
        {
            get
            {
                return _unlockType;
            }
            set
            {
                if( _unlockType != value )
                {
                    _unlockType = value;
                    GDEDataManager.SetCustom( _key + "_" +  unlockTypeKey, _unlockType );
                }
            }
        }

        public int coin
        {
            get
            {
                return _coin;
            }
            set
            {
                if( _coin != value )
                {
                    _coin = value;
                    // For a record keyed "itemA", a new coin value is saved under "itemA_coin".
                    GDEDataManager.SetInt( _key + "_" +  coinKey, _coin );
                }
            }
        }

        public string usd
        {
            get
            {
                return _usd;
            }
            set
            {
                // Strings compared with != are compared by text in C#, so an equal copy does not
                // trigger a save.
                if( _usd != value )
                {
                    _usd = value;
                    GDEDataManager.SetString( _key + "_" +  usdKey, _usd );
                }
            }
        }

        public string purchaseId
        {
            get
            {
                return _purchaseId;
            }
            set
            {
                if( _purchaseId != value )
                {
                    _purchaseId = value;
                    GDEDataManager.SetString( _key + "_" +  purchaseIdKey, _purchaseId );
                }
            }
        }

        public string info
        {
            get
            {
                return _info;
            }
            set
            {
                if( _info != value )
                {
                    _info = value;
                    GDEDataManager.SetString( _key + "_" +  infoKey, _info );
                }
            }
        }

        public string firstPurchaseIcon
        {
            get
            {
                return _firstPurchaseIcon;
            }
            set
            {
                if( _firstPurchaseIcon != value )
                {
                    _firstPurchaseIcon = value;
                    GDEDataManager.SetString( _key + "_" +  firstPurchaseIconKey, _firstPurchaseIcon );
                }
            }
        }

        public int goodCount
        {
            get
            {
                return _goodCount;
            }
            set
            {
                // Changing the stock, for example from 3 to 2, saves at once under this record's
                // key plus "_goodCount".
                if( _goodCount != value )
                {
                    _goodCount = value;
                    GDEDataManager.SetInt( _key + "_" +  goodCountKey, _goodCount );
                }
            }
        }

        public string firstPurchaseUnlock
        {
            get
            {
                return _firstPurchaseUnlock;
            }
            set
            {
                if( _firstPurchaseUnlock != value )
                {
                    _firstPurchaseUnlock = value;
                    GDEDataManager.SetString( _key + "_" +  firstPurchaseUnlockKey, _firstPurchaseUnlock );
                }
            }
        }


        /// <summary>
        /// Table defaults are read first, then LoadFromSavedData overrides them. itemType and
        /// unlockType hold row keys in the table and are built from those rows.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            // A missing row leaves every field as it was and applies saved values only, with those
            // fields as fallbacks.
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }

            // The TryGet calls write into the backing fields directly, so loading never goes
            // through the setters and never saves anything back.
            DictionaryExtensions.TryGetCustom(dict, itemTypeKey, out _itemType);
            DictionaryExtensions.TryGetCustom(dict, unlockTypeKey, out _unlockType);
            DictionaryExtensions.TryGetInt(dict, coinKey, out _coin);
            DictionaryExtensions.TryGetString(dict, usdKey, out _usd);
            DictionaryExtensions.TryGetString(dict, purchaseIdKey, out _purchaseId);
            DictionaryExtensions.TryGetString(dict, infoKey, out _info);
            DictionaryExtensions.TryGetString(dict, firstPurchaseIconKey, out _firstPurchaseIcon);
            DictionaryExtensions.TryGetInt(dict, goodCountKey, out _goodCount);
            DictionaryExtensions.TryGetString(dict, firstPurchaseUnlockKey, out _firstPurchaseUnlock);

            LoadFromSavedData( dataKey );
        }
            
        /// <summary>
        /// This can be called alone, without a table row, and then only saved entries change the
        /// fields.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;

            // Each read passes the field's current value as the fallback, so a field with no saved
            // entry keeps the table value just loaded.
            _itemType = GDEDataManager.GetCustom( _key + "_" +  itemTypeKey, _itemType );
            _unlockType = GDEDataManager.GetCustom( _key + "_" +  unlockTypeKey, _unlockType );
            _coin = GDEDataManager.GetInt( _key + "_" +  coinKey, _coin );
            _usd = GDEDataManager.GetString( _key + "_" +  usdKey, _usd );
            _purchaseId = GDEDataManager.GetString( _key + "_" +  purchaseIdKey, _purchaseId );
            _info = GDEDataManager.GetString( _key + "_" +  infoKey, _info );
            _firstPurchaseIcon = GDEDataManager.GetString( _key + "_" +  firstPurchaseIconKey, _firstPurchaseIcon );
            // If the table has goodCount -1 and a saved "<key>_goodCount" holds 0, this line
            // leaves 0, so saved stock wins over the table.
            _goodCount = GDEDataManager.GetInt( _key + "_" +  goodCountKey, _goodCount );
            _firstPurchaseUnlock = GDEDataManager.GetString( _key + "_" +  firstPurchaseUnlockKey, _firstPurchaseUnlock );

        }



        public void Reset_itemType()
        {
            // The saved entry is cleared first, so a later LoadFromSavedData will not bring the
            // old value back.
            GDEDataManager.ResetToDefault( _key, itemTypeKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            // Only itemType is reread from the table; the other eight fields keep their current
            // values.
            DictionaryExtensions.TryGetCustom(dict, itemTypeKey, out _itemType);
        }

        public void Reset_unlockType()
        {
            GDEDataManager.ResetToDefault( _key, unlockTypeKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustom(dict, unlockTypeKey, out _unlockType);
        }

        public void Reset_coin()
        {
            GDEDataManager.ResetToDefault( _key, coinKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetInt(dict, coinKey, out _coin);
        }

        public void Reset_usd()
        {
            GDEDataManager.ResetToDefault( _key, usdKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetString(dict, usdKey, out _usd);
        }

        public void Reset_purchaseId()
        {
            GDEDataManager.ResetToDefault( _key, purchaseIdKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetString(dict, purchaseIdKey, out _purchaseId);
        }

        public void Reset_info()
        {
            GDEDataManager.ResetToDefault( _key, infoKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetString(dict, infoKey, out _info);
        }

        public void Reset_firstPurchaseIcon()
        {
            GDEDataManager.ResetToDefault( _key, firstPurchaseIconKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetString(dict, firstPurchaseIconKey, out _firstPurchaseIcon);
        }

        public void Reset_goodCount()
        {
            GDEDataManager.ResetToDefault( _key, goodCountKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            // With table goodCount -1 and a saved 0, this returns the field to -1.
            DictionaryExtensions.TryGetInt(dict, goodCountKey, out _goodCount);
        }

        public void Reset_firstPurchaseUnlock()
        {
            GDEDataManager.ResetToDefault( _key, firstPurchaseUnlockKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetString(dict, firstPurchaseUnlockKey, out _firstPurchaseUnlock);
        }

        
        /// <summary>
        /// Every saved entry is cleared before the reload, so the fields return to the table defaults.
        /// </summary>
        public void ResetAll()
        {
            // All nine entries must be cleared before LoadFromDict, whose closing
            // LoadFromSavedData would otherwise restore them. A column added to the class needs a
            // line here, in LoadFromDict, in LoadFromSavedData and in its own Reset.
            GDEDataManager.ResetToDefault( _key, itemTypeKey  );
            GDEDataManager.ResetToDefault( _key, unlockTypeKey  );
            GDEDataManager.ResetToDefault( _key, coinKey  );
            GDEDataManager.ResetToDefault( _key, usdKey  );
            GDEDataManager.ResetToDefault( _key, purchaseIdKey  );
            GDEDataManager.ResetToDefault( _key, infoKey  );
            GDEDataManager.ResetToDefault( _key, firstPurchaseIconKey  );
            GDEDataManager.ResetToDefault( _key, goodCountKey  );
            GDEDataManager.ResetToDefault( _key, firstPurchaseUnlockKey  );


            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            // The reload also sets _key again from itself and rebuilds the nested records from the
            // table row.
            LoadFromDict( _key, dict );
        }
    }
}
