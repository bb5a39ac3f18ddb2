/*
 * Element type used by LotteryAxisMoveControl; adds nothing to LotteryBaseElement.
 */
using UnityEngine;
using UnityEngine.UI;
public class LotteryAxisMoveElement : LotteryBaseElement {

}
