/*
 * Holds one level's unlock flag and star count, and mirrors each change into saved data under a
 * key built from the record key and the field name. LoadFromDict fills a record by taking the
 * table values and then letting saved values replace them. The setters write back only when a
 * value changes, and the Reset methods clear saved entries and reread the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One level, "level1" to "level40": whether it is unlocked and the stars earned on it. Saved under
    /// "&lt;level key&gt;_&lt;field key&gt;", for example "level2_isunlcok".
    /// </summary>
    [System.Serializable]
    public class GDELevelDataData : IGDEData, IGDEPropertyIsunlcok, IGDEPropertyNowStars
    {
/// <summary>
/// The loaders and Reset methods write these backing fields directly, so none of those paths saves
/// anything.
/// </summary>
[SerializeField]
bool _isunlcok;

[SerializeField]
int _nowStars;

        /// <summary>
        /// With an empty key every save goes under a bare suffix such as "_nowStars", so
        /// LoadFromDict or LoadFromSavedData should set the key before any setter runs.
        /// </summary>
        public GDELevelDataData()
        {
            _key = string.Empty;
        }
        
        public GDELevelDataData( string key )
        {
            _key = key;
        }

        static string isunlcokKey = "isunlcok";
        static string nowStarsKey = "nowStars";

        public bool isunlcok
        {
            get
            {
                return _isunlcok;
            }
            set
            {
                // Assigning the value already held writes nothing to saved data.
                if( _isunlcok != value )
                {
                    _isunlcok = value;
                    GDEDataManager.SetBool( _key + "_" +  isunlcokKey, _isunlcok );
                }
            }
        }

        public int nowStars
        {
            get
            {
                return _nowStars;
            }
            set
            {
                if( _nowStars != value )
                {
                    _nowStars = value;
                    GDEDataManager.SetInt( _key + "_" +  nowStarsKey, _nowStars );
                }
            }
        }


        /// <summary>
        /// Table defaults are read first, then LoadFromSavedData overrides them.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            // Without a table row, only saved values are applied, and they fall back on whatever
            // the fields already held.
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }

            DictionaryExtensions.TryGetBool(dict, isunlcokKey, out _isunlcok);
            DictionaryExtensions.TryGetInt(dict, nowStarsKey, out _nowStars);

            LoadFromSavedData( dataKey );
        }
            
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;

            // The current field value is passed as the fallback: with table nowStars 0 and a saved
            // "level2_nowStars" of 3, the field ends at 3.
            _isunlcok = GDEDataManager.GetBool( _key + "_" +  isunlcokKey, _isunlcok );
            _nowStars = GDEDataManager.GetInt( _key + "_" +  nowStarsKey, _nowStars );

        }



        public void Reset_isunlcok()
        {
            GDEDataManager.ResetToDefault( _key, isunlcokKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            // Only this field is reread from the table; the other field keeps its current value.
            DictionaryExtensions.TryGetBool(dict, isunlcokKey, out _isunlcok);
        }

        public void Reset_nowStars()
        {
            GDEDataManager.ResetToDefault( _key, nowStarsKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetInt(dict, nowStarsKey, out _nowStars);
        }

        
        /// <summary>
        /// Every saved entry is cleared before the reload, so the fields return to the table defaults.
        /// </summary>
        public void ResetAll()
        {
            // Clearing must come before the reload, because LoadFromDict ends in
            // LoadFromSavedData, which would otherwise restore the old saved values.
            GDEDataManager.ResetToDefault( _key, isunlcokKey  );
            GDEDataManager.ResetToDefault( _key, nowStarsKey  );


            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            LoadFromDict( _key, dict );
        }
    }
}
