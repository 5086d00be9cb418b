using TipWindows;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class WidgetTests
    {
        [Fact]
        public void LoaderShowsTheSpinnerOnlyAfterItsWaitAndARepeatRestartsIt()
        {
            var world = new World("widgets");
            var spinner = World.Find("Loader/Spinner");
            Loader.instance.setAfterTimeShow();
            world.Run("wait 1");
            Assert.False(spinner.activeSelf);
            // A repeat call restarts the wait. The spinner shows between 1 and 1.6 s after the
            // last call.
            Loader.instance.setAfterTimeShow();
            world.Run("wait 1");
            Assert.False(spinner.activeSelf);
            world.Run("wait 0.6");
            Assert.True(spinner.activeSelf);
            Assert.True(Loader.instance.isloading);

            Loader.instance.setLoaderHide();
            // After hiding, the whole Loader is inactive and isloading is false.
            world.Run("wait 2");
            Assert.False(World.Find("Loader").activeSelf);
            Assert.False(Loader.instance.isloading);
        }

        [Fact]
        public void FairyMovesAlongTheBarByTheLoadedShare()
        {
            new World("widgets");
            World.Find<LoadingMoveFairy>("Fairy").updateMove(0.5f);
            // This is the sprite position for a 0.5 share on the widgets scene's bar.
            Assert.Equal(new Vector3(-10f, -394f, -3151f), World.Find("Fairy/Sprite").transform.localPosition);
        }

        [Fact]
        public void ApAndHpShowsCurrentOverTotalAndTheShare()
        {
            new World("widgets");
            Assert.Equal("100/100", World.Find<Text>("Hp/Label").text);
            World.Find<UIApAndHP>("Hp").SetNumAndText(50, 200);
            Assert.Equal("50/200", World.Find<Text>("Hp/Label").text);
            // 50 over 200 gives a slider value of 0.25.
            Assert.Equal(0.25f, World.Find<Slider>("Hp").value);
        }

        [Fact]
        public void RenderOrderComesFromTheNearestCanvasUnlessOverridden()
        {
            var world = new World("widgets");
            // The sorting values are applied only after a short run, not at load.
            world.Run("wait 0.1");
            var spark = World.Find<Renderer>("Canvas/Effect/Spark");
            var smoke = World.Find<Renderer>("Canvas/Effect/Spark/Smoke");
            var flash = World.Find<Renderer>("Canvas/Effect/Top/Flash");
            Assert.Equal(7, spark.sortingOrder);
            Assert.Equal("UI", smoke.sortingLayerName);
            Assert.Equal(SortingLayer.NameToID("UI"), smoke.sortingLayerID);
            // Flash keeps its own order and layer, and a change to the root canvas does not reach
            // it.
            Assert.Equal(20, flash.sortingOrder);
            Assert.Equal("Top", flash.sortingLayerName);

            World.Find<Canvas>("Canvas").sortingOrder = 9;
            world.Run("wait 0.1");
            // Smoke follows the root canvas's new order of 9.
            Assert.Equal(9, smoke.sortingOrder);
            Assert.Equal(20, flash.sortingOrder);
        }

        [Fact]
        public void EdgeHidesItsBlackImageShortlyAfterTheDelayStarts()
        {
            var world = new World("widgets");
            Edge.Instance.setActiveObj(true);
            Edge.Instance.startDelay();
            // Black is still shown at 0.06 s and hidden by 0.12 s.
            world.Run("wait 0.06");
            Assert.True(World.Find("edge/Black").activeSelf);
            world.Run("wait 0.06");
            Assert.False(World.Find("edge/Black").activeSelf);
        }

        [Fact]
        public void SkillTipShowsItsTextsAndATapHidesIt()
        {
            var world = new World("widgets");
            var tip = World.Find("Canvas/Tip").GetComponent<SimpleSkillTip>();
            tip.setInfo("Slash", "Deals damage", "Lv 2");
            // show writes the Tip's tree with its texts to Output.
            world.Run("show Canvas/Tip");
            Assert.Contains("Title [text \"Slash\"]", world.Output.ToString());
            Assert.Contains("Content2 [text \"Lv 2\"]", world.Output.ToString());
            world.Run("click Canvas/Tip");
            Assert.False(tip.gameObject.activeSelf);
        }
    }
}
