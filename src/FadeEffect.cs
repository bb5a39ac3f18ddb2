using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A full-screen black fade. DoFade waits delay seconds, darkens over time seconds, then sends
/// message to target by name (as SendMessage) and clears again over time seconds. Each call has its
/// own fade, so every caller gets its message.
/// </summary>
public class FadeEffect : MonoBehaviour
{
    Image image;
    float alpha;
    float fadeTime;
    float delay;
    float timer;
    bool messageSent;
    GameObject target;
    string message;

    public static void DoFade(float time, GameObject target, string message, float delay)
    {
        GameObject obj = new GameObject();
        obj.name = "FadeEffect";
        FadeEffect fade = obj.AddComponent<FadeEffect>();
        fade.image = obj.AddComponent<Image>();
        fade.fadeTime = time;
        fade.target = target;
        fade.message = message;
        fade.delay = delay;
    }

    void Update()
    {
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
                Destroy(gameObject);
            }
        }
        image.color = new Color(0, 0, 0, alpha);
    }
}
