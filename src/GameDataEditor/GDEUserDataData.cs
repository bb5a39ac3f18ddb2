/*
 * Keeps the player's record in memory and mirrors each change to saved storage through
 * GDEDataManager. Loading reads the table row first and then lets a saved value for each field
 * take over. Each setter writes back only when the value actually changes. Reset_ methods and
 * ResetAll clear saved entries and pull values back from the table row. A key must be set, by the
 * keyed constructor or by a load, before any setter is used, because _key prefixes every saved
 * key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// The single player record (row "UserData"): cash, gold, the level and car being played and the
    /// star count that unlocks free mode. Saved under "UserData_&lt;field key&gt;", for example
    /// "UserData_money".
    /// </summary>
    [System.Serializable]
    public class GDEUserDataData : IGDEData, IGDEPropertyFreeModeUnockStarNumber, IGDEPropertyGold, IGDEPropertyMoney, IGDEPropertyNowcar, IGDEPropertyNowlevel
    {
/// <summary>
/// Private backing fields hold the live values; [SerializeField] lets Unity serialize them even
/// though they are private.
/// </summary>
[SerializeField]
int _money;

[SerializeField]
int _gold;

[SerializeField]
int _nowlevel;

[SerializeField]
string _nowcar;

[SerializeField]
int _FreeModeUnockStarNumber;

        public GDEUserDataData()
        {
            _key = string.Empty;
        }
        
        public GDEUserDataData( string key )
        {
            _key = key;
        }

        /// <summary>
        /// These names are shared by the table row and the saved keys: each field is read from the
        /// row under this name and saved as _key + "_" + name. Renaming one means values saved
        /// under the old name are no longer read.
        /// </summary>
        static string moneyKey = "money";
        static string goldKey = "gold";
        static string nowlevelKey = "nowlevel";
        static string nowcarKey = "nowcar";
        static string FreeModeUnockStarNumberKey = "FreeModeUnockStarNumber";

        public int money
        {
            get
            {
                return _money;
            }
            set
            {
                // Storage is written only on a change, so setting money from 500 to 500 again
                // makes no storage call.
                if( _money != value )
                {
                    _money = value;
                    GDEDataManager.SetInt( _key + "_" +  moneyKey, _money );
                }
            }
        }

        public int gold
        {
            get
            {
                return _gold;
            }
            set
            {
                if( _gold != value )
                {
                    _gold = value;
                    GDEDataManager.SetInt( _key + "_" +  goldKey, _gold );
                }
            }
        }

        public int nowlevel
        {
            get
            {
                return _nowlevel;
            }
            set
            {
                if( _nowlevel != value )
                {
                    _nowlevel = value;
                    GDEDataManager.SetInt( _key + "_" +  nowlevelKey, _nowlevel );
                }
            }
        }

        public string nowcar
        {
            get
            {
                return _nowcar;
            }
            set
            {
                // In C#, != on strings compares their contents, so assigning an equal string that
                // was built elsewhere does not save again.
                if( _nowcar != value )
                {
                    _nowcar = value;
                    GDEDataManager.SetString( _key + "_" +  nowcarKey, _nowcar );
                }
            }
        }

        public int FreeModeUnockStarNumber
        {
            get
            {
                return _FreeModeUnockStarNumber;
            }
            set
            {
                if( _FreeModeUnockStarNumber != value )
                {
                    _FreeModeUnockStarNumber = value;
                    GDEDataManager.SetInt( _key + "_" +  FreeModeUnockStarNumberKey, _FreeModeUnockStarNumber );
                }
            }
        }


        /// <summary>
        /// Table defaults are read first, then LoadFromSavedData overrides them.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            // When there is no table row, the fields keep what they already hold (0, or null for
            // nowcar, after construction), and only saved values are applied.
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }

            // Each TryGet writes straight into a backing field rather than through its property,
            // so loading never triggers the setters' saves.
            DictionaryExtensions.TryGetInt(dict, moneyKey, out _money);
            DictionaryExtensions.TryGetInt(dict, goldKey, out _gold);
            DictionaryExtensions.TryGetInt(dict, nowlevelKey, out _nowlevel);
            DictionaryExtensions.TryGetString(dict, nowcarKey, out _nowcar);
            DictionaryExtensions.TryGetInt(dict, FreeModeUnockStarNumberKey, out _FreeModeUnockStarNumber);

            LoadFromSavedData( dataKey );
        }
            
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;

            // Each read passes the field's current value as the default. Reached through
            // LoadFromDict, that value is the table value, so a row money of 100 with a saved 250
            // leaves money at 250.
            _money = GDEDataManager.GetInt( _key + "_" +  moneyKey, _money );
            _gold = GDEDataManager.GetInt( _key + "_" +  goldKey, _gold );
            _nowlevel = GDEDataManager.GetInt( _key + "_" +  nowlevelKey, _nowlevel );
            _nowcar = GDEDataManager.GetString( _key + "_" +  nowcarKey, _nowcar );
            _FreeModeUnockStarNumber = GDEDataManager.GetInt( _key + "_" +  FreeModeUnockStarNumberKey, _FreeModeUnockStarNumber );

        }



        public void Reset_money()
        {
            // Only this one field's saved entry is cleared, and only this column is re-read from
            // the table row; the other fields and their saved values stay as they are.
            GDEDataManager.ResetToDefault( _key, moneyKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetInt(dict, moneyKey, out _money);
        }

        public void Reset_gold()
        {
            GDEDataManager.ResetToDefault( _key, goldKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetInt(dict, goldKey, out _gold);
        }

        public void Reset_nowlevel()
        {
            GDEDataManager.ResetToDefault( _key, nowlevelKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetInt(dict, nowlevelKey, out _nowlevel);
        }

        public void Reset_nowcar()
        {
            GDEDataManager.ResetToDefault( _key, nowcarKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            // Same steps as the integer resets, but the column is read as a string.
            DictionaryExtensions.TryGetString(dict, nowcarKey, out _nowcar);
        }

        public void Reset_FreeModeUnockStarNumber()
        {
            GDEDataManager.ResetToDefault( _key, FreeModeUnockStarNumberKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetInt(dict, FreeModeUnockStarNumberKey, out _FreeModeUnockStarNumber);
        }

        
        /// <summary>
        /// Every saved entry is cleared before the reload, so the fields return to the table defaults.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault( _key, moneyKey  );
            GDEDataManager.ResetToDefault( _key, goldKey  );
            GDEDataManager.ResetToDefault( _key, nowlevelKey  );
            GDEDataManager.ResetToDefault( _key, nowcarKey  );
            GDEDataManager.ResetToDefault( _key, FreeModeUnockStarNumberKey  );


            // The row is fetched again, and LoadFromDict re-runs LoadFromSavedData after reading
            // it, so all five fields are refreshed in one pass.
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            LoadFromDict( _key, dict );
        }
    }
}
