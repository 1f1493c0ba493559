/*
 * Tests GameUtil's audio loading, transform and GameObject helpers, IsNull and MD5 hashing, using
 * files written under TestGame.Root and the engine folders. The Load helper runs a loader to
 * completion and returns what its callback received. A loader may return a coroutine, which Load
 * steps with MoveNext until it ends, or null if it has already called back. The captured status
 * starts at -1, so a loader that never calls back leaves a status that no assert accepts.
 */
using System;
using System.Collections;
using Game.Module;
using Game.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class GameUtilTests
    {
        static (AudioClip clip, AssetReqType status) Load(Func<Action<AudioClip, AssetReqType>, IEnumerator> load)
        {
            (AudioClip, AssetReqType) result = (null, (AssetReqType)(-1));
            IEnumerator routine = load((clip, status) => result = (clip, status));
            // Yielded values are ignored. The null check covers LoadAudio, whose wrapper calls
            // GameUtil.LoadAudio directly and returns null.
            while (routine != null && routine.MoveNext()) { }
            return result;
        }

        static (AudioClip clip, AssetReqType status) LoadAudio(string name)
        {
            return Load(callback => { GameUtil.LoadAudio(name, callback); return null; });
        }

        [Fact]
        public void LoadAudioReadsAnHttpNameFromTheVoiceCache()
        {
            // The cached name has no space, while the asked name "hel lo" has one, so the test
            // expects LoadAudio to drop the space when it forms the path under cacheVoicePath.
            TestGame.Wav(PathUtil.cacheVoicePath + "/http://host/hello.wav", 2, 22050, 100);
            var (clip, status) = LoadAudio("http://host/hel lo.wav");
            Assert.Equal(AssetReqType.Success, status);
            Assert.Equal((2, 22050, 100), (clip.channels, clip.frequency, clip.samples));
        }

        [Fact]
        public void LoadAudioLoadsOtherNamesThroughAssetManager()
        {
            // Resources.Load reads Assets/Resources/<name>.wav, so "Sounds/click" finds this file
            // through AssetManager, while "Sounds/none" has no file and must give (null, Faild).
            TestGame.Wav(Application.dataPath + "/Resources/Sounds/click.wav", 1, 8000, 50);
            var (clip, status) = LoadAudio("Sounds/click");
            Assert.Equal(AssetReqType.Success, status);
            Assert.Equal(50, clip.samples);
            Assert.Equal((null, AssetReqType.Faild), LoadAudio("Sounds/none"));
        }

        [Fact]
        public void LoadMusicGivesTheClipOfAWavFileOrFaild()
        {
            // LoadMusic takes a full file path rather than a Resources name, and a path with no
            // file must still call back with Faild.
            TestGame.Wav(TestGame.Root + "/music.wav", 2, 44100, 10);
            var (clip, status) = Load(callback => GameUtil.LoadMusic(TestGame.Root + "/music.wav", callback));
            Assert.Equal(AssetReqType.Success, status);
            Assert.Equal((2, 44100, 10), (clip.channels, clip.frequency, clip.samples));
            Assert.Equal((null, AssetReqType.Faild), Load(callback => GameUtil.LoadMusic(TestGame.Root + "/none.wav", callback)));
        }

        [Fact]
        public void SetParentAndResetPutsTheChildAtTheParentsOrigin()
        {
            var parent = new GameObject("parent");
            var moved = new Vector3(1, 2, 3);
            var first = new GameObject("first");
            var second = new GameObject("second");
            foreach (var child in new[] { first, second })
            {
                // The chained assignment sets all three local values to (1,2,3), so resetting them
                // to zero, zero and one is visible.
                child.transform.localPosition = child.transform.localEulerAngles = child.transform.localScale = moved;
            }

            GameUtil.SetParentAndReset(first, parent);
            // A null parent detaches the child and, as the next asserts show, leaves its local
            // values untouched. Only the later call with a real parent resets them.
            second.transform.SetParentAndReset(null);
            Assert.Null(second.transform.parent);
            Assert.Equal(moved, second.transform.localScale);
            second.transform.SetParentAndReset(parent.transform);

            foreach (var child in new[] { first, second })
            {
                Assert.Same(parent.transform, child.transform.parent);
                Assert.Equal((Vector3.zero, Vector3.zero, Vector3.one),
                    (child.transform.localPosition, child.transform.localEulerAngles, child.transform.localScale));
            }
        }

        [Fact]
        public void HideShowAndPlayAnimByIntOnAChildsAnimator()
        {
            var go = new GameObject("hero");
            var body = new GameObject("body");
            var animator = body.AddComponent<Animator>();
            // The Animator sits on a child, so PlayAnimByInt has to look past go's own components
            // to set "state".
            body.transform.SetParent(go.transform);

            GameUtil.HideGo(go);
            Assert.False(go.activeSelf);
            GameUtil.ShowGo(go);
            Assert.True(go.activeSelf);
            GameUtil.PlayAnimByInt(go, "state", 3);
            Assert.Equal(3, animator.GetInteger("state"));
        }

        [Fact]
        public void IsNullForNullLiveAndDestroyedObjects()
        {
            var go = new GameObject("live");
            Assert.False(GameUtil.IsNull(go));
            // Destroy marks go destroyed, after which Equals reports it equal to null, and IsNull
            // is expected to return true.
            UnityEngine.Object.Destroy(go);
            Assert.True(GameUtil.IsNull(go));
            Assert.True(GameUtil.IsNull(null));
        }

        [Fact]
        public void GetMD5HashFromFileGivesLowercaseHexOrThrows()
        {
            string path = TestGame.Write(TestGame.Root, "md5.txt", "abc");
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", GameUtil.GetMD5HashFromFile(path));
            // Assert.Throws requires the exact type Exception, so a missing file must surface as a
            // plain Exception carrying this message prefix, not as FileNotFoundException.
            var error = Assert.Throws<Exception>(() => GameUtil.GetMD5HashFromFile(TestGame.Root + "/none.txt"));
            Assert.StartsWith("GetMD5HashFromFile() fail,error:", error.Message);
        }
    }
}
