/*
 * Cycles a UI Text through strs, showing the next string every changetime seconds and fading each
 * one in from fully transparent over 0.5 seconds.
 */
using UnityEngine;
using DG.Tweening;
public class ChangeText : MonoBehaviour {

    public string[] strs;
    public int nowIndex = 0;
    public float changetime = 2f;
	void Start ()
    {
        nowIndex = Random.Range(0, strs.Length);
        Change();
	}

    void Change()
    {
        // Increments before displaying, so the random start index from Start is skipped and the
        // string after it appears first; stepping past the last entry wraps to 0.
        nowIndex++;
        if (nowIndex >= strs.Length)
        {
            nowIndex = 0;
        
        }
        GetComponent<UnityEngine.UI.Text>().text = strs[nowIndex];
        Invoke("Change", changetime);
        GetComponent<UnityEngine.UI.Text>().color = new Color(GetComponent<UnityEngine.UI.Text>().color.r, GetComponent<UnityEngine.UI.Text>().color.g, GetComponent<UnityEngine.UI.Text>().color.b, 0);
        GetComponent<UnityEngine.UI.Text>().DOFade(1, 0.5f);
    }
}
