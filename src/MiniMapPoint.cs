/*
 * A world object shown as an icon on MiniMap.single: enabling adds it through AddPoint and
 * disabling removes it. AddToAnotherMap, observed through NotificationCenter, re-adds it when a
 * different map becomes single. The fields set the icon's sprite, colour, size, rotation mode and
 * whether it stays clamped inside the map.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMapPoint : MonoBehaviour {
    public enum MiniPointType
    {
        Player,
        Other,
        Npc,
        Item,
    }
    public enum PointRotationType
    {
        WorldItemForward,
        AlwayKeepUp,
    }
    public PointRotationType pointRotationType;
    public MiniPointType type = MiniPointType.Other;
    public Sprite pointSptite;
    public Image inMiniMapUI;
    public Color uiColor = Color.white;
    public bool alwaysShow = true;
    public float width=32;
    public float height=32;
    void Start()
    {
        if (type == MiniMapPoint.MiniPointType.Player)
        {
            // Player points also observe createMissionMapNode.
            NotificationCenter.DefaultCenter.AddObserver(this, "createMissionMapNode");
        }
        NotificationCenter.DefaultCenter.AddObserver(this, "AddToAnotherMap");
    }
    public void AddToAnotherMap()
    {
        // The enabled check keeps disabled points off a newly active map.
        if (MiniMap.single != null && this.enabled)
        {
            MiniMap.single.AddPoint(this);
        }
    }

    void OnEnable()
    {
        if (MiniMap.single != null)
        {
            MiniMap.single.AddPoint(this);
        }
    }
    void OnDisable()
    {
        if (MiniMap.single != null)
        {
            MiniMap.single.RemovePoint(this);
        }
    }
}
