using System.IO;
using Game.Utils.Extends;
using U3D.Utils;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void GameResCopiesAPrefabWithItsInnerLinksPointingIntoTheCopy()
        {
            // The world must exist before GameRes can instance anything. The object itself is not
            // used.
            new World();
            var box = GameRes.Instance("Tests/Box", new Vector3(1, 2, 3), Quaternion.identity);
            var again = GameRes.Instance("Tests/Box");
            Assert.Equal("Box(Clone)", box.name);
            Assert.Equal(new Vector3(1, 2, 3), box.transform.position);
            var lid = box.transform.Find("Lid").gameObject;
            Assert.Equal("lid", lid.GetComponent<Text>().text);
            // The Edge on the copy hides the copy's own Lid, and the second copy is left alone.
            box.GetComponent<Edge>().setActiveObj(false);
            Assert.False(lid.activeSelf);
            Assert.True(again.transform.Find("Lid").gameObject.activeSelf);
            // A missing prefab gives null and does not throw.
            Assert.Null(GameRes.Instance("Tests/Missing"));
        }

        [Fact]
        public void ComponentHelpersAddOnceMapActiveChildrenAndDeleteAtFrameEnd()
        {
            var world = new World();
            var root = new GameObject("Root");
            var child = new GameObject("Child");
            child.transform.SetParent(root.transform);
            var hidden = new GameObject("Hidden");
            hidden.transform.SetParent(root.transform);
            hidden.SetActive(false);
            var text = root.AddComponentOnce<Text>();
            // A second call returns the component already there.
            Assert.Same(text, root.AddComponentOnce<Text>());
            child.AddComponentOnce<Text>((Text t) => t.text = "child");
            hidden.AddComponent<Text>();
            int count = 0;
            // Inactive children are skipped, so only Root and Child are counted.
            root.MapComponent<Text>((Text t) => count++);
            Assert.Equal(2, count);
            Assert.Equal("child", child.GetComponent<Text>().text);

            root.DelComponent<Text>();
            // DelComponent removes the component only at frame end.
            Assert.NotNull(root.GetComponent<Text>());
            world.Run("wait 0.02");
            Assert.Null(root.GetComponent<Text>());
        }

        [Fact]
        public void CoroutineHelpersWaitLoopAndStopWithTheirObject()
        {
            var world = new World();
            var owner = new GameObject("Owner").AddComponent<FightLoader>();
            int delayed = 0, looped = 0, frames = 0, ended = 0;
            owner.Delay(0.5f, () => delayed++);
            // Loop stops once its callback returns true. It fires at 0.1, 0.2 and 0.3 s, so the
            // count stays at 3.
            owner.Loop(0.1f, () => ++looped == 3);
            owner.LoopFrame(() => frames++);
            owner.FrameEnd(() => ended++);
            // Delay with no action starts nothing and returns null.
            Assert.Null(owner.Delay(1f, null));
            world.Run("wait 0.4");
            Assert.Equal(0, delayed);
            Assert.Equal(1, ended);
            world.Run("wait 0.2");
            Assert.Equal(1, delayed);
            Assert.Equal(3, looped);
            // Deactivating the owner stops its frame loop.
            owner.gameObject.SetActive(false);
            int seen = frames;
            world.Run("wait 0.2");
            Assert.Equal(seen, frames);
        }

        [Fact]
        public void AudioClipWrittenAndReadBackIsTheSameClip()
        {
            // 3 samples by 2 channels is 6 interleaved floats.
            var clip = AudioClip.Create("hit", 3, 2, 22050, false);
            clip.SetData(new[] { 0.1f, -0.2f, 0.3f, -0.4f, 0.5f, -0.6f }, 0);
            var stream = new MemoryStream();
            var type = new ES2_AudioClip();
            type.Write(clip, new ES2Writer(stream));
            // The stream is rewound so the read starts where the write began.
            stream.Position = 0;
            var back = (AudioClip)type.Read(new ES2Reader(stream));
            Assert.Equal("hit", back.name);
            Assert.Equal((3, 2, 22050), (back.samples, back.channels, back.frequency));
            var samples = new float[6];
            back.GetData(samples, 0);
            Assert.Equal(new[] { 0.1f, -0.2f, 0.3f, -0.4f, 0.5f, -0.6f }, samples);
        }
    }
}
