using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shows and hides the scene's UI pieces by their object's name. A piece with a CanvasGroup fades
/// in or out; any other piece is simply activated or deactivated. Hidden pieces stay inactive.
/// </summary>
public static class UITween
{
    private const float tweenDuration = 0.3f;

    // A piece once found is kept here, so it is still reached after it has been deactivated.
    private static Dictionary<string, GameObject> targets = new Dictionary<string, GameObject>();
    private static Dictionary<string, int> versions = new Dictionary<string, int>();

    /// <summary>
    /// Finds and keeps the piece, leaving it as it is, so later calls reach it even when hidden.
    /// </summary>
    public static void SetTweenTarget(string tweenName)
    {
        GetTarget(tweenName);
    }

    /// <summary>
    /// Shows the piece; fromHide first puts a fading piece back to transparent, so the whole show
    /// plays again even when it was shown.
    /// </summary>
    public static void ShowTween(string tweenName, bool fromHide = false)
    {
        GameObject target = GetTarget(tweenName);
        if (target == null)
        {
            return;
        }
        int version = NextVersion(tweenName);
        target.SetActive(true);
        CanvasGroup group = target.GetComponent<CanvasGroup>();
        if (group != null)
        {
            if (fromHide)
            {
                group.alpha = 0f;
            }
            DOTween.To(() => group.alpha, x => { if (versions[tweenName] == version) { group.alpha = x; } }, 1f, tweenDuration).SetUpdate(true);
        }
    }

    public static void HideTween(string tweenName)
    {
        GameObject target = GetTarget(tweenName);
        if (target == null)
        {
            return;
        }
        int version = NextVersion(tweenName);
        CanvasGroup group = target.GetComponent<CanvasGroup>();
        if (group != null && target.activeSelf)
        {
            DOTween.To(() => group.alpha, x => { if (versions[tweenName] == version) { group.alpha = x; } }, 0f, tweenDuration).SetUpdate(true)
                .OnComplete(() => { if (target != null && versions[tweenName] == version) { target.SetActive(false); } });
        }
        else
        {
            target.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the piece at once, without a tween.
    /// </summary>
    public static void SetTweenShow(string tweenName)
    {
        SetAt(tweenName, true);
    }

    /// <summary>
    /// Hides the piece at once, without a tween.
    /// </summary>
    public static void SetTweenHide(string tweenName)
    {
        SetAt(tweenName, false);
    }

    private static void SetAt(string tweenName, bool show)
    {
        GameObject target = GetTarget(tweenName);
        if (target == null)
        {
            return;
        }
        NextVersion(tweenName);
        CanvasGroup group = target.GetComponent<CanvasGroup>();
        if (group != null)
        {
            group.alpha = show ? 1f : 0f;
        }
        target.SetActive(show);
    }

    private static int NextVersion(string tweenName)
    {
        int version;
        versions.TryGetValue(tweenName, out version);
        versions[tweenName] = ++version;
        return version;
    }

    private static GameObject GetTarget(string tweenName)
    {
        GameObject target;
        if (!targets.TryGetValue(tweenName, out target) || target == null)
        {
            target = GameObject.Find(tweenName);
            targets[tweenName] = target;
        }
        return target;
    }
}
