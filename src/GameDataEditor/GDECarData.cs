/*
 * Keeps one car's record: every value lives in a private field, and each setter writes a changed
 * value straight to saved data under the car's key. LoadFromDict builds the record from the car's
 * table row and then lays saved values over it through LoadFromSavedData, so a load must come
 * before any setter is used. The Reset_ methods put one field back to its table value, and
 * ResetAll does this for every field and reloads the whole record. Getters only return the field,
 * so a value is as fresh as the last load, set or reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One car: its unlock state and price (unLockItem), its upgrade level and driving stats, and its
    /// paint, wheel and image items. nowpaint/nowwheel/nowimage are the parts shown, which may be a
    /// locked preview; temppaint/tempwheel/tempimage are the last unlocked parts. Each field is saved
    /// under "&lt;car key&gt;_&lt;field key&gt;", for example "car1_nowLevel"; an item field is saved as
    /// the key of the item row it holds.
    /// </summary>
    [System.Serializable]
    public class GDECarData : IGDEData, IGDEPropertyFullUpdatekey, IGDEPropertyHandl, IGDEPropertyHandlAdd, IGDEPropertyImage_list, IGDEPropertyIsunlcok, IGDEPropertyNowLevel, IGDEPropertyNowimage, IGDEPropertyNowpaint, IGDEPropertyNowwheel, IGDEPropertyPaint_list, IGDEPropertySpeed, IGDEPropertySpeedAdd, IGDEPropertyTempimage, IGDEPropertyTemppaint, IGDEPropertyTempwheel, IGDEPropertyToshow, IGDEPropertyUnLockItem, IGDEPropertyUpDateMoney, IGDEPropertyWheel_list
    {
/// <summary>
/// The private fields hold the current values. LoadFromDict, LoadFromSavedData and the Reset_
/// methods write them directly, bypassing the setters, so none of those paths writes anything back
/// to saved data.
/// </summary>
[SerializeField]
bool _isunlcok;

[SerializeField]
string _toshow;

[SerializeField]
int _nowLevel;

[SerializeField]
int _upDateMoney;

[SerializeField]
float _speed;

[SerializeField]
float _speedAdd;

[SerializeField]
float _handl;

[SerializeField]
float _handlAdd;

[SerializeField]
string _fullUpdatekey;

[SerializeField]
GDEUnLockItemData _unLockItem;

[SerializeField]
GDEItemData _nowpaint;

[SerializeField]
GDEItemData _nowwheel;

[SerializeField]
GDEItemData _nowimage;

[SerializeField]
GDEItemData _temppaint;

[SerializeField]
GDEItemData _tempwheel;

[SerializeField]
GDEItemData _tempimage;

/// <summary>
/// The three lists are saved as whole lists through SetCustomList, and only when a setter receives
/// a different list object.
/// </summary>
[SerializeField]
List<GDEItemData> _paint_list;

[SerializeField]
List<GDEItemData> _wheel_list;

[SerializeField]
List<GDEItemData> _image_list;

        /// <summary>
        /// The key stays empty until LoadFromDict or LoadFromSavedData sets it. Every saved key is
        /// built from it, so loading has to come before any setter is used.
        /// </summary>
        public GDECarData()
        {
            _key = string.Empty;
        }
        
        /// <summary>
        /// Sets only the key and loads nothing. Every field keeps its type default (false, 0 or
        /// null) until LoadFromDict or LoadFromSavedData runs.
        /// </summary>
        public GDECarData( string key )
        {
            _key = key;
        }

        /// <summary>
        /// Each name is used twice: as the column looked up in the table row, and as the suffix of
        /// the saved key. If a name changes, the table column no longer matches, and values saved
        /// under the old name are no longer read.
        /// </summary>
        static string isunlcokKey = "isunlcok";
        static string toshowKey = "toshow";
        static string nowLevelKey = "nowLevel";
        static string upDateMoneyKey = "upDateMoney";
        static string speedKey = "speed";
        static string speedAddKey = "speedAdd";
        static string handlKey = "handl";
        static string handlAddKey = "handlAdd";
        static string fullUpdatekeyKey = "fullUpdatekey";
        static string unLockItemKey = "unLockItem";
        static string nowpaintKey = "nowpaint";
        static string nowwheelKey = "nowwheel";
        static string nowimageKey = "nowimage";
        static string temppaintKey = "temppaint";
        static string tempwheelKey = "tempwheel";
        static string tempimageKey = "tempimage";
        static string paint_listKey = "paint_list";
        static string wheel_listKey = "wheel_list";
        static string image_listKey = "image_list";

        /// <summary>
        /// Each setter writes only when the new value differs from the stored one, so setting the
        /// same value again saves nothing. The save key joins the car key, an underscore and the
        /// field name.
        /// </summary>
        public bool isunlcok
        {
            get
            {
                return _isunlcok;
            }
            set
            {
                if( _isunlcok != value )
                {
                    _isunlcok = value;
                    GDEDataManager.SetBool( _key + "_" +  isunlcokKey, _isunlcok );
                }
            }
        }

        public string toshow
        {
            get
            {
                return _toshow;
            }
            set
            {
                if( _toshow != value )
                {
                    _toshow = value;
                    GDEDataManager.SetString( _key + "_" +  toshowKey, _toshow );
                }
            }
        }

        /// <summary>
        /// Worked case for car key "car1": with nowLevel at 2, setting 2 writes nothing, while
        /// setting 3 stores 3 and saves it under "car1_nowLevel".
        /// </summary>
        public int nowLevel
        {
            get
            {
                return _nowLevel;
            }
            set
            {
                if( _nowLevel != value )
                {
                    _nowLevel = value;
                    GDEDataManager.SetInt( _key + "_" +  nowLevelKey, _nowLevel );
                }
            }
        }

        public int upDateMoney
        {
            get
            {
                return _upDateMoney;
            }
            set
            {
                if( _upDateMoney != value )
                {
                    _upDateMoney = value;
                    GDEDataManager.SetInt( _key + "_" +  upDateMoneyKey, _upDateMoney );
                }
            }
        }

        /// <summary>
        /// Floats are compared exactly, so a value off by any fraction counts as a change and is
        /// saved.
        /// </summary>
        public float speed
        {
            get
            {
                return _speed;
            }
            set
            {
                if( _speed != value )
                {
                    _speed = value;
                    GDEDataManager.SetFloat( _key + "_" +  speedKey, _speed );
                }
            }
        }

        public float speedAdd
        {
            get
            {
                return _speedAdd;
            }
            set
            {
                if( _speedAdd != value )
                {
                    _speedAdd = value;
                    GDEDataManager.SetFloat( _key + "_" +  speedAddKey, _speedAdd );
                }
            }
        }

        public float handl
        {
            get
            {
                return _handl;
            }
            set
            {
                if( _handl != value )
                {
                    _handl = value;
                    GDEDataManager.SetFloat( _key + "_" +  handlKey, _handl );
                }
            }
        }

        public float handlAdd
        {
            get
            {
                return _handlAdd;
            }
            set
            {
                if( _handlAdd != value )
                {
                    _handlAdd = value;
                    GDEDataManager.SetFloat( _key + "_" +  handlAddKey, _handlAdd );
                }
            }
        }

        public string fullUpdatekey
        {
            get
            {
                return _fullUpdatekey;
            }
            set
            {
                if( _fullUpdatekey != value )
                {
                    _fullUpdatekey = value;
                    GDEDataManager.SetString( _key + "_" +  fullUpdatekeyKey, _fullUpdatekey );
                }
            }
        }

        /// <summary>
        /// The unlock item is compared by reference, like the paint, wheel and image fields, so a
        /// different object for the same row is still saved.
        /// </summary>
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

        public GDEItemData nowpaint
        {
            get
            {
                return _nowpaint;
            }
            set
            {
                // Compares references, so any other item object is saved, even one for the same row.
                if( _nowpaint != value )
                {
                    _nowpaint = value;
                    GDEDataManager.SetCustom( _key + "_" +  nowpaintKey, _nowpaint );
                }
            }
        }

        public GDEItemData nowwheel
        {
            get
            {
                return _nowwheel;
            }
            set
            {
                if( _nowwheel != value )
                {
                    _nowwheel = value;
                    GDEDataManager.SetCustom( _key + "_" +  nowwheelKey, _nowwheel );
                }
            }
        }

        public GDEItemData nowimage
        {
            get
            {
                return _nowimage;
            }
            set
            {
                if( _nowimage != value )
                {
                    _nowimage = value;
                    GDEDataManager.SetCustom( _key + "_" +  nowimageKey, _nowimage );
                }
            }
        }

        public GDEItemData temppaint
        {
            get
            {
                return _temppaint;
            }
            set
            {
                if( _temppaint != value )
                {
                    _temppaint = value;
                    GDEDataManager.SetCustom( _key + "_" +  temppaintKey, _temppaint );
                }
            }
        }

        public GDEItemData tempwheel
        {
            get
            {
                return _tempwheel;
            }
            set
            {
                if( _tempwheel != value )
                {
                    _tempwheel = value;
                    GDEDataManager.SetCustom( _key + "_" +  tempwheelKey, _tempwheel );
                }
            }
        }

        public GDEItemData tempimage
        {
            get
            {
                return _tempimage;
            }
            set
            {
                if( _tempimage != value )
                {
                    _tempimage = value;
                    GDEDataManager.SetCustom( _key + "_" +  tempimageKey, _tempimage );
                }
            }
        }

        /// <summary>
        /// Adding, removing or editing items in the list it already holds does not go through this
        /// setter, so nothing is saved for those changes.
        /// </summary>
        public List<GDEItemData> paint_list
        {
            get
            {
                return _paint_list;
            }
            set
            {
                if( _paint_list != value )
                {
                    _paint_list = value;
                    GDEDataManager.SetCustomList( _key + "_" +  paint_listKey, _paint_list );
                }
            }
        }

        public List<GDEItemData> wheel_list
        {
            get
            {
                return _wheel_list;
            }
            set
            {
                if( _wheel_list != value )
                {
                    _wheel_list = value;
                    GDEDataManager.SetCustomList( _key + "_" +  wheel_listKey, _wheel_list );
                }
            }
        }

        public List<GDEItemData> image_list
        {
            get
            {
                return _image_list;
            }
            set
            {
                if( _image_list != value )
                {
                    _image_list = value;
                    GDEDataManager.SetCustomList( _key + "_" +  image_listKey, _image_list );
                }
            }
        }


        /// <summary>
        /// Table defaults are read first, then LoadFromSavedData overrides them. Item fields hold
        /// row keys in the table and are built from those rows, so each load makes new item objects.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict)
        {
            // The key is set before anything else, so it is correct on both paths below, including
            // the early return.
            _key = dataKey;

            // With no table row, only saved values are applied. Any field with nothing saved keeps
            // the value it already held, for example the type defaults after the keyed
            // constructor.
            if (dict == null)
            {
                LoadFromSavedData( dataKey );
                return;
            }

            // Each line fills only its own field from the same row, so their order does not
            // matter. Scalar values are read under the bare field name, with no car prefix.
            DictionaryExtensions.TryGetBool(dict, isunlcokKey, out _isunlcok);
            DictionaryExtensions.TryGetString(dict, toshowKey, out _toshow);
            DictionaryExtensions.TryGetInt(dict, nowLevelKey, out _nowLevel);
            DictionaryExtensions.TryGetInt(dict, upDateMoneyKey, out _upDateMoney);
            DictionaryExtensions.TryGetFloat(dict, speedKey, out _speed);
            DictionaryExtensions.TryGetFloat(dict, speedAddKey, out _speedAdd);
            DictionaryExtensions.TryGetFloat(dict, handlKey, out _handl);
            DictionaryExtensions.TryGetFloat(dict, handlAddKey, out _handlAdd);
            DictionaryExtensions.TryGetString(dict, fullUpdatekeyKey, out _fullUpdatekey);
            DictionaryExtensions.TryGetCustom(dict, unLockItemKey, out _unLockItem);
            DictionaryExtensions.TryGetCustom(dict, nowpaintKey, out _nowpaint);
            DictionaryExtensions.TryGetCustom(dict, nowwheelKey, out _nowwheel);
            DictionaryExtensions.TryGetCustom(dict, nowimageKey, out _nowimage);
            DictionaryExtensions.TryGetCustom(dict, temppaintKey, out _temppaint);
            DictionaryExtensions.TryGetCustom(dict, tempwheelKey, out _tempwheel);
            DictionaryExtensions.TryGetCustom(dict, tempimageKey, out _tempimage);
            DictionaryExtensions.TryGetCustomList(dict, paint_listKey, out _paint_list);
            DictionaryExtensions.TryGetCustomList(dict, wheel_listKey, out _wheel_list);
            DictionaryExtensions.TryGetCustomList(dict, image_listKey, out _image_list);

            // Runs last so that saved values override table values. Example: the table gives
            // nowLevel 0 and "car1_nowLevel" holds 3, so the car loads with level 3.
            LoadFromSavedData( dataKey );
        }
            
        /// <summary>
        /// An item field with a saved row key is rebuilt from that row; with none it keeps its value.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            // The key is set again here because this method is also called on its own, without
            // LoadFromDict.
            _key = dataKey;

            // Each read passes the current field as its fallback, so a field with nothing saved
            // keeps the value LoadFromDict just read from the table.
            _isunlcok = GDEDataManager.GetBool( _key + "_" +  isunlcokKey, _isunlcok );
            _toshow = GDEDataManager.GetString( _key + "_" +  toshowKey, _toshow );
            _nowLevel = GDEDataManager.GetInt( _key + "_" +  nowLevelKey, _nowLevel );
            _upDateMoney = GDEDataManager.GetInt( _key + "_" +  upDateMoneyKey, _upDateMoney );
            _speed = GDEDataManager.GetFloat( _key + "_" +  speedKey, _speed );
            _speedAdd = GDEDataManager.GetFloat( _key + "_" +  speedAddKey, _speedAdd );
            _handl = GDEDataManager.GetFloat( _key + "_" +  handlKey, _handl );
            _handlAdd = GDEDataManager.GetFloat( _key + "_" +  handlAddKey, _handlAdd );
            _fullUpdatekey = GDEDataManager.GetString( _key + "_" +  fullUpdatekeyKey, _fullUpdatekey );
            // The unlock item and the shown and fallback parts are read back from their saved row
            // keys. Where a field is rebuilt, objects taken from this car before the reload are no
            // longer the ones it holds, and the reference-comparing setters treat them as
            // different.
            _unLockItem = GDEDataManager.GetCustom( _key + "_" +  unLockItemKey, _unLockItem );
            _nowpaint = GDEDataManager.GetCustom( _key + "_" +  nowpaintKey, _nowpaint );
            _nowwheel = GDEDataManager.GetCustom( _key + "_" +  nowwheelKey, _nowwheel );
            _nowimage = GDEDataManager.GetCustom( _key + "_" +  nowimageKey, _nowimage );
            _temppaint = GDEDataManager.GetCustom( _key + "_" +  temppaintKey, _temppaint );
            _tempwheel = GDEDataManager.GetCustom( _key + "_" +  tempwheelKey, _tempwheel );
            _tempimage = GDEDataManager.GetCustom( _key + "_" +  tempimageKey, _tempimage );
            // The lists are reloaded last, under the same car-prefixed keys their setters write.
            _paint_list = GDEDataManager.GetCustomList( _key + "_" +  paint_listKey, _paint_list );
            _wheel_list = GDEDataManager.GetCustomList( _key + "_" +  wheel_listKey, _wheel_list );
            _image_list = GDEDataManager.GetCustomList( _key + "_" +  image_listKey, _image_list );

        }



        /// <summary>
        /// Each Reset_ method follows the same three steps: reset that one saved entry, fetch the
        /// car's table row, then read only that field's column again. No other field changes.
        /// </summary>
        public void Reset_isunlcok()
        {
            // The reset takes the car key and the field name as separate values, unlike the
            // setters, which save under the already joined key.
            GDEDataManager.ResetToDefault( _key, isunlcokKey  );
                        
            Dictionary<string, object> dict;
            // The row is fetched by the car key alone, so it is the same row LoadFromDict reads.
            GDEDataManager.Get( _key, out dict );
            
            // The value goes into the private field, not through the setter, so the reset is not
            // saved again straight away.
            DictionaryExtensions.TryGetBool(dict, isunlcokKey, out _isunlcok);
        }

        public void Reset_toshow()
        {
            GDEDataManager.ResetToDefault( _key, toshowKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetString(dict, toshowKey, out _toshow);
        }

        public void Reset_nowLevel()
        {
            GDEDataManager.ResetToDefault( _key, nowLevelKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetInt(dict, nowLevelKey, out _nowLevel);
        }

        public void Reset_upDateMoney()
        {
            GDEDataManager.ResetToDefault( _key, upDateMoneyKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetInt(dict, upDateMoneyKey, out _upDateMoney);
        }

        public void Reset_speed()
        {
            GDEDataManager.ResetToDefault( _key, speedKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetFloat(dict, speedKey, out _speed);
        }

        public void Reset_speedAdd()
        {
            GDEDataManager.ResetToDefault( _key, speedAddKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetFloat(dict, speedAddKey, out _speedAdd);
        }

        public void Reset_handl()
        {
            GDEDataManager.ResetToDefault( _key, handlKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetFloat(dict, handlKey, out _handl);
        }

        public void Reset_handlAdd()
        {
            GDEDataManager.ResetToDefault( _key, handlAddKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetFloat(dict, handlAddKey, out _handlAdd);
        }

        public void Reset_fullUpdatekey()
        {
            GDEDataManager.ResetToDefault( _key, fullUpdatekeyKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetString(dict, fullUpdatekeyKey, out _fullUpdatekey);
        }

        /// <summary>
        /// Resetting the unlock item reads it back through TryGetCustom from the table row. As with
        /// the other object fields, the car then holds the object that read returns.
        /// </summary>
        public void Reset_unLockItem()
        {
            GDEDataManager.ResetToDefault( _key, unLockItemKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustom(dict, unLockItemKey, out _unLockItem);
        }

        /// <summary>
        /// Resetting the shown paint does not touch temppaint, so the shown part and the fallback
        /// part can differ afterwards.
        /// </summary>
        public void Reset_nowpaint()
        {
            GDEDataManager.ResetToDefault( _key, nowpaintKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustom(dict, nowpaintKey, out _nowpaint);
        }

        public void Reset_nowwheel()
        {
            GDEDataManager.ResetToDefault( _key, nowwheelKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustom(dict, nowwheelKey, out _nowwheel);
        }

        public void Reset_nowimage()
        {
            GDEDataManager.ResetToDefault( _key, nowimageKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustom(dict, nowimageKey, out _nowimage);
        }

        public void Reset_temppaint()
        {
            GDEDataManager.ResetToDefault( _key, temppaintKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustom(dict, temppaintKey, out _temppaint);
        }

        public void Reset_tempwheel()
        {
            GDEDataManager.ResetToDefault( _key, tempwheelKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustom(dict, tempwheelKey, out _tempwheel);
        }

        public void Reset_tempimage()
        {
            GDEDataManager.ResetToDefault( _key, tempimageKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustom(dict, tempimageKey, out _tempimage);
        }

        /// <summary>
        /// The list is read back from the table row, so the car holds a different list object from
        /// then on. References to the old list that were taken elsewhere no longer point at the
        /// car's list.
        /// </summary>
        public void Reset_paint_list()
        {
            GDEDataManager.ResetToDefault( _key, paint_listKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustomList(dict, paint_listKey, out _paint_list);
        }

        public void Reset_wheel_list()
        {
            GDEDataManager.ResetToDefault( _key, wheel_listKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustomList(dict, wheel_listKey, out _wheel_list);
        }

        public void Reset_image_list()
        {
            GDEDataManager.ResetToDefault( _key, image_listKey  );
                        
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            DictionaryExtensions.TryGetCustomList(dict, image_listKey, out _image_list);
        }

        
        /// <summary>
        /// Every saved entry is cleared before the reload, so the fields return to the table defaults.
        /// </summary>
        public void ResetAll()
        {
            // Every entry is reset before the row is fetched and reloaded. Otherwise
            // LoadFromSavedData, which runs at the end of LoadFromDict, would lay old saved values
            // back over the table values.
            GDEDataManager.ResetToDefault( _key, isunlcokKey  );
            GDEDataManager.ResetToDefault( _key, toshowKey  );
            GDEDataManager.ResetToDefault( _key, nowLevelKey  );
            GDEDataManager.ResetToDefault( _key, upDateMoneyKey  );
            GDEDataManager.ResetToDefault( _key, speedKey  );
            GDEDataManager.ResetToDefault( _key, speedAddKey  );
            GDEDataManager.ResetToDefault( _key, handlKey  );
            GDEDataManager.ResetToDefault( _key, handlAddKey  );
            GDEDataManager.ResetToDefault( _key, fullUpdatekeyKey  );
            GDEDataManager.ResetToDefault( _key, unLockItemKey  );
            GDEDataManager.ResetToDefault( _key, nowpaintKey  );
            GDEDataManager.ResetToDefault( _key, nowwheelKey  );
            GDEDataManager.ResetToDefault( _key, nowimageKey  );
            GDEDataManager.ResetToDefault( _key, temppaintKey  );
            GDEDataManager.ResetToDefault( _key, tempwheelKey  );
            GDEDataManager.ResetToDefault( _key, tempimageKey  );
            GDEDataManager.ResetToDefault( _key, paint_listKey  );
            GDEDataManager.ResetToDefault( _key, wheel_listKey  );
            GDEDataManager.ResetToDefault( _key, image_listKey  );


            // One row fetch is enough, because LoadFromDict rereads every column from it.
            Dictionary<string, object> dict;
            GDEDataManager.Get( _key, out dict );
            
            // LoadFromDict reads the table row and then calls LoadFromSavedData, which finds
            // nothing left to apply after the resets. If there is no row for this key,
            // LoadFromDict only calls LoadFromSavedData, and the fields keep their values in
            // memory.
            LoadFromDict( _key, dict );
        }
    }
}
