/*
 * Checks scene-dressing components: lamp patterns, timed swaps of colors, textures and text,
 * season-dependent tiles and props, placeholders that replace or remove themselves, and UI sizing
 * and paging. Inactive creates a disabled object so fields can be filled before the component's
 * Awake and OnEnable run. Materials and textures are built through non-public constructors via
 * Activator. Each test configures components, advances the host loop with RunFrames or RunSeconds,
 * and asserts on active flags, colors, textures, text and transforms. The static
 * SceneChanger.index picks a season and is set back to 0 afterwards so later tests see the
 * default.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;

namespace Game.Tests
{
    public class DressingTests : EngineTest
    {
        /// <summary>
        /// The object is inactive when the component is added, so Unity holds back Awake and
        /// OnEnable until the caller activates it.
        /// </summary>
        static T Inactive<T>(string name, Transform parent = null) where T : Component
        {
            GameObject obj = new GameObject(name);
            obj.SetActive(false);
            obj.transform.SetParent(parent, false);
            return obj.AddComponent<T>();
        }

        static Material NewMaterial()
        {
            // Passing true lets Activator use a non-public parameterless constructor. The color
            // starts white so later color checks have a known base.
            Material m = (Material)System.Activator.CreateInstance(typeof(Material), true);
            m.color = Color.white;
            return m;
        }

        [Fact]
        public void LampPatternsStepOnUnscaledTimeAndSetEachLamp()
        {
            // With timeScale at 0, scaled time is frozen, so any pattern change below can only
            // come from unscaled time.
            Time.timeScale = 0;
            FlashLightControl control = Make<FlashLightControl>();
            control.lightsParent = control.transform;
            List<GameObject> on = new List<GameObject>();
            for (int i = 0; i < 4; i++)
            {
                FlashLight lamp = Make<FlashLight>("Lamp" + i, control.transform);
                lamp.onStateFlags.Add(new GameObject("On"));
                lamp.offStateFlags.Add(new GameObject("Off"));
                on.Add(lamp.onStateFlags[0]);
            }
            // GetItems runs only after the four lamps exist under lightsParent, so it can collect
            // all of them.
            control.GetItems();
            // Encodes each lamp's On flag as one digit, lamp 0 first. For example, "0101" means
            // lamps 1 and 3 are lit.
            System.Func<string> lit = () => string.Concat(on.Select(o => o.activeSelf ? "1" : "0"));

            RunFrames(1);
            Assert.Equal("0101", lit());
            // After 1.9 s the first pattern still holds, and another 0.2 s flips it, so the step
            // lands between 1.9 and 2.1 seconds.
            RunSeconds(1.9f);
            Assert.Equal("0101", lit());
            RunSeconds(0.2f);
            Assert.Equal("1010", lit());

            // In the running pattern with nowIndex 2, ChangeState is expected to light every lamp
            // except index 2, and to bring horseLampCount, set here to 9, down to 3.
            control.lightState = FlashLightControl.LightState.RuningHorseLamp;
            control.horseLampCount = 9;
            control.nowIndex = 2;
            control.ChangeState();
            Assert.Equal("1101", lit());
            Assert.Equal(3, control.horseLampCount);
            AssertNoErrors();
        }

        /// <summary>
        /// Sums the absolute differences of the RGB channels and requires less than 0.15. Alpha is
        /// ignored, so an interpolated color passes when it is close.
        /// </summary>
        static void Near(Color want, Color got)
        {
            Assert.True(Mathf.Abs(want.r - got.r) + Mathf.Abs(want.g - got.g) + Mathf.Abs(want.b - got.b) < 0.15f);
        }

        [Fact]
        public void TextureLightTextAndProjectorSwapsRunOnTheirTimers()
        {
            // Kept inactive until the material and both textures are assigned.
            ChangeLiget swap = Inactive<ChangeLiget>("Sign");
            swap.lightMaterial = NewMaterial();
            swap.texture1 = (Texture2D)System.Activator.CreateInstance(typeof(Texture2D), true);
            swap.texture2 = (Texture2D)System.Activator.CreateInstance(typeof(Texture2D), true);
            swap.time = 0.5f;
            swap.gameObject.SetActive(true);
            Light light = Make<Light>();
            light.gameObject.AddComponent<LightChange>();
            MeshRenderer board = Make<MeshRenderer>();
            board.sharedMaterial = NewMaterial();
            board.gameObject.AddComponent<Pai>();
            Text tip = Make<Text>();
            tip.gameObject.AddComponent<ChangeText>().strs = new[] { "a", "b", "c" };
            LampCull cull = Inactive<LampCull>("Lamp");
            cull.lights = Make<Projector>();

            // Timeline in seconds after this frame: at 0.44 the light is near red; at 0.80 the
            // text is fully visible, the board is gray and there is no texture yet; at 1.05
            // texture2 shows; at 1.55 texture1 returns and the light is near blue; at 2.05 the
            // text has moved to the next string.
            RunFrames(1);
            string first = tip.text;
            Assert.Equal(0f, tip.color.a);
            RunSeconds(0.44f);
            Near(Color.red, light.color);
            RunSeconds(0.36f);
            Assert.Equal(1f, tip.color.a);
            Near(Color.gray, board.material.color);
            Assert.Null(swap.lightMaterial.mainTexture);
            RunSeconds(0.25f);
            Assert.Same(swap.texture2, swap.lightMaterial.mainTexture);
            RunSeconds(0.5f);
            Assert.Same(swap.texture1, swap.lightMaterial.mainTexture);
            Near(Color.blue, light.color);
            RunSeconds(0.5f);
            // Worked example: if the first text was "c", IndexOf gives 2 and (2 + 1) % 3 is 0, so
            // "a" is expected.
            Assert.Equal("abc"[("abc".IndexOf(first) + 1) % 3].ToString(), tip.text);

            // The projector is expected to be disabled once the object activates, and enabled
            // again by the OnBecameVisible message.
            cull.gameObject.SetActive(true);
            RunFrames(1);
            Assert.False(cull.lights.enabled);
            cull.SendMessage("OnBecameVisible");
            Assert.True(cull.lights.enabled);
            AssertNoErrors();
        }

        [Fact]
        public void ARoadTileShowsTheSeasonAndTurnsToARandomExitOfItsRoadData()
        {
            // With index 2, only the child named "2" of the four children should stay active.
            SceneChanger.index = 2;
            Map tile = Make<Map>();
            for (int i = 0; i < 4; i++)
            {
                new GameObject(i.ToString()).transform.SetParent(tile.transform, false);
            }
            RunFrames(10);
            Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => tile.transform.GetChild(i).gameObject.activeSelf));
            SceneChanger.index = 0;

            // With is90 set and an entry direction of (0, 1), 40 random turns must give exactly
            // two distinct exits. The yaw follows the exit: 0 when outMapVec.x is positive, 90
            // otherwise.
            tile.is90 = true;
            HashSet<Vector2> exits = new HashSet<Vector2>();
            for (int i = 0; i < 40; i++)
            {
                tile.ChooseRotateRandom(new Vector2(0, 1));
                exits.Add(tile.outMapVec);
                Assert.Equal(tile.outMapVec.x > 0 ? 0f : 90f, tile.transform.eulerAngles.y, 3);
            }
            Assert.Equal(2, exits.Count);
            AssertNoErrors();
        }

        [Fact]
        public void AGaragePropPlaceholderTakesTheSeasonsTree()
        {
            // With the Garage scene loaded and index 3, the placeholder is expected to replace
            // itself with a Winter prop that keeps its local scale of 2.
            LoadScene("Garage");
            SceneChanger.index = 3;
            Transform parent = new GameObject("Props").transform;
            ItemSkin skin = Make<ItemSkin>("Placeholder", parent);
            skin.transform.localScale = Vector3.one * 2;
            RunFrames(1);
            SceneChanger.index = 0;
            // Unity's overloaded == reports a destroyed object as null, so destruction is checked
            // with == rather than Assert.Null.
            Assert.True(skin == null);
            Transform prop = Assert.Single(parent.GetComponentsInChildren<Transform>(), t => t != parent);
            Assert.StartsWith("Winter", prop.name);
            Assert.Equal(Vector3.one * 2, prop.localScale);
            AssertNoErrors();
        }

        [Fact]
        public void PlaceholdersAreReplacedOrRemovedWhenTheFrameLoopGetsThere()
        {
            Transform parent = new GameObject("Parent").transform;
            // replaceObj is set while the placeholder is inactive. The clone is expected under the
            // same parent, at the placeholder's position.
            Replace replace = Inactive<Replace>("Placeholder", parent);
            replace.replaceObj = new GameObject("Real");
            replace.transform.position = new Vector3(1, 2, 3);
            replace.gameObject.SetActive(true);
            DelayDistroy timed = Make<DelayDistroy>();
            timed.dalaySecond = 1;
            GameObjectSet set = Make<GameObjectSet>();
            set.Destroy(0.5f);
            // a has a trigger collider, and b has a plain one plus a next link to c. After one
            // frame, a is expected to take c as its next, and all three are destroyed.
            RoadPoint a = Make<RoadPoint>(), b = Make<RoadPoint>(), c = Make<RoadPoint>();
            a.gameObject.AddComponent<SphereCollider>().isTrigger = true;
            b.gameObject.AddComponent<SphereCollider>();
            b.next = c;
            c.transform.position = Vector3.one * 10;
            Dontde kept = Make<Dontde>();
            // FillInfo is expected to make num copies of prefab under the prefab's parent and then
            // destroy the prefab.
            FillInfo fill = Make<FillInfo>();
            fill.prefab = new GameObject("Row");
            fill.prefab.transform.SetParent(parent, false);
            fill.num = 3;

            RunFrames(1);
            Assert.True(replace == null);
            Assert.Equal(new Vector3(1, 2, 3), parent.Find("Real(Clone)").position);
            Assert.Same(c, a.next);
            Assert.True(a == null && b == null && c == null);
            Assert.True(fill.prefab == null);
            Assert.Equal(3, parent.GetComponentsInChildren<Transform>().Count(t => t.name == "Row(Clone)"));
            // 0.6 s passes the 0.5 s delay given to set but not timed's dalaySecond of 1. The next
            // 0.5 s passes that as well.
            RunSeconds(0.6f);
            Assert.True(set == null);
            Assert.True(timed != null);
            RunSeconds(0.5f);
            Assert.True(timed == null);
            // A scene load leaves the Dontde object alive.
            LoadScene("Level");
            Assert.True(kept != null);
            AssertNoErrors();
        }

        [Fact]
        public void ASpriteIsFittedIntoItsViewWithoutGrowing()
        {
            Image image = Make<Image>();
            // With setNativeSize off, the 50 by 25 rect is expected to become 25 by 25. After
            // viewSize becomes 400 by 400 and a new sprite is assigned, the rect becomes 100 by
            // 100, not the view's size.
            image.rectTransform.sizeDelta = new Vector2(50, 25);
            ImageSpriteSizeSetter setter = image.gameObject.AddComponent<ImageSpriteSizeSetter>();
            setter.setNativeSize = false;
            setter.SetSprite(new Sprite());
            Assert.Equal(new Vector2(25, 25), image.rectTransform.rect.size);
            setter.viewSize = new Vector2(400, 400);
            image.sprite = new Sprite();
            RunFrames(1);
            Assert.Equal(new Vector2(100, 100), image.rectTransform.rect.size);

            FillImage fill = Make<FillImage>();
            fill.maskImage = image;
            // ChangeValue(1) is expected to set the mask's fillAmount to 0.8.
            fill.ChangeValue(1);
            Assert.Equal(0.8f, image.fillAmount, 3);

            // A setter with default fields must survive a frame without logging errors and leave
            // view null.
            ImageSpriteSizeSetter bare = Make<ImageSpriteSizeSetter>();
            RunFrames(1);
            Assert.Null(bare.view);
            AssertNoErrors();
        }

        [Fact]
        public void PageDotsFollowThePageTheStripSnapsTo()
        {
            // maxPage 3 gives three dots. The third dot sits at anchored x 20, and page 0 is
            // marked chosen.
            PageSelect pages = Make<PageSelect>();
            pages.content = Make<RectTransform>("Content");
            pages.maxPage = 3;
            PagePoint1 dots = Inactive<PagePoint1>("Dots");
            dots.selector = pages;
            dots.choosePoint = new Sprite();
            dots.noChoosePoint = new Sprite();
            // The dots are activated only after selector and both sprites are set. Then 0.2 s lets
            // them be built.
            dots.gameObject.SetActive(true);
            RunSeconds(0.2f);
            Assert.Equal(3, dots.points.Count);
            Assert.Equal(new Vector2(20, 0), dots.points[2].rectTransform.anchoredPosition);
            Assert.Same(dots.choosePoint, dots.points[0].sprite);

            // Leaving the content at x -260 and ending the drag is expected to settle on page 2 at
            // x -200 within 0.4 s, with the chosen sprite moving to the third dot.
            pages.content.anchoredPosition = new Vector2(-260, 0);
            pages.OnEndDrag(null);
            RunSeconds(0.4f);
            Assert.Equal(2, pages.nowPage);
            Assert.Equal(-200f, pages.content.anchoredPosition.x, 2);
            Assert.Same(dots.choosePoint, dots.points[2].sprite);
            Assert.Same(dots.noChoosePoint, dots.points[0].sprite);

            // Calling Creat again must not add dots: both the list and the child count stay at 3.
            dots.Creat();
            RunFrames(2);
            Assert.Equal(3, dots.points.Count);
            Assert.Equal(3, dots.transform.childCount);
            AssertNoErrors();
        }

        [Fact]
        public void LevelCreatorPutsTheStartOnAPickedMissionAndClearsTheRest()
        {
            LevelCreator creator = Make<LevelCreator>();
            creator.startpoint = new GameObject("Start").transform;
            creator.number = 2;
            creator.missionlist = Enumerable.Range(0, 3).Select(i => new GameObject("M" + i)).ToList();
            creator.finallist = Enumerable.Range(0, 2).Select(i => new GameObject("F" + i)).ToList();
            List<GameObject> all = creator.missionlist.Concat(creator.finallist).ToList();
            // Each object is placed at x equal to its index in all, so the start position shows
            // which mission was taken.
            all.ForEach(o => o.transform.position = Vector3.right * all.IndexOf(o));
            // CreartLevel is invoked by message. One of the three missions and one of the two
            // finals are expected to be destroyed, and the start sits 2.5 above the destroyed
            // mission.
            creator.SendMessage("CreartLevel");
            GameObject spot = Assert.Single(all.Take(3), o => o == null);
            Assert.Single(all.Skip(3), o => o == null);
            Assert.Equal(Vector3.right * all.IndexOf(spot) + Vector3.up * 2.5f, creator.startpoint.position);
            AssertNoErrors();
        }

        [Fact]
        public void TheEasyEditorEnemyPlaysItsAnimationOnFury()
        {
            // GetIntoFuryState is expected to start the Animation on the same object.
            EasyEditor.EasyEditorEnemy enemy = Make<EasyEditor.EasyEditorEnemy>();
            Animation anim = enemy.gameObject.AddComponent<Animation>();
            enemy.GetIntoFuryState();
            Assert.True(anim.isPlaying);
            AssertNoErrors();
        }
    }
}
