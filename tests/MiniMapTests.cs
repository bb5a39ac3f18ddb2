/*
 * Drive the corner MiniMap through the engine host: each test builds the map's object tree, wires
 * its fields by hand, runs frames or seconds, and then checks markers, tweened layout, zoom steps
 * and player following. Markers are read through the inMiniMapUI field that each MiniMapPoint or
 * MiniMapKuai fills once an active map exists. map.points lists only the registered MiniMapPoint
 * objects. A PlayerPrefs key built from the map's hierarchy path carries the close-map zoom from
 * one map instance to the next.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MiniMapTests : EngineTest
    {
        /// <summary>
        /// SetParent with false keeps the new node's local values, so its layout starts from
        /// defaults instead of being shifted to hold its world position.
        /// </summary>
        static RectTransform Rect(string name, Transform parent)
        {
            GameObject obj = new GameObject(name);
            obj.transform.SetParent(parent, false);
            return (RectTransform)obj.transform;
        }

        /// <summary>
        /// The position is set before the component is added, so the component's first callbacks
        /// already see it.
        /// </summary>
        static T At<T>(string name, Vector3 position) where T : Component
        {
            GameObject obj = new GameObject(name);
            obj.transform.position = position;
            return obj.AddComponent<T>();
        }

        /// <summary>The corner map as the level UI holds it: MiniMap/Drag/Center/{MapImage, Map}, four edge limits.</summary>
        static MiniMap BuildMap()
        {
            RectTransform rt = Rect("MiniMap", new GameObject("Canvas").transform);
            // The root stays inactive while the fields are wired, so MiniMap's startup callbacks
            // run only at the SetActive(true) below, when every reference is set.
            rt.gameObject.SetActive(false);
            rt.sizeDelta = new Vector2(160, 160);
            rt.anchoredPosition = new Vector2(90, -90);
            MiniMap map = rt.gameObject.AddComponent<MiniMap>();
            map.drager = Make<ScrollRect>("Drag", rt);
            map.center = Rect("Center", map.drager.transform);
            map.mapImageRoot = Rect("MapImage", map.center);
            map.mapImageRoot.sizeDelta = new Vector2(1000, 1000);
            map.map = Rect("Map", map.center);
            map.limits = new Transform[4];
            // These are four (x, y) pairs, one per limit: (0, 1e4), (0, -1e4), (-1e4, 0) and (1e4,
            // 0). They place the limits 10000 units out on each side of the origin.
            float[] edges = { 0, 1e4f, 0, -1e4f, -1e4f, 0, 1e4f, 0 };
            for (int i = 0; i < 4; i++)
            {
                map.limits[i] = Rect("Limit" + i, rt);
                map.limits[i].position = new Vector3(edges[2 * i], edges[2 * i + 1], 0);
            }
            map.openButton = Make<Button>("Open", rt);
            map.closeButton = Make<Button>("Close", rt);
            map.points = new List<MiniMapPoint>();
            // Both configurations start with no zoom buttons; the zoom test adds its own buttons
            // to the close configuration.
            map.closeMapScaleZoomConfiguration = new MiniMap.ScaleZoomConfiguration();
            map.openMapScaleZoomConfiguration = new MiniMap.ScaleZoomConfiguration();
            map.openFlags = new GameObject[0];
            map.closeFlags = new GameObject[0];
            rt.gameObject.SetActive(true);
            return map;
        }

        [Fact]
        public void EnabledPointsAndTilesGetMarkersAtTheirWorldXZAndLoseThemWhenDisabled()
        {
            // This point exists and runs a frame before any map does. The later assertions show
            // that a map picks up points created before it.
            MiniMapPoint early = At<MiniMapPoint>("Factory", new Vector3(30, 5, 20));
            EngineHost.RunFrames(1);
            MiniMap map = BuildMap();
            // With this offset, the point at world x 30, z 20 is expected at anchored position
            // (20, 10).
            map.centeroffset = new Vector2(10, 0);
            MiniMapPoint item = Make<MiniMapPoint>("Item");
            MiniMapKuai tile = At<MiniMapKuai>("Tile", new Vector3(100, 0, 50));
            EngineHost.RunFrames(1);

            Image marker = early.inMiniMapUI;
            Assert.NotNull(marker);
            Assert.Same(map.map, marker.transform.parent);
            Assert.Equal(new Vector3(20, 10, 0), marker.rectTransform.anchoredPosition3D);
            // There are two points, the early one and Item. The tile gets a marker but is not
            // added to points.
            Assert.Equal(2, map.points.Count);
            Assert.Same(map.map, item.inMiniMapUI.transform.parent);
            // The tile's marker is expected at its raw world x and z as local position, and as the
            // first among its siblings.
            Assert.Equal(new Vector3(100, 50, 0), tile.inMiniMapUI.transform.localPosition);
            Assert.Equal(0, tile.inMiniMapUI.transform.GetSiblingIndex());

            Image tileImage = tile.inMiniMapUI;
            early.enabled = false;
            tile.enabled = false;
            EngineHost.RunFrames(1);
            // Unity's overloaded == reports destroyed objects as null, so these checks show the
            // markers were destroyed when their owners were disabled.
            Assert.True(marker == null);
            Assert.True(tileImage == null);
            Assert.Equal(new[] { item }, map.points);

            // With the first map deactivated and a second built, Item's marker moves to the second
            // map. Reactivating the first map moves it back without running a frame, so the move
            // happens while the map is being enabled.
            map.gameObject.SetActive(false);
            MiniMap second = BuildMap();
            EngineHost.RunFrames(1);
            Assert.Same(second.map, item.inMiniMapUI.transform.parent);
            second.gameObject.SetActive(false);
            map.gameObject.SetActive(true);
            Assert.Same(map.map, item.inMiniMapUI.transform.parent);
            AssertNoErrors();
        }

        [Fact]
        public void OpeningAndClosingTweenTheViewEvenWhileTimeIsFrozen()
        {
            MiniMap map = BuildMap();
            // setTimeScale makes opening freeze Time.timeScale. The tween still finishes within
            // 0.6 s, so it must run on time that ignores timeScale.
            map.setTimeScale = true;
            RectTransform rt = (RectTransform)map.transform;
            EngineHost.RunFrames(1);
            Assert.True(map.openButton.gameObject.activeSelf);
            Assert.False(map.closeButton.gameObject.activeSelf);

            map.OpenBigMap();
            Assert.Equal(0f, Time.timeScale);
            Assert.True(map.isInTweening);
            EngineHost.RunSeconds(0.6f);
            Assert.True(map.IsInOpen);
            Assert.False(map.isInTweening);
            Assert.True(map.drager.enabled);
            Assert.Equal(map.openMapSize, rt.sizeDelta);
            Assert.Equal(map.openMapAnchorPosition, rt.anchoredPosition);
            Assert.Equal(map.openMapScale, map.scale, 3);
            Assert.True(map.closeButton.gameObject.activeSelf);
            Assert.False(map.openButton.gameObject.activeSelf);

            // Closing through the button's listener also checks that the listener is wired.
            map.closeButton.onClick.Invoke();
            EngineHost.RunSeconds(0.6f);
            Assert.False(map.IsInOpen);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(new Vector2(160, 160), rt.sizeDelta);
            Assert.Equal(new Vector2(90, -90), rt.anchoredPosition);
            // 0.5 is the closed-map scale here and also the starting scale in the zoom test.
            Assert.Equal(0.5f, map.scale, 3);
            Assert.True(map.followPlayer);
            Assert.True(map.openButton.gameObject.activeSelf);
            Assert.False(map.closeButton.gameObject.activeSelf);
            AssertNoErrors();
        }

        [Fact]
        public void ZoomStepsClampToTheViewRangeAreSavedByPathAndGreyTheButtonsAtTheEnds()
        {
            MiniMap map = BuildMap();
            Button zoomIn = Make<Button>("In"), zoomOut = Make<Button>("Out");
            map.closeMapScaleZoomConfiguration.zoomInButtons.Add(zoomIn);
            map.closeMapScaleZoomConfiguration.zoomOutButtons.Add(zoomOut);
            EngineHost.RunFrames(1);
            // The map is panned 100 units so that the zoom's rescaling of the pan position can be
            // measured.
            map.map.anchoredPosition = new Vector2(100, 0);

            // Zooming the big map while it is closed leaves the scale untouched.
            map.ZoomBigMap(1);
            Assert.Equal(0.5f, map.scale);
            map.ZoomCloseMap(1);
            // One step adds 0.2, so 0.5 becomes 0.7. The x pan scales by the same ratio: 100 × 0.7
            // / 0.5 = 140.
            Assert.Equal(0.7f, map.scale, 3);
            Assert.Equal(140f, map.map.anchoredPosition.x, 2);

            // Twenty steps overshoot and clamp at the maximum of 2. The value is saved under the
            // hierarchy path "Canvas/MiniMap" plus the setting name. At the maximum, zoom-in greys
            // out; one step back re-enables it; the minimum of 0.2 greys out zoom-out.
            map.ZoomCloseMap(20);
            Assert.Equal(2f, map.scale);
            Assert.Equal(2f, PlayerPrefs.GetFloat("Canvas/MiniMap-> Close Map Scale"));
            Assert.False(zoomIn.interactable);
            Assert.True(zoomOut.interactable);
            map.ZoomCloseMap(-1);
            Assert.True(zoomIn.interactable);
            map.ZoomCloseMap(-20);
            Assert.Equal(0.2f, map.scale);
            Assert.False(zoomOut.interactable);

            // Destroying the whole canvas and building a fresh map shows that the saved 0.2 is
            // read back on startup.
            Object.Destroy(map.transform.root.gameObject);
            EngineHost.RunFrames(1);
            Assert.Equal(0.2f, BuildMap().scale);
            AssertNoErrors();
        }

        [Fact]
        public void FollowPlayerKeepsThePlayerMarkerInTheMiddle()
        {
            MiniMap map = BuildMap();
            map.followPlayer = true;
            MiniMapPoint player = Make<MiniMapPoint>("Player");
            player.type = MiniMapPoint.MiniPointType.Player;
            // A player at x 40, z -20 with scale 0.5 puts Map at (-20, 10). Map moves by the
            // player's negated x and z times the scale, so (0, 60) later gives (0, -30).
            player.transform.position = new Vector3(40, 0, -20);
            EngineHost.RunFrames(1);
            Assert.Equal(new Vector2(-20, 10), map.map.anchoredPosition);

            player.transform.position = new Vector3(0, 0, 60);
            EngineHost.RunFrames(1);
            Assert.Equal(new Vector2(0, -30), map.map.anchoredPosition);
            AssertNoErrors();
        }
    }
}
