using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PointerTests
    {
        /// <summary>
        /// Shared by the handlers; Press() empties it.
        /// </summary>
        static string log;

        static PointerAction Press()
        {
            log = "";
            var p = World.Find<PointerAction>("Canvas/Press");
            p.OnPointerInsideUpAction = () => log += "tap ";
            p.OnPointerLongTouchAction = () => log += "long ";
            p.OnPointerLongTouchUpInsideAction = () => log += "longUp ";
            p.OnPointerExitAction = () => log += "exit ";
            p.OnPointerUpOutSideAction = () => log += "upOutside ";
            return p;
        }

        [Fact]
        public void ATapIsNotALongPressAndEachReleaseSetsThePointerUp()
        {
            var world = new World("widgets");
            var p = Press();
            // Waiting past the long-press time shows that a tap never turns into a long press.
            world.Run("click Canvas/Press", "wait 1.5");
            Assert.Equal("tap ", log);
            Assert.True(p.isPointerUp);
            // A 1.2 s hold adds "long longUp" and no tap; the earlier "tap " is still in the log.
            world.Run("hold Canvas/Press 1.2");
            Assert.Equal("tap long longUp ", log);
            Assert.True(p.isPointerUp);
            // Releasing clears the long-press flag.
            Assert.False(p.isLongTouch);
        }

        [Fact]
        public void LeavingWhilePressedCancelsTheLongPress()
        {
            var world = new World("widgets");
            Press();
            // Dragging 100 px off the button leaves it before the long press, so only exit and
            // release outside are logged.
            world.Run("drag Canvas/Press 100 0", "wait 1.5");
            Assert.Equal("exit upOutside ", log);
        }

        [Fact]
        public void AHandlersExceptionIsLoggedAndTheRunGoesOn_AndAPathNamesTheNthOfSameNamedSiblings()
        {
            var world = new World("widgets");
            var press = World.Find("Canvas/Press");
            var first = Object.Instantiate(press, press.transform.parent).GetComponent<PointerAction>();
            var second = Object.Instantiate(press, press.transform.parent).GetComponent<PointerAction>();
            log = "";
            first.OnPointerInsideUpAction = () => throw new System.InvalidOperationException("tap");
            second.OnPointerInsideUpAction = () => log += "second ";
            // Run still reports success though the first handler throws; the exception is
            // collected in Engine.Exceptions.
            Assert.True(world.Host.Run("click Canvas/Press(Clone)"));
            Assert.IsType<System.InvalidOperationException>(Assert.Single(Engine.Exceptions));
            // "#2" picks the second sibling named Press(Clone).
            Assert.True(world.Host.Run("click Canvas/Press(Clone)#2"));
            Assert.Equal("second ", log);
        }

        [Fact]
        public void LongPointerButtonReportsPressAndRelease()
        {
            var world = new World("widgets");
            var btn = World.Find<LongPointerBtn>("Canvas/Repeat");
            string seen = "";
            btn.onPointerDown = () => seen += "down ";
            btn.onPointerUp = () => seen += "up ";
            world.Run("hold Canvas/Repeat 0.5");
            Assert.Equal("down up ", seen);
        }
    }
}
