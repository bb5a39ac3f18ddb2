using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One unlock method ("Coin", "Dollar", "WatchAd", "Gift", ...). The row key is the method name,
    /// and the record holds no other field.
    /// </summary>
    [System.Serializable]
    public class GDEUnlockTypeData : IGDEData
    {
        public GDEUnlockTypeData()
        {
            _key = string.Empty;
        }
        
        public GDEUnlockTypeData( string key )
        {
            _key = key;
        }


        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            LoadFromSavedData( dataKey );
        }
            
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
        }

        
        /// <summary>
        /// Nothing of this record is saved, so this only reloads it from the table.
        /// </summary>
        public void ResetAll()
        {
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            LoadFromDict( _key, dict );
        }
    }
}
