/*
 * Holds one record's isunlcok, money, resouce, icon and paintcolor values and keeps them in step
 * with GDEDataManager, which stores each under the record key, an underscore and the field name,
 * such as "car1_Paint1_money" for key "car1_Paint1". LoadFromDict takes dictionary values first,
 * then LoadFromSavedData lets saved values override them. The setters write back only on change.
 * The Reset methods have the manager restore defaults and then re-read its dictionary. Set a key,
 * by constructor or a load call, before using the setters, or writes go to a different saved key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// _key, used by every method, is not declared here but inherited from IGDEData, which must be
    /// a class since LoadFromDict and LoadFromSavedData override its members.
    /// </summary>
    [System.Serializable]
    public class GDEItemData : IGDEData, IGDEPropertyIcon, IGDEPropertyIsunlcok, IGDEPropertyMoney, IGDEPropertyPaintcolor, IGDEPropertyResouce
    {
/// <summary>
/// Unity serializes these private fields because of SerializeField; the load and reset methods
/// assign them directly, and only the property setters pass a value on to GDEDataManager.
/// </summary>
[SerializeField]
bool _isunlcok;

[SerializeField]
int _money;

[SerializeField]
string _resouce;

[SerializeField]
string _icon;

[SerializeField]
Color _paintcolor;

        public GDEItemData()
        {
            _key = string.Empty;
        }
        
        public GDEItemData( string key )
        {
            _key = key;
        }

        /// <summary>
        /// These strings are the field part of every saved key and the entry names looked up in the
        /// source dictionary; renaming one means values saved under the old name are no longer
        /// read, and the stored fallback is used instead.
        /// </summary>
        static string isunlcokKey = "isunlcok";
        static string moneyKey = "money";
        static string resouceKey = "resouce";
        static string iconKey = "icon";
        static string paintcolorKey = "paintcolor";

        public bool isunlcok
        {
            get
            {
                return _isunlcok;
            }
            set
            {
                // Skipping equal values means assigning the current value again makes no save
                // call.
                if( _isunlcok != value )
                {
                    _isunlcok = value;
                    GDEDataManager.SetBool( _key + "_" +  isunlcokKey, _isunlcok );
                }
            }
        }

        public int money
        {
            get
            {
                return _money;
            }
            set
            {
                if( _money != value )
                {
                    _money = value;
                    GDEDataManager.SetInt( _key + "_" +  moneyKey, _money );
                }
            }
        }

        public string resouce
        {
            get
            {
                return _resouce;
            }
            set
            {
                if( _resouce != value )
                {
                    _resouce = value;
                    GDEDataManager.SetString( _key + "_" +  resouceKey, _resouce );
                }
            }
        }

        public string icon
        {
            get
            {
                return _icon;
            }
            set
            {
                if( _icon != value )
                {
                    _icon = value;
                    GDEDataManager.SetString( _key + "_" +  iconKey, _icon );
                }
            }
        }

        public Color paintcolor
        {
            get
            {
                return _paintcolor;
            }
            set
            {
                if( _paintcolor != value )
                {
                    _paintcolor = value;
                    // Stored as Color32, so each channel is clamped to 0..1 and kept in 256 steps;
                    // the field holds the exact value until a later load replaces it with the
                    // stored step.
                    GDEDataManager.SetColor( _key + "_" +  paintcolorKey, (Color32)_paintcolor );
                }
            }
        }


        /// <summary>
        /// Dictionary values act as defaults: they go into the fields first, then LoadFromSavedData
        /// overrides any that have saved values. A null dictionary skips to saved data, with the
        /// current field values as fallbacks.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }

            // Each TryGet call writes its out field even when the entry is missing, since C#
            // requires an out argument to be assigned, so a missing entry still replaces the old
            // value with whatever the helper assigns.
            DictionaryExtensions.TryGetBool(dict, isunlcokKey, out _isunlcok);
            DictionaryExtensions.TryGetInt(dict, moneyKey, out _money);
            DictionaryExtensions.TryGetString(dict, resouceKey, out _resouce);
            DictionaryExtensions.TryGetString(dict, iconKey, out _icon);
            DictionaryExtensions.TryGetColor(dict, paintcolorKey, out _paintcolor);

            LoadFromSavedData( dataKey );
        }
            
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;

            // The current field value is passed as the fallback, so a value with nothing saved
            // keeps what LoadFromDict or earlier code put there.
            _isunlcok = GDEDataManager.GetBool( _key + "_" +  isunlcokKey, _isunlcok );
            _money = GDEDataManager.GetInt( _key + "_" +  moneyKey, _money );
            _resouce = GDEDataManager.GetString( _key + "_" +  resouceKey, _resouce );
            _icon = GDEDataManager.GetString( _key + "_" +  iconKey, _icon );
            _paintcolor = (Color)GDEDataManager.GetColor( _key + "_" +  paintcolorKey, (Color32)_paintcolor );

        }



        /// <summary>
        /// Restores only this field's default in the manager and re-reads it from the record's
        /// dictionary; unlike ResetAll, it does not read saved data afterwards.
        /// </summary>
        public void Reset_isunlcok()
        {
            GDEDataManager.ResetToDefault( _key, isunlcokKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetBool(dict, isunlcokKey, out _isunlcok);
        }

        public void Reset_money()
        {
            GDEDataManager.ResetToDefault( _key, moneyKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetInt(dict, moneyKey, out _money);
        }

        public void Reset_resouce()
        {
            GDEDataManager.ResetToDefault( _key, resouceKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetString(dict, resouceKey, out _resouce);
        }

        public void Reset_icon()
        {
            GDEDataManager.ResetToDefault( _key, iconKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetString(dict, iconKey, out _icon);
        }

        public void Reset_paintcolor()
        {
            GDEDataManager.ResetToDefault( _key, paintcolorKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetColor(dict, paintcolorKey, out _paintcolor);
        }

        
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, isunlcokKey  );
            GDEDataManager.ResetToDefault( _key, moneyKey  );
            GDEDataManager.ResetToDefault( _key, resouceKey  );
            GDEDataManager.ResetToDefault( _key, iconKey  );
            GDEDataManager.ResetToDefault( _key, paintcolorKey  );


            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            // LoadFromDict reads the dictionary and then saved data again; if Get gives no
            // dictionary, only saved data is read.
            LoadFromDict( _key, dict );
        }
    }
}
