/*
 * Holds one record's TypeName string and keeps it in step with GDEDataManager under the record key
 * plus "_TypeName". It loads and resets that field the same way GDEItemData handles its five
 * fields: dictionary value first, then any saved value over it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    [System.Serializable]
    public class GDEItemTypeData : IGDEData, IGDEPropertyTypeName
    {
[SerializeField]
        string _TypeName;

        public GDEItemTypeData()
        {
            _key = string.Empty;
        }
        
        public GDEItemTypeData( string key )
        {
            _key = key;
        }

        static string TypeNameKey = "TypeName";


        public string TypeName
        {
            get
            {
                return _TypeName;
            }
            set
            {
                // Setting the current value again makes no save call.
                if( _TypeName != value )
                {
                    _TypeName = value;
                    GDEDataManager.SetString( _key + "_" +  TypeNameKey, _TypeName );
                }
            }
        }


        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }

            // TryGetString must assign its out argument, so a dictionary without TypeName still
            // overwrites the field before saved data is read.
            DictionaryExtensions.TryGetString(dict, TypeNameKey, out _TypeName);

            LoadFromSavedData( dataKey );
        }
            
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;

            _TypeName = GDEDataManager.GetString( _key + "_" +  TypeNameKey, _TypeName );

        }



        public void Reset_TypeName()
        {
            GDEDataManager.ResetToDefault( _key, TypeNameKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetString(dict, TypeNameKey, out _TypeName);
        }

        
        /// <summary>
        /// After the reset, LoadFromDict re-reads the dictionary and then saved data, so any
        /// TypeName still found in saved data is applied over the dictionary value.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, TypeNameKey  );


            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            LoadFromDict( _key, dict );
        }
    }
}
