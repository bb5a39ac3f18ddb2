using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A full-screen black fade. DoFade waits delay seconds, darkens over time seconds, then sends
/// message to target by name (as SendMessage) and clears again over time seconds.
/// </summary>
public class FadeEffect : MonoBehaviour
{
    static FadeEffect single;

    public Image image;
    public float alpha;
    float fadeTime;
    float delay;
    float timer;
    bool fading;
    bool messageSent;
    GameObject target;
    string message;

    public static void DoFade(float time, GameObject target, string message, float delay)
    {
        if (single == null)
        {
            GameObject obj = new GameObject();
            obj.name = "FadeEffect";
            single = obj.AddComponent<FadeEffect>();
            single.image = obj.AddComponent<Image>();
        }
        single.fadeTime = time;
        single.target = target;
        single.message = message;
        single.delay = delay;
        single.timer = 0;
        single.messageSent = false;
        single.fading = true;
    }

    void Update()
    {
        if (!fading)
        {
            return;
        }
        timer += Time.deltaTime;
        float t = timer - delay;
        if (t < 0)
        {
            return;
        }
        if (t < fadeTime)
        {
            alpha = t / fadeTime;
        }
        else
        {
            if (!messageSent)
            {
                messageSent = true;
                target.SendMessage(message);
            }
            alpha = Mathf.Clamp01(2 - t / fadeTime);
            if (t >= 2 * fadeTime)
            {
                fading = false;
            }
        }
        image.color = new Color(0, 0, 0, alpha);
    }
}
