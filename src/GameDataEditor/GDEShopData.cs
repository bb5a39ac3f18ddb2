using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One cash pack of the shop, "pack1" to "pack5": the unlock item holding its cash amount (info),
    /// price (usd) and billing id (purchaseId).
    /// </summary>
    [System.Serializable]
    public class GDEShopData : IGDEData, IGDEPropertyUnLockItem
    {
[SerializeField]
GDEUnLockItemData _unLockItem;

        public GDEShopData()
        {
            _key = string.Empty;
        }
        
        public GDEShopData( string key )
        {
            _key = key;
        }

        static string unLockItemKey = "unLockItem";

        public GDEUnLockItemData unLockItem
        {
            get
            {
                return _unLockItem;
            }
            set
            {
                if( _unLockItem != value )
                {
                    _unLockItem = value;
                    GDEDataManager.SetCustom( _key + "_" +  unLockItemKey, _unLockItem );
                }
            }
        }


        /// <summary>
        /// Table defaults are read first, then LoadFromSavedData overrides them.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }

            DictionaryExtensions.TryGetCustom(dict, unLockItemKey, out _unLockItem);

            LoadFromSavedData( dataKey );
        }
            
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;

            _unLockItem = GDEDataManager.GetCustom( _key + "_" +  unLockItemKey, _unLockItem );

        }



        public void Reset_unLockItem()
        {
            GDEDataManager.ResetToDefault( _key, unLockItemKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustom(dict, unLockItemKey, out _unLockItem);
        }

        
        /// <summary>
        /// Every saved entry is cleared before the reload, so the fields return to the table defaults.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, unLockItemKey  );


            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            LoadFromDict( _key, dict );
        }
    }
}
