/*
 * Lists the string keys of the game data records as static fields, grouped by the prefix before
 * the first underscore in each field name: LevelData, Car, Item, UserData, SceneData, Lottery,
 * UnlockType, ItemType, UnLockItem, Shop and SpecialOffer. Each value is the field name with that
 * prefix and its underscore removed, so Item_car1_Paint1 holds "car1_Paint1". The class has no
 * methods and no state beyond these fields, so there is no call order to keep. A record key such
 * as "car1_Paint1" given to GDEItemData becomes the first part of every saved key that object
 * writes, so changing a value here moves where that record's data is stored.
 */
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// Every member is a static string field, not a const. That means these keys are assigned when
    /// the class is first used. It also means they cannot appear as switch case labels, attribute
    /// arguments or default parameter values. Any assignment to one changes the key seen by every
    /// reader. Compare them with == or string.Equals, which are case-sensitive.
    /// </summary>
    public class GDEItemKeys
    {

        /// <summary>
        /// Forty level keys, level1 to level40. Building "level" + n for n from 1 to 40 gives the
        /// same string as the matching field, while n = 0 or 41 gives a string with no field here.
        /// A StartsWith("level1") test matches level1 and level10 to level19, eleven keys in all,
        /// so compare whole strings.
        /// </summary>
        public static string LevelData_level1 = "level1";
        public static string LevelData_level2 = "level2";
        public static string LevelData_level3 = "level3";
        public static string LevelData_level4 = "level4";
        public static string LevelData_level5 = "level5";
        public static string LevelData_level6 = "level6";
        public static string LevelData_level7 = "level7";
        public static string LevelData_level8 = "level8";
        public static string LevelData_level9 = "level9";
        public static string LevelData_level10 = "level10";
        public static string LevelData_level11 = "level11";
        public static string LevelData_level12 = "level12";
        public static string LevelData_level13 = "level13";
        public static string LevelData_level14 = "level14";
        public static string LevelData_level15 = "level15";
        public static string LevelData_level16 = "level16";
        public static string LevelData_level17 = "level17";
        public static string LevelData_level18 = "level18";
        public static string LevelData_level19 = "level19";
        public static string LevelData_level20 = "level20";
        public static string LevelData_level21 = "level21";
        public static string LevelData_level22 = "level22";
        public static string LevelData_level23 = "level23";
        public static string LevelData_level24 = "level24";
        public static string LevelData_level25 = "level25";
        public static string LevelData_level26 = "level26";
        public static string LevelData_level27 = "level27";
        public static string LevelData_level28 = "level28";
        public static string LevelData_level29 = "level29";
        public static string LevelData_level30 = "level30";
        public static string LevelData_level31 = "level31";
        public static string LevelData_level32 = "level32";
        public static string LevelData_level33 = "level33";
        public static string LevelData_level34 = "level34";
        public static string LevelData_level35 = "level35";
        public static string LevelData_level36 = "level36";
        public static string LevelData_level37 = "level37";
        public static string LevelData_level38 = "level38";
        public static string LevelData_level39 = "level39";
        public static string LevelData_level40 = "level40";


        /// <summary>
        /// Eight car keys, car1 to car8; there is no Car_car9 entry, although the Item group below
        /// lists keys for car9.
        /// </summary>
        public static string Car_car1 = "car1";
        public static string Car_car2 = "car2";
        public static string Car_car3 = "car3";
        public static string Car_car4 = "car4";
        public static string Car_car5 = "car5";
        public static string Car_car6 = "car6";
        public static string Car_car7 = "car7";
        public static string Car_car8 = "car8";

        /// <summary>
        /// Item keys follow the form carN_PartM. Each of car1 to car9 has Paint1 to Paint5, Borad1
        /// to Borad5, Wheel1 to Wheel5 and Image1 to Image6, which is 21 keys per car and 189 in
        /// all. For example, GDEItemData loaded with "car2_Wheel3" saves its money under
        /// "car2_Wheel3_money" and its icon under "car2_Wheel3_icon".
        /// </summary>
        public static string Item_car1_Paint1 = "car1_Paint1";
        public static string Item_car1_Paint2 = "car1_Paint2";
        public static string Item_car1_Paint3 = "car1_Paint3";
        public static string Item_car1_Paint4 = "car1_Paint4";
        public static string Item_car1_Paint5 = "car1_Paint5";
        /// <summary>
        /// The part is spelled Borad in both field name and value; joining the ItemType_Board value
        /// "Board" with a car and a number gives "car1_Board1", which matches no field here.
        /// </summary>
        public static string Item_car1_Borad1 = "car1_Borad1";
        public static string Item_car1_Borad2 = "car1_Borad2";
        public static string Item_car1_Borad3 = "car1_Borad3";
        public static string Item_car1_Borad4 = "car1_Borad4";
        public static string Item_car1_Borad5 = "car1_Borad5";
        public static string Item_car1_Wheel1 = "car1_Wheel1";
        public static string Item_car1_Wheel2 = "car1_Wheel2";
        public static string Item_car1_Wheel3 = "car1_Wheel3";
        public static string Item_car1_Wheel4 = "car1_Wheel4";
        public static string Item_car1_Wheel5 = "car1_Wheel5";
        /// <summary>
        /// The car2 to car8 blocks repeat the car1 shape, changing only the number after car, in
        /// field name and value alike.
        /// </summary>
        public static string Item_car2_Paint1 = "car2_Paint1";
        public static string Item_car2_Paint2 = "car2_Paint2";
        public static string Item_car2_Paint3 = "car2_Paint3";
        public static string Item_car2_Paint4 = "car2_Paint4";
        public static string Item_car2_Paint5 = "car2_Paint5";
        public static string Item_car2_Borad1 = "car2_Borad1";
        public static string Item_car2_Borad2 = "car2_Borad2";
        public static string Item_car2_Borad3 = "car2_Borad3";
        public static string Item_car2_Borad4 = "car2_Borad4";
        public static string Item_car2_Borad5 = "car2_Borad5";
        public static string Item_car2_Wheel1 = "car2_Wheel1";
        public static string Item_car2_Wheel2 = "car2_Wheel2";
        public static string Item_car2_Wheel3 = "car2_Wheel3";
        public static string Item_car2_Wheel4 = "car2_Wheel4";
        public static string Item_car2_Wheel5 = "car2_Wheel5";
        public static string Item_car3_Paint1 = "car3_Paint1";
        public static string Item_car3_Paint2 = "car3_Paint2";
        public static string Item_car3_Paint3 = "car3_Paint3";
        public static string Item_car3_Paint4 = "car3_Paint4";
        public static string Item_car3_Paint5 = "car3_Paint5";
        public static string Item_car3_Borad1 = "car3_Borad1";
        public static string Item_car3_Borad2 = "car3_Borad2";
        public static string Item_car3_Borad3 = "car3_Borad3";
        public static string Item_car3_Borad4 = "car3_Borad4";
        public static string Item_car3_Borad5 = "car3_Borad5";
        public static string Item_car3_Wheel1 = "car3_Wheel1";
        public static string Item_car3_Wheel2 = "car3_Wheel2";
        public static string Item_car3_Wheel3 = "car3_Wheel3";
        public static string Item_car3_Wheel4 = "car3_Wheel4";
        public static string Item_car3_Wheel5 = "car3_Wheel5";
        public static string Item_car4_Paint1 = "car4_Paint1";
        public static string Item_car4_Paint2 = "car4_Paint2";
        public static string Item_car4_Paint3 = "car4_Paint3";
        public static string Item_car4_Paint4 = "car4_Paint4";
        public static string Item_car4_Paint5 = "car4_Paint5";
        public static string Item_car4_Borad1 = "car4_Borad1";
        public static string Item_car4_Borad2 = "car4_Borad2";
        public static string Item_car4_Borad3 = "car4_Borad3";
        public static string Item_car4_Borad4 = "car4_Borad4";
        public static string Item_car4_Borad5 = "car4_Borad5";
        public static string Item_car4_Wheel1 = "car4_Wheel1";
        public static string Item_car4_Wheel2 = "car4_Wheel2";
        public static string Item_car4_Wheel3 = "car4_Wheel3";
        public static string Item_car4_Wheel4 = "car4_Wheel4";
        public static string Item_car4_Wheel5 = "car4_Wheel5";
        public static string Item_car5_Paint1 = "car5_Paint1";
        public static string Item_car5_Paint2 = "car5_Paint2";
        public static string Item_car5_Paint3 = "car5_Paint3";
        public static string Item_car5_Paint4 = "car5_Paint4";
        public static string Item_car5_Paint5 = "car5_Paint5";
        public static string Item_car5_Borad1 = "car5_Borad1";
        public static string Item_car5_Borad2 = "car5_Borad2";
        public static string Item_car5_Borad3 = "car5_Borad3";
        public static string Item_car5_Borad4 = "car5_Borad4";
        public static string Item_car5_Borad5 = "car5_Borad5";
        public static string Item_car5_Wheel1 = "car5_Wheel1";
        public static string Item_car5_Wheel2 = "car5_Wheel2";
        public static string Item_car5_Wheel3 = "car5_Wheel3";
        public static string Item_car5_Wheel4 = "car5_Wheel4";
        public static string Item_car5_Wheel5 = "car5_Wheel5";
        public static string Item_car6_Paint1 = "car6_Paint1";
        public static string Item_car6_Paint2 = "car6_Paint2";
        public static string Item_car6_Paint3 = "car6_Paint3";
        public static string Item_car6_Paint4 = "car6_Paint4";
        public static string Item_car6_Paint5 = "car6_Paint5";
        public static string Item_car6_Borad1 = "car6_Borad1";
        public static string Item_car6_Borad2 = "car6_Borad2";
        public static string Item_car6_Borad3 = "car6_Borad3";
        public static string Item_car6_Borad4 = "car6_Borad4";
        public static string Item_car6_Borad5 = "car6_Borad5";
        public static string Item_car6_Wheel1 = "car6_Wheel1";
        public static string Item_car6_Wheel2 = "car6_Wheel2";
        public static string Item_car6_Wheel3 = "car6_Wheel3";
        public static string Item_car6_Wheel4 = "car6_Wheel4";
        public static string Item_car6_Wheel5 = "car6_Wheel5";
        public static string Item_car7_Paint1 = "car7_Paint1";
        public static string Item_car7_Paint2 = "car7_Paint2";
        public static string Item_car7_Paint3 = "car7_Paint3";
        public static string Item_car7_Paint4 = "car7_Paint4";
        public static string Item_car7_Paint5 = "car7_Paint5";
        public static string Item_car7_Borad1 = "car7_Borad1";
        public static string Item_car7_Borad2 = "car7_Borad2";
        public static string Item_car7_Borad3 = "car7_Borad3";
        public static string Item_car7_Borad4 = "car7_Borad4";
        public static string Item_car7_Borad5 = "car7_Borad5";
        public static string Item_car7_Wheel1 = "car7_Wheel1";
        public static string Item_car7_Wheel2 = "car7_Wheel2";
        public static string Item_car7_Wheel3 = "car7_Wheel3";
        public static string Item_car7_Wheel4 = "car7_Wheel4";
        public static string Item_car7_Wheel5 = "car7_Wheel5";
        public static string Item_car8_Paint1 = "car8_Paint1";
        public static string Item_car8_Paint2 = "car8_Paint2";
        public static string Item_car8_Paint3 = "car8_Paint3";
        public static string Item_car8_Paint4 = "car8_Paint4";
        public static string Item_car8_Paint5 = "car8_Paint5";
        public static string Item_car8_Borad1 = "car8_Borad1";
        public static string Item_car8_Borad2 = "car8_Borad2";
        public static string Item_car8_Borad3 = "car8_Borad3";
        public static string Item_car8_Borad4 = "car8_Borad4";
        public static string Item_car8_Borad5 = "car8_Borad5";
        public static string Item_car8_Wheel1 = "car8_Wheel1";
        public static string Item_car8_Wheel2 = "car8_Wheel2";
        public static string Item_car8_Wheel3 = "car8_Wheel3";
        public static string Item_car8_Wheel4 = "car8_Wheel4";
        public static string Item_car8_Wheel5 = "car8_Wheel5";
        /// <summary>
        /// Image keys are declared apart from the Paint, Borad and Wheel blocks. Image1 to Image5
        /// for car1 to car8 are here, Image6 for those cars is below, and car9's six Image keys are
        /// inside its own block. Declaration order has no effect when a field is used by name, so
        /// new keys can be added anywhere in the class.
        /// </summary>
        public static string Item_car1_Image1 = "car1_Image1";
        public static string Item_car1_Image2 = "car1_Image2";
        public static string Item_car1_Image3 = "car1_Image3";
        public static string Item_car1_Image4 = "car1_Image4";
        public static string Item_car1_Image5 = "car1_Image5";
        public static string Item_car2_Image1 = "car2_Image1";
        public static string Item_car2_Image2 = "car2_Image2";
        public static string Item_car2_Image3 = "car2_Image3";
        public static string Item_car2_Image4 = "car2_Image4";
        public static string Item_car2_Image5 = "car2_Image5";
        public static string Item_car3_Image1 = "car3_Image1";
        public static string Item_car3_Image2 = "car3_Image2";
        public static string Item_car3_Image3 = "car3_Image3";
        public static string Item_car3_Image4 = "car3_Image4";
        public static string Item_car3_Image5 = "car3_Image5";
        public static string Item_car4_Image1 = "car4_Image1";
        public static string Item_car4_Image2 = "car4_Image2";
        public static string Item_car4_Image3 = "car4_Image3";
        public static string Item_car4_Image4 = "car4_Image4";
        public static string Item_car4_Image5 = "car4_Image5";
        public static string Item_car5_Image1 = "car5_Image1";
        public static string Item_car5_Image2 = "car5_Image2";
        public static string Item_car5_Image3 = "car5_Image3";
        public static string Item_car5_Image4 = "car5_Image4";
        public static string Item_car5_Image5 = "car5_Image5";
        public static string Item_car6_Image1 = "car6_Image1";
        public static string Item_car6_Image2 = "car6_Image2";
        public static string Item_car6_Image3 = "car6_Image3";
        public static string Item_car6_Image4 = "car6_Image4";
        public static string Item_car6_Image5 = "car6_Image5";
        public static string Item_car7_Image1 = "car7_Image1";
        public static string Item_car7_Image2 = "car7_Image2";
        public static string Item_car7_Image3 = "car7_Image3";
        public static string Item_car7_Image4 = "car7_Image4";
        public static string Item_car7_Image5 = "car7_Image5";
        public static string Item_car8_Image1 = "car8_Image1";
        public static string Item_car8_Image2 = "car8_Image2";
        public static string Item_car8_Image3 = "car8_Image3";
        public static string Item_car8_Image4 = "car8_Image4";
        public static string Item_car8_Image5 = "car8_Image5";
        /// <summary>
        /// Image6 exists for every car from car1 to car9, so each car has six Image keys against
        /// five of each other part.
        /// </summary>
        public static string Item_car1_Image6 = "car1_Image6";
        public static string Item_car2_Image6 = "car2_Image6";
        public static string Item_car3_Image6 = "car3_Image6";
        public static string Item_car4_Image6 = "car4_Image6";
        public static string Item_car5_Image6 = "car5_Image6";
        public static string Item_car6_Image6 = "car6_Image6";
        public static string Item_car7_Image6 = "car7_Image6";
        public static string Item_car8_Image6 = "car8_Image6";
        /// <summary>
        /// The car9 block holds all 21 of that car's item keys together, in the order Paint, Borad,
        /// Wheel, Image.
        /// </summary>
        public static string Item_car9_Paint1 = "car9_Paint1";
        public static string Item_car9_Paint2 = "car9_Paint2";
        public static string Item_car9_Paint3 = "car9_Paint3";
        public static string Item_car9_Paint4 = "car9_Paint4";
        public static string Item_car9_Paint5 = "car9_Paint5";
        public static string Item_car9_Borad1 = "car9_Borad1";
        public static string Item_car9_Borad2 = "car9_Borad2";
        public static string Item_car9_Borad3 = "car9_Borad3";
        public static string Item_car9_Borad4 = "car9_Borad4";
        public static string Item_car9_Borad5 = "car9_Borad5";
        public static string Item_car9_Wheel1 = "car9_Wheel1";
        public static string Item_car9_Wheel2 = "car9_Wheel2";
        public static string Item_car9_Wheel3 = "car9_Wheel3";
        public static string Item_car9_Wheel4 = "car9_Wheel4";
        public static string Item_car9_Wheel5 = "car9_Wheel5";
        public static string Item_car9_Image1 = "car9_Image1";
        public static string Item_car9_Image2 = "car9_Image2";
        public static string Item_car9_Image3 = "car9_Image3";
        public static string Item_car9_Image4 = "car9_Image4";
        public static string Item_car9_Image5 = "car9_Image5";
        public static string Item_car9_Image6 = "car9_Image6";

        /// <summary>
        /// A single key whose value, "UserData", is the same as its group name.
        /// </summary>
        public static string UserData_UserData = "UserData";


        /// <summary>
        /// Four scene keys, scene1 to scene4; they start lower-case, so a case-sensitive test
        /// against the ItemType value "Scene" never matches them.
        /// </summary>
        public static string SceneData_scene1 = "scene1";
        public static string SceneData_scene2 = "scene2";
        public static string SceneData_scene3 = "scene3";
        public static string SceneData_scene4 = "scene4";

        /// <summary>
        /// Eighteen lottery keys, Lottery1 to Lottery18, whose values keep the group name as a
        /// prefix. Each starts with "Lottery", as do the UnlockType values "Lottery" and
        /// "LotteryEmpty" and the UnLockItem values LotteryChanceUnlock and LotteryRewardCoin1 to
        /// LotteryRewardCoin11, so a prefix test cannot tell these groups apart.
        /// StartsWith("Lottery1") also matches Lottery10 to Lottery18.
        /// </summary>
        public static string Lottery_Lottery1 = "Lottery1";
        public static string Lottery_Lottery2 = "Lottery2";
        public static string Lottery_Lottery3 = "Lottery3";
        public static string Lottery_Lottery4 = "Lottery4";
        public static string Lottery_Lottery5 = "Lottery5";
        public static string Lottery_Lottery6 = "Lottery6";
        public static string Lottery_Lottery7 = "Lottery7";
        public static string Lottery_Lottery8 = "Lottery8";
        public static string Lottery_Lottery9 = "Lottery9";
        public static string Lottery_Lottery10 = "Lottery10";
        public static string Lottery_Lottery11 = "Lottery11";
        public static string Lottery_Lottery12 = "Lottery12";
        public static string Lottery_Lottery13 = "Lottery13";
        public static string Lottery_Lottery14 = "Lottery14";
        public static string Lottery_Lottery15 = "Lottery15";
        public static string Lottery_Lottery16 = "Lottery16";
        public static string Lottery_Lottery17 = "Lottery17";
        public static string Lottery_Lottery18 = "Lottery18";

        /// <summary>
        /// Ten unlock type values. The combined ones, such as "CoinAndDollar", are separate
        /// strings, not flags built from their parts. An equality test against "Coin" does not
        /// match "CoinAndDollar", while Contains("Coin") matches Coin, CoinAndDollar and
        /// CoinAndWatchAd.
        /// </summary>
        public static string UnlockType_Coin = "Coin";
        public static string UnlockType_Dollar = "Dollar";
        public static string UnlockType_WatchAd = "WatchAd";
        public static string UnlockType_CoinAndDollar = "CoinAndDollar";
        public static string UnlockType_CoinAndWatchAd = "CoinAndWatchAd";
        public static string UnlockType_WatchAdAndDollar = "WatchAdAndDollar";
        public static string UnlockType_Gift = "Gift";
        public static string UnlockType_Tip = "Tip";
        public static string UnlockType_Lottery = "Lottery";
        public static string UnlockType_LotteryEmpty = "LotteryEmpty";

        /// <summary>
        /// Nine item type values, each a capitalised word with no number, unlike the numbered
        /// record keys in most other groups.
        /// </summary>
        public static string ItemType_Vehicle = "Vehicle";
        public static string ItemType_Wheel = "Wheel";
        public static string ItemType_Board = "Board";
        public static string ItemType_Paint = "Paint";
        public static string ItemType_Scene = "Scene";
        public static string ItemType_CashPack = "CashPack";
        public static string ItemType_GameMode = "GameMode";
        public static string ItemType_LotteryChance = "LotteryChance";
        public static string ItemType_RemoveAd = "RemoveAd";


        /// <summary>
        /// A _FirstPurchase partner, the base value plus "_FirstPurchase", exists for
        /// cashPackUnlock1 to cashPackUnlock5, carUnlock5 to carUnlock8 and removead, but not for
        /// carUnlock1 to carUnlock4. Appending the suffix to "carUnlock3" gives a string with no
        /// field here.
        /// </summary>
        public static string UnLockItem_cashPackUnlock1 = "cashPackUnlock1";
        public static string UnLockItem_cashPackUnlock1_FirstPurchase = "cashPackUnlock1_FirstPurchase";
        public static string UnLockItem_cashPackUnlock2 = "cashPackUnlock2";
        public static string UnLockItem_cashPackUnlock2_FirstPurchase = "cashPackUnlock2_FirstPurchase";
        public static string UnLockItem_cashPackUnlock3 = "cashPackUnlock3";
        public static string UnLockItem_cashPackUnlock3_FirstPurchase = "cashPackUnlock3_FirstPurchase";
        public static string UnLockItem_cashPackUnlock4 = "cashPackUnlock4";
        public static string UnLockItem_cashPackUnlock4_FirstPurchase = "cashPackUnlock4_FirstPurchase";
        public static string UnLockItem_cashPackUnlock5 = "cashPackUnlock5";
        public static string UnLockItem_cashPackUnlock5_FirstPurchase = "cashPackUnlock5_FirstPurchase";
        public static string UnLockItem_carUnlock1 = "carUnlock1";
        public static string UnLockItem_carUnlock2 = "carUnlock2";
        public static string UnLockItem_carUnlock3 = "carUnlock3";
        public static string UnLockItem_carUnlock4 = "carUnlock4";
        public static string UnLockItem_carUnlock5 = "carUnlock5";
        /// <summary>
        /// carUnlock5_FirstPurchase is the first car unlock with a partner; like every
        /// _FirstPurchase key here, it is declared right after its base key.
        /// </summary>
        public static string UnLockItem_carUnlock5_FirstPurchase = "carUnlock5_FirstPurchase";
        public static string UnLockItem_carUnlock6 = "carUnlock6";
        public static string UnLockItem_carUnlock6_FirstPurchase = "carUnlock6_FirstPurchase";
        public static string UnLockItem_carUnlock7 = "carUnlock7";
        public static string UnLockItem_carUnlock7_FirstPurchase = "carUnlock7_FirstPurchase";
        public static string UnLockItem_carUnlock8 = "carUnlock8";
        public static string UnLockItem_carUnlock8_FirstPurchase = "carUnlock8_FirstPurchase";
        /// <summary>
        /// LotteryRewardCoin runs from 1 to 11 while the Lottery group runs to 18, so a number
        /// valid in one group is not always a valid key in the other.
        /// </summary>
        public static string UnLockItem_LotteryChanceUnlock = "LotteryChanceUnlock";
        public static string UnLockItem_LotteryRewardCoin1 = "LotteryRewardCoin1";
        public static string UnLockItem_LotteryRewardCoin2 = "LotteryRewardCoin2";
        public static string UnLockItem_LotteryRewardCoin3 = "LotteryRewardCoin3";
        public static string UnLockItem_LotteryRewardCoin4 = "LotteryRewardCoin4";
        public static string UnLockItem_LotteryRewardCoin5 = "LotteryRewardCoin5";
        public static string UnLockItem_LotteryRewardCoin6 = "LotteryRewardCoin6";
        public static string UnLockItem_LotteryRewardCoin7 = "LotteryRewardCoin7";
        public static string UnLockItem_LotteryRewardCoin8 = "LotteryRewardCoin8";
        public static string UnLockItem_LotteryRewardCoin9 = "LotteryRewardCoin9";
        public static string UnLockItem_LotteryRewardCoin10 = "LotteryRewardCoin10";
        public static string UnLockItem_LotteryRewardCoin11 = "LotteryRewardCoin11";
        /// <summary>
        /// removead is all lower-case, so == against the ItemType value "RemoveAd" is false even
        /// though the letters match.
        /// </summary>
        public static string UnLockItem_removead = "removead";
        public static string UnLockItem_removead_FirstPurchase = "removead_FirstPurchase";
        public static string UnLockItem_IgnoreNullUnlockItem = "IgnoreNullUnlockItem";
        /// <summary>
        /// specialOfferItem1 has no numbered siblings, while specialOfferUnlockItem runs from 1 to
        /// 16. Both start with "specialOffer", and StartsWith("specialOfferUnlockItem1") matches
        /// items 1 and 10 to 16, so compare whole values.
        /// </summary>
        public static string UnLockItem_specialOfferItem1 = "specialOfferItem1";
        public static string UnLockItem_specialOfferUnlockItem1 = "specialOfferUnlockItem1";
        public static string UnLockItem_specialOfferUnlockItem2 = "specialOfferUnlockItem2";
        public static string UnLockItem_specialOfferUnlockItem3 = "specialOfferUnlockItem3";
        public static string UnLockItem_specialOfferUnlockItem4 = "specialOfferUnlockItem4";
        public static string UnLockItem_specialOfferUnlockItem5 = "specialOfferUnlockItem5";
        public static string UnLockItem_specialOfferUnlockItem6 = "specialOfferUnlockItem6";
        public static string UnLockItem_specialOfferUnlockItem7 = "specialOfferUnlockItem7";
        public static string UnLockItem_specialOfferUnlockItem8 = "specialOfferUnlockItem8";
        public static string UnLockItem_specialOfferUnlockItem9 = "specialOfferUnlockItem9";
        public static string UnLockItem_specialOfferUnlockItem10 = "specialOfferUnlockItem10";
        public static string UnLockItem_specialOfferUnlockItem11 = "specialOfferUnlockItem11";
        public static string UnLockItem_specialOfferUnlockItem12 = "specialOfferUnlockItem12";
        public static string UnLockItem_specialOfferUnlockItem13 = "specialOfferUnlockItem13";
        public static string UnLockItem_specialOfferUnlockItem14 = "specialOfferUnlockItem14";
        public static string UnLockItem_specialOfferUnlockItem15 = "specialOfferUnlockItem15";
        public static string UnLockItem_specialOfferUnlockItem16 = "specialOfferUnlockItem16";


        /// <summary>
        /// Five shop keys, pack1 to pack5; the UnLockItem group also has five cashPackUnlock keys,
        /// but nothing in this class links a pack to one of them.
        /// </summary>
        public static string Shop_pack1 = "pack1";
        public static string Shop_pack2 = "pack2";
        public static string Shop_pack3 = "pack3";
        public static string Shop_pack4 = "pack4";
        public static string Shop_pack5 = "pack5";


        /// <summary>
        /// Ten special offer keys, offer1 to offer10, against sixteen specialOfferUnlockItem keys
        /// above; as with the levels, StartsWith("offer1") matches both offer1 and offer10.
        /// </summary>
        public static string SpecialOffer_offer1 = "offer1";
        public static string SpecialOffer_offer2 = "offer2";
        public static string SpecialOffer_offer3 = "offer3";
        public static string SpecialOffer_offer4 = "offer4";
        public static string SpecialOffer_offer5 = "offer5";
        public static string SpecialOffer_offer6 = "offer6";
        public static string SpecialOffer_offer7 = "offer7";
        public static string SpecialOffer_offer8 = "offer8";
        public static string SpecialOffer_offer9 = "offer9";
        public static string SpecialOffer_offer10 = "offer10";
        


    }
}
