/*
 * Frame-move tile that adds nothing to the base element.
 */
using UnityEngine;
using UnityEngine.UI;

public class LotteryFrameMoveElement : LotteryBaseElement {


}
