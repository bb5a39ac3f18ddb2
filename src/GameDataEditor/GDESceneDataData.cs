using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One driving scene, "scene1" to "scene4". The row key is the scene name, and the record holds no
    /// other field.
    /// </summary>
    [System.Serializable]
    public class GDESceneDataData : IGDEData
    {
        public GDESceneDataData()
        {
            _key = string.Empty;
        }
        
        public GDESceneDataData( string key )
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
