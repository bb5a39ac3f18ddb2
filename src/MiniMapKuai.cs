/*
 * Puts a fixed block image on MiniMap.single: Start adds it if OnEnable did not, every enable adds
 * a new image, and OnDisable destroys the current one.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMapKuai : MonoBehaviour
{
    public Image inMiniMapUI;
    public Sprite mapSprite;
    public float size = 130;
    public Color uiColor=Color.white;
    void Start()
    {
        if (MiniMap.single != null && inMiniMapUI == null)
        {
            MiniMap.single.AddMapKuai(this);
        }
    }
    void OnEnable()
    {
        if (MiniMap.single != null)
        {
            MiniMap.single.AddMapKuai(this);
        }
    }
    void OnDisable()
    {
        if (MiniMap.single != null)
        {
            Destroy(inMiniMapUI.gameObject);
        }
    }
}
