using UnityEngine;
using DG.Tweening;

/// <summary>
/// Reward popup ("+100"): shown by PlayAnim, it rises by moveOffset over animTime and then hides
/// itself. Callers credit the reward after animTime.
/// </summary>
public class GetRewardAnim : MonoBehaviour
{
    public float animTime = 1f;

    public Vector3 moveOffset = new Vector3(0, 100, 0);

    private bool hasStartPosition = false;
    private Vector3 startPosition;

    public void PlayAnim()
    {
        // The first play records the rest position, so a replay starts from the same place.
        if (!hasStartPosition)
        {
            startPosition = transform.localPosition;
            hasStartPosition = true;
        }
        transform.DOKill();
        transform.localPosition = startPosition;
        gameObject.SetActive(true);
        transform.DOLocalMove(startPosition + moveOffset, animTime).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Runs the action when there is one.
    /// </summary>
    public static void InvokeAction(System.Action action)
    {
        if (action != null)
        {
            action();
        }
    }
}
