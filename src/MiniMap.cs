/*
 * Draws a UI minimap: each frame Update calls FreashPoints, which scales the map image, resizes
 * the map panel and places an Image for every registered MiniMapPoint by mapping world x and z
 * through centeroffset and the current scale. The map switches between a small closed state and a
 * larger open state through DOTween tweens of size, anchored position, rotation and the scale
 * field; inTweening blocks another switch until the position tween completes. Zoom steps in each
 * state are clamped by a ScaleZoomConfiguration and can be saved to PlayerPrefs. The static single
 * is the map that points and blocks register with through AddPoint and AddMapKuai.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using ExtensityMethodLibrary;
using UnityEngine.UI;

public class MiniMap : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// Zoom limits and step for one map state; ZoomScale picks the open or closed instance by
    /// isOpen, with scaleZoomRange.x as minimum and y as maximum.
    /// </summary>
    [Serializable]
    public class ScaleZoomConfiguration
    {
        public Vector2 scaleZoomRange = new Vector2(0.2f, 2);
        public float stepValue = 0.2f;
        public List<Button> zoomInButtons = new List<Button>();
        public List<Button> zoomOutButtons = new List<Button>();
        /// <summary>
        /// Enables or disables the zoom buttons for the given scale. The 0.01 margin lets a scale
        /// stepped to within rounding of a range end grey its button; for example, at range (0.2,
        /// 2) and scale 2, zoom in turns off.
        /// </summary>
        public void FreshButtonState(float scale)
        {

            bool isMaxScale = scale >= scaleZoomRange.y - 0.01f;
            for (int i = 0; i < zoomInButtons.Count; i++)
            {
                zoomInButtons[i].interactable = !isMaxScale;
            }

            bool isMinScale = scale <= scaleZoomRange.x + 0.01f;
            for (int i = 0; i < zoomOutButtons.Count; i++)
            {
                zoomOutButtons[i].interactable = !isMinScale;
            }
        }
    }

    /// <summary>
    /// Registered points; FreashPoints repositions each point's inMiniMapUI every frame, and
    /// AddPoint and RemovePoint maintain the list.
    /// </summary>
    public List<MiniMapPoint> points;
    /// <summary>
    /// Read as top, bottom, left and right bounds (indices 0 to 3) for clamping alwaysShow icons,
    /// so at least four entries are needed.
    /// </summary>
    public Transform[] limits;
    public RectTransform mapImageRoot;
    public Vector3 mapImageRootScale;
    public RectTransform map;
    public RectTransform center;
    public ScrollRect drager;
    private RectTransform _dragerRectTransform;

    public ScaleZoomConfiguration closeMapScaleZoomConfiguration;
    public ScaleZoomConfiguration openMapScaleZoomConfiguration;

    public RectTransform dragerRectTransform
    {
        get
        {
            if (_dragerRectTransform == null)
            {
                _dragerRectTransform = drager.GetComponent<RectTransform>();
            }
            return _dragerRectTransform;
        }
    }

    /// <summary>
    /// Current zoom; it is tweened to openMapScale or closeMapScale and multiplies every mapped
    /// position.
    /// </summary>
    public float scale = 1;
    public bool saveZoomScale = true;

    public Vector2 centeroffset;
    /// <summary>
    /// When true, FreashPoints shifts the map so the Player point's icon sits at the view centre.
    /// </summary>
    public bool followPlayer = false;
    public bool isAngleFollowPlayer;
    protected bool oldAngleFollowPlayer;
    protected bool inTweening = false;
    public bool isInTweening { get { return inTweening; } }
    public bool IsInOpen { get { return isOpen; } }
    public bool setTimeScale = false;
    /// <summary>
    /// Set in Awake and in OnEnable when another map held it; MiniMapPoint and MiniMapKuai register
    /// only with this instance.
    /// </summary>
    public static MiniMap single;

    /// <summary>
    /// Scratch values shared by all instances and reused inside FreashPoints.
    /// </summary>
    protected static Vector2 positionSave = Vector2.zero;
    protected static Vector3 vec3Save = Vector3.zero;
    protected static float angleSave = 0;

    public bool toggleable = true;
    public List<GameObject> toggleableFlags = new List<GameObject>();
    public float closeMapScale = 0.5f;
    public Vector2 closeMapSize = new Vector2(160, 160);
    public Vector2 closeMapAnchorPosition = new Vector2(90, -90);

    public float openMapScale = 1f;
    public Vector2 openMapSize = new Vector2(600, 350);
    public Vector2 openMapAnchorPosition = new Vector2(400, -240);
    public float tweenDuration = 0.5f;

    /// <summary>
    /// With useRange, a closed map clamps alwaysShow icons to a circle of radius range around
    /// center instead of the limits rectangle.
    /// </summary>
    public bool useRange = false;
    public Transform rangePoint;
    public float range = 1;
    public Button closeButton;
    public GameObject[] closeFlags;
    public Button openButton;
    public GameObject[] openFlags;
    public bool isInitMapScale = true;
    public bool isUpdate = true;
    protected Vector2 oldPos, oldSize;
    protected bool isOpen = false;
    protected RectTransform _rectTransform;

    protected RectTransform GetRectTransform
    {
        get
        {
            if (_rectTransform == null)
            {
                _rectTransform = GetComponent<RectTransform>();
            }
            return _rectTransform;
        }
    }

    void Awake()
    {

        _rectTransform = GetComponent<RectTransform>();
        MiniMap.single = this;
        // Dragging stays off while closed; only OpenBigMap enables the ScrollRect.
        drager.enabled = false;
        if (closeButton != null)
        {
            closeButton.onClick.AddListener(OnClose);
            closeButton.gameObject.SetActive(false);
        }

        oldPos = GetRectTransform.anchoredPosition;
        oldSize = GetRectTransform.sizeDelta;
        // Saved zooms are read before scale is set, so the closed map starts at the stored closed
        // zoom.
        if (saveZoomScale)
        {
            openMapScale = PlayerPrefs.GetFloat(ZoomScalePrefsKey(true), openMapScale);
            closeMapScale = PlayerPrefs.GetFloat(ZoomScalePrefsKey(false), closeMapScale);
        }
        scale = closeMapScale;
        // The closed-state size and position come from the layout, replacing the inspector values.
        closeMapSize = GetRectTransform.sizeDelta;
        closeMapAnchorPosition = GetRectTransform.anchoredPosition;
        // A fully transparent Image gives the map area a graphic for pointer events without
        // drawing anything.
        if (map.GetComponent<Image>() == null)
        {
            var image = map.gameObject.AddComponent<Image>();
            image.color = new Color(1, 1, 1, 0);
        }
        // Presets are keyed by GameObject name; null entries and repeated names are logged and
        // skipped, so the first of a name wins.
        for (int i = 0; i < presetGroupParents.Count; i++)
        {
            if (presetGroupParents[i] == null)
            {
                Debug.LogError("Null Preset Group Item");
                continue;
            }
            if (groupParents.ContainsKey(presetGroupParents[i].gameObject.name))
            {
                Debug.LogError("already exists the target group name");
                continue;
            }
            groupParents.Add(presetGroupParents[i].gameObject.name, presetGroupParents[i]);
        }
    }
    void OnEnable()
    {
        // Awake already set single, so on the first enable this branch is skipped; it runs when
        // another map held single, taking over and asking points to re-register.
        if (MiniMap.single != this || MiniMap.single == null)
        {
            MiniMap.single = this;
            Debug.Log("change");
            NotificationCenter.DefaultCenter.PostNotification(this, "AddToAnotherMap");
        }
    }
    void Start()
    {
        FreshRange();
        if (isInitMapScale)
        {
            // The panel is sized for the open zoom once, then ToggleMapState(false) shows the open
            // controls and hides the close ones.
            FreshMapPanelSize(openMapScale);
            ToggleMapState(false);
        }

        // Flags are scaled to zero when the map cannot be toggled.
        ToggleScale(toggleableFlags, toggleable);
        // Points enabled before this map took single add themselves to it now.
        NotificationCenter.DefaultCenter.PostNotification(this, "AddToAnotherMap");
    }
    [ContextMenu("FreshRange")]
    public void FreshRange()
    {
        if (useRange)
        {
            // Range is the vertical world distance from this transform to rangePoint; it is
            // negative if rangePoint lies below.
            range = rangePoint.position.y - transform.position.y;
        }
    }
    /// <summary>
    /// -1 forces the first FreshMapPanelSize call to resize.
    /// </summary>
    private float tempSizeScale = -1;
    public int offsetgroup = 2;
    void Update()
    {
        if (isUpdate)
            FreashPoints();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }


    public void OnClose()
    {
        CloseBigMap();
    }
    [ContextMenu("Open")]
    public void OpenBigMap()
    {
        // Ignored while a switch is tweening or when toggling is off.
        if (inTweening || !toggleable) return;
        inTweening = true;
        // Running tweens on center and the panel are killed so the new ones do not fight them.
        center.DOKill(false);
        GetRectTransform.DOKill(false);
        this.DOKill(false);
        // SetUpdate(true) runs every tween on unscaled time, so they still play when the time
        // scale is zero.
        DOTween.To(() => scale, (x) => scale = x, openMapScale, tweenDuration).SetUpdate(true);
        // Angle following is saved and turned off while open, and center is rotated to zero so the
        // open map is not rotated.
        oldAngleFollowPlayer = isAngleFollowPlayer;
        isOpen = true;
        isAngleFollowPlayer = false;
        // followPlayer stays true until OpenOver, so the map keeps centring on the player during
        // the tween before dragging takes over.
        map.anchoredPosition = Vector2.zero;
        center.anchoredPosition = Vector2.zero;
        center.DORotate(Vector3.zero, tweenDuration)
            .SetUpdate(true);
        drager.enabled = true;
        GetRectTransform.DOSizeDelta(openMapSize, tweenDuration)
            .SetUpdate(true);
        GetRectTransform.DOAnchorPos(openMapAnchorPosition, tweenDuration)
            .SetUpdate(true)
            .OnComplete(OpenOver);
        if (setTimeScale) TimeManager.FreezeTime(this.gameObject);
        // Close controls appear and open controls hide at the start of opening.
        ToggleCloseFlag(isOpen);
        ToggleOpenFlag(!isOpen);
    }
    protected void OpenOver()
    {
        inTweening = false;
        followPlayer = false;
        if (closeButton != null) closeButton.gameObject.SetActive(true);
        if (setTimeScale) TimeManager.FreezeTime(this.gameObject);
    }
    [ContextMenu("Close")]
    public virtual void CloseBigMap()
    {
        if (inTweening || !toggleable) return;
        inTweening = true;
        center.DOKill(false);
        GetRectTransform.DOKill(false);
        this.DOKill(false);
        DOTween.To(() => scale, (x) => scale = x, closeMapScale, tweenDuration).SetUpdate(true);
        // Restores the angle-follow setting saved by OpenBigMap; if it is on, center turns to undo
        // the Player icon's rotation, otherwise back to zero.
        isAngleFollowPlayer = oldAngleFollowPlayer;
        drager.enabled = false;
        isOpen = false;
        GetRectTransform.DOSizeDelta(closeMapSize, tweenDuration)
            .SetUpdate(true);
        GetRectTransform.DOAnchorPos(closeMapAnchorPosition, tweenDuration)
            .SetUpdate(true)
            .OnComplete(CloseBigMapOver);
        map.anchoredPosition = Vector2.zero;
        center.anchoredPosition = Vector2.zero;

        if (isAngleFollowPlayer)
        {
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i].type == MiniMapPoint.MiniPointType.Player)
                {
                    center.DORotate(-points[i].inMiniMapUI.transform.localEulerAngles, tweenDuration)
                        .SetUpdate(true);
                }
            }
        }
        else
        {
            center.DORotate(Vector3.zero, tweenDuration)
                        .SetUpdate(true);
        }
        // Following resumes at once, so the map recentres on the player while it shrinks.
        followPlayer = true;
        if (closeButton != null) closeButton.gameObject.SetActive(false);
        if (setTimeScale) TimeManager.UnFreezeTime(this.gameObject);
        // Close controls hide now; the open controls return only in CloseBigMapOver after the
        // tween.
        ToggleCloseFlag(isOpen);
    }
    public void CloseBigMapOver()
    {
        inTweening = false;
        ToggleOpenFlag(!isOpen);
    }
    /// <summary>
    /// True shows the close controls and hides the open ones; false does the reverse.
    /// </summary>
    public void ToggleMapState(bool openStateFalg)
    {
        ToggleCloseFlag(openStateFalg);
        ToggleOpenFlag(!openStateFalg);
    }
    protected void ToggleOpenFlag(bool flag)
    {
        if (openButton != null)
        {
            ToggleButton(openButton.gameObject, flag);
        }
        for (int i = 0; i < openFlags.Length; i++)
        {
            ToggleButton(openFlags[i], flag);
        }
    }
    protected void ToggleCloseFlag(bool flag)
    {
        if (closeButton != null)
        {
            ToggleButton(closeButton.gameObject, flag);
        }
        for (int i = 0; i < closeFlags.Length; i++)
        {
            ToggleButton(closeFlags[i], flag);
        }
    }

    public void ToggleButton(GameObject target, bool flag)
    {
        // SetActive is called only when the state actually changes.
        if (target != null && target.activeSelf != flag)
            target.SetActive(flag);
    }
    public void ToggleScale(List<GameObject> list, bool flag)
    {
        var newScale = flag ? Vector3.one : Vector3.zero;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].transform.localScale != newScale)
                list[i].transform.localScale = newScale;
        }
    }

    public void ZoomBigMap(int zoomStep)
    {
        // Acts only while open; ZoomCloseMap is the closed-state counterpart.
        if (!isOpen || zoomStep == 0) { return; }
        ZoomScale(zoomStep);
    }

    public void ZoomCloseMap(int zoomStep)
    {
        if (isOpen || zoomStep == 0) { return; }
        ZoomScale(zoomStep);
    }

    public void ZoomScale(int zoomStep)
    {
        if (zoomStep == 0) { return; }
        ScaleZoomConfiguration scaleZoomConfig = isOpen ? openMapScaleZoomConfiguration : closeMapScaleZoomConfiguration;
        var oldScale = scale;
        // Example: closed, step 0.2, range (0.2, 2), scale 0.5 and zoomStep 1 give 0.7; zoomStep
        // 10 gives 2.5, clamped to 2.
        scale += zoomStep * scaleZoomConfig.stepValue;
        scale = Mathf.Clamp(scale, scaleZoomConfig.scaleZoomRange.x, scaleZoomConfig.scaleZoomRange.y);
        if (!followPlayer)
        {
            // Rescales the dragged offset by new/old zoom so the same map spot stays in view;
            // offset (100, 0) at zoom 1 to 1.2 becomes (120, 0).
            map.anchoredPosition3D = map.anchoredPosition3D / oldScale * scale;
        }
        if (saveZoomScale)
        {
            if (isOpen)
                openMapScale = scale;
            else
                closeMapScale = scale;

            // The zoom of the current state is written on every step under a state-specific key.
            PlayerPrefs.SetFloat(ZoomScalePrefsKey(isOpen), isOpen ? openMapScale : closeMapScale);
        }

        scaleZoomConfig.FreshButtonState(scale);
    }

    string ZoomScalePrefsKey(bool bigMap)
    {
        // Joins the value of transform.GetPath(true) with a suffix for the state, giving separate
        // keys for open and closed zoom.
        return transform.GetPath(true) + (bigMap ? "-> Open Map Scle" : "-> Close Map Scale");
    }

    public Vector3 WorldToMapPosition(Vector3 position)
    {
        return WorldToMapPosition(position, scale);
    }
    /// <summary>
    /// Wraps the ref overload with a local scratch vector.
    /// </summary>
    public Vector3 WorldToMapPosition(Vector3 position, float scale)
    {
        Vector2 temp = Vector2.zero;
        return WorldToMapPosition(ref temp, position, scale);
    }
    public Vector2 WorldToMapPosition(ref Vector2 mapPosition, Vector3 position)
    {
        return WorldToMapPosition(ref mapPosition, position, scale);
    }

    /// <summary>
    /// World x becomes map x and world z becomes map y, each offset by centeroffset and multiplied
    /// by scale; world y is dropped. Example: (10, 3, -4), offset (5, 5), scale 2 gives (30, 2).
    /// The result is written into mapPosition and also returned.
    /// </summary>
    public Vector2 WorldToMapPosition(ref Vector2 mapPosition, Vector3 position, float scale)
    {
        mapPosition.x = position.x + centeroffset.x;
        mapPosition.y = position.z + centeroffset.y;
        mapPosition = mapPosition * scale;
        return mapPosition;
    }

    public Vector3 WorldForwardToMapEulerAngle(Transform target)
    {
        // World yaw becomes a negative z rotation, so yaw 90 gives (0, 0, -90) and the icon turns
        // the same way as seen from above.
        return (-Vector3.forward * target.eulerAngles.y);
    }
    public void WorldForwardToMapUp(Transform target, Vector3 worldforward)
    {
        // Aims target along worldforward to read the yaw, then replaces its rotation with a local
        // z rotation of minus that yaw.
        target.forward = worldforward.normalized;
        Vector3 targetRot = target.eulerAngles;
        target.localEulerAngles = Vector3.forward * (-targetRot.y);
    }
    protected virtual void FreashPoints()
    {
        // Runs every frame while isUpdate is set; the panel resize inside is skipped unless zoom
        // or drag state changed.
        mapImageRoot.localScale = Vector3.one * scale;
        FreshMapPanelSize();
        if (useRange && !isOpen)
            FreshRange();
        for (int i = 0; i < points.Count; i++)
        {
            points[i].inMiniMapUI.rectTransform.anchoredPosition3D = WorldToMapPosition(ref positionSave, points[i].transform.position);
            // Player and WorldItemForward icons turn with their object's yaw; the rest
            // counter-rotate center so they stay upright on screen.
            if (points[i].pointRotationType == MiniMapPoint.PointRotationType.WorldItemForward
                || points[i].type == MiniMapPoint.MiniPointType.Player)
                points[i].inMiniMapUI.transform.localEulerAngles = WorldForwardToMapEulerAngle(points[i].transform);
            else
                points[i].inMiniMapUI.transform.localEulerAngles = -center.localEulerAngles;
            // alwaysShow icons are kept visible: clamped to the limits rectangle when open or
            // without range, otherwise pulled into the range circle.
            if (points[i].alwaysShow)
            {
                vec3Save = points[i].inMiniMapUI.transform.position;
                if (!useRange || isOpen)
                {
                    if (vec3Save.y > limits[0].position.y) vec3Save.y = limits[0].position.y;
                    if (vec3Save.y < limits[1].position.y) vec3Save.y = limits[1].position.y;
                    if (vec3Save.x < limits[2].position.x) vec3Save.x = limits[2].position.x;
                    if (vec3Save.x > limits[3].position.x) vec3Save.x = limits[3].position.x;
                }
                else
                {
                    if (Vector3.Distance(vec3Save, center.position) > range)
                    {
                        // Example: center at (0, 0, 0), icon at (30, 40, 0), range 25: distance
                        // 50, so the icon moves to (15, 20, 0).
                        vec3Save = center.position + (vec3Save - center.position).normalized * range;
                    }
                }
                points[i].inMiniMapUI.transform.position = vec3Save;
            }

            if (followPlayer && points[i].type == MiniMapPoint.MiniPointType.Player)
            {
                // Moving the map by minus the player icon's position puts the player at the view
                // centre.
                map.anchoredPosition = -points[i].inMiniMapUI.rectTransform.anchoredPosition;
            }

            if (isAngleFollowPlayer && !isOpen && points[i].type == MiniMapPoint.MiniPointType.Player)
            {
                // Rotating center opposite the player icon's angle keeps the player facing up on
                // the closed map.
                center.localEulerAngles = -points[i].inMiniMapUI.transform.localEulerAngles;
            }
        }
    }

    public void FreshMapPanelSize()
    {
        FreshMapPanelSize(scale);
    }

    private bool tempDragerState;
    public void FreshMapPanelSize(float targetScale)
    {
        // Resizes only when the zoom or the drag state differs from the last resize.
        if (tempSizeScale != targetScale || tempDragerState != drager.enabled)
        {
            Vector2 offsetTemp = Vector2.zero;
            // While dragging is on, one viewport size is added; image 1000x800 at zoom 0.5 with a
            // 600x350 viewport gives 1100x750.
            if (drager.enabled)
                offsetTemp = dragerRectTransform.rect.size;
            map.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, mapImageRoot.rect.size.x * targetScale + offsetTemp.x);
            map.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, mapImageRoot.rect.size.y * targetScale + offsetTemp.y);
            tempSizeScale = targetScale;
            tempDragerState = drager.enabled;
        }
    }
    public void RemovePoint(MiniMapPoint miniPoint)
    {
        // Destroys the icon and removes the matching entry from the list.
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] == miniPoint)
            {
                Destroy(points[i].inMiniMapUI.gameObject);
                points.RemoveAt(i);
            }
        }
    }


    public virtual void AddPoint(MiniMapPoint miniPoint)
    {
        // Any existing icon is destroyed and earlier entries for the point are removed before a
        // fresh Image is made. FreashPoints sets its position each frame.
        if (miniPoint.inMiniMapUI != null)
            Destroy(miniPoint.inMiniMapUI.gameObject);
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] == miniPoint)
            {
                points.Remove(points[i]);
            }
        }
        GameObject newPoint = new GameObject();
        newPoint.name = miniPoint.gameObject.name;
        miniPoint.inMiniMapUI = newPoint.AddComponent<Image>();
        miniPoint.inMiniMapUI.sprite = miniPoint.pointSptite;
        newPoint.transform.SetParent(map);
        miniPoint.inMiniMapUI.rectTransform.sizeDelta = new Vector2(miniPoint.width, miniPoint.height);
        newPoint.transform.localScale = Vector3.one;
        miniPoint.inMiniMapUI.color = miniPoint.uiColor;
        points.Add(miniPoint);
    }

    Dictionary<string, RectTransform> _groupParents;

    public List<RectTransform> presetGroupParents = new List<RectTransform>();
    /// <summary>
    /// Created lazily; Awake fills it from presetGroupParents.
    /// </summary>
    Dictionary<string, RectTransform> groupParents { get { if (_groupParents == null) _groupParents = new Dictionary<string, RectTransform>(); return _groupParents; } }
    public RectTransform NavigationItemParent()
    {
        return GetGroupItemParent("NavigationItemGroup");
    }
    public RectTransform MissionItemParent()
    {
        return GetGroupItemParent("MissionItemGroup");
    }

    /// <summary>
    /// An uncached name is first looked up as a child of mapImageRoot's parent, otherwise a
    /// full-stretch RectTransform is created there. Either result is cached by name.
    /// </summary>
    public RectTransform GetGroupItemParent(string groupName)
    {
        if (!groupParents.ContainsKey(groupName))
        {
            var newParent = mapImageRoot.parent.FindChild(groupName) as RectTransform;
            bool isNewGenerate = newParent == null;
            if (newParent == null)
            {
                newParent = new GameObject(groupName).AddComponent<RectTransform>();
                newParent.parent = mapImageRoot.parent;
                newParent.pivot = Vector3.one * 0.5f;
                newParent.anchorMin = Vector2.zero;
                newParent.anchorMax = Vector2.one;
                newParent.offsetMin = Vector2.zero;
                newParent.offsetMax = Vector2.zero;
                newParent.localPosition = Vector3.zero;
                newParent.localRotation = Quaternion.identity;
                newParent.localScale = Vector3.one;
            }
            groupParents.Add(groupName, newParent);
            // New groups go after mapImageRoot, offset by the cache size; with mapImageRoot at
            // index 0 the first new group lands at index 1.
            if (isNewGenerate)
                newParent.SetSiblingIndex(mapImageRoot.GetSiblingIndex() + groupParents.Count);
        }
        return groupParents[groupName];
    }

    /// <summary>
    /// Places a block image once at its world x and z as local map coordinates, with no
    /// centeroffset or zoom applied. It is rotated by minus its yaw and moved to first sibling so
    /// it draws behind points. The block is kept in no list, so nothing repositions it.
    /// </summary>
    public void AddMapKuai(MiniMapKuai miniMapKuai)
    {
        GameObject newBlock = new GameObject();
        newBlock.name = miniMapKuai.gameObject.name;
        miniMapKuai.inMiniMapUI = newBlock.AddComponent<Image>();
        miniMapKuai.inMiniMapUI.sprite = miniMapKuai.mapSprite;
        newBlock.transform.SetParent(map);
        miniMapKuai.inMiniMapUI.rectTransform.sizeDelta = new Vector2(miniMapKuai.size, miniMapKuai.size);
        newBlock.transform.localScale = Vector3.one;
        newBlock.transform.localPosition = new Vector3(miniMapKuai.transform.position.x, miniMapKuai.transform.position.z, 0);
        newBlock.transform.localEulerAngles = new Vector3(0, 0, -miniMapKuai.transform.eulerAngles.y);
        newBlock.transform.SetAsFirstSibling();
        miniMapKuai.inMiniMapUI.color = miniMapKuai.uiColor;
    }
}
