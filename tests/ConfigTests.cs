/*
 * Tests Config against sectioned key=value files written under streaming assets. The tests cover
 * getters that read [default] when no section is given, typed getters with and without a section,
 * fallback to the caller's default, and saving. The Load helper constructs a Config and calls its
 * Load before any getter is used.
 */
using Game.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ConfigTests
    {
        static Config Load(string file)
        {
            var config = new Config(file);
            config.Load();
            return config;
        }

        [Fact]
        public void GettersReadSectionsAndKeysOrGiveTheCallersDefault()
        {
            // Both sections hold a key named broken with text that is not a number, so the
            // fallback on parse failure is checked with and without a section. The value TRUE
            // shows that GetBool is expected to ignore case.
            TestGame.Write(Application.streamingAssetsPath, "settings.txt",
                "[default]\nname=hero\ncount=3\nratio=1.5\nsound=TRUE\nbroken=x\n[ui]\nscale=2\nzoom=0.5\nshown=false\nbroken=y\n");
            Config config = Load("settings.txt");

            Assert.Equal("hero", config.GetString("name"));
            Assert.Equal(3, config.GetInt("count"));
            Assert.Equal(1.5f, config.GetFloat("ratio"));
            Assert.True(config.GetBool("sound"));
            Assert.Equal("2", config.GetStringWithType("ui", "scale"));
            Assert.Equal(2, config.GetIntWithType("ui", "scale"));
            Assert.Equal(0.5f, config.GetFloatWithType("ui", "zoom"));
            Assert.False(config.GetBoolWithType("ui", "shown", true));

            Assert.Equal("none", config.GetString("missing", "none"));
            Assert.Equal(7, config.GetIntWithType("nosection", "scale", 7));
            Assert.True(config.GetBoolWithType("ui", "missing", true));
            Assert.Equal(7, config.GetInt("broken", 7));
            Assert.Equal(7f, config.GetFloat("broken", 7f));
            Assert.Equal(7f, config.GetFloatWithType("ui", "broken", 7f));
        }

        [Fact]
        public void SavedValuesAreReadBackByANewConfig()
        {
            TestGame.Write(Application.streamingAssetsPath, "saved.txt", "[default]\nname=old\n");
            Config config = Load("saved.txt");
            config.SetString("name", "new");
            config.SetIntWithType("ui", "scale", 4);
            config.SetFloat("ratio", 2.5f);
            config.SetBoolWithType("ui", "shown", true);
            // The values include a ui section that the file did not have, so Save must add
            // sections as well as update keys for the second Config to read them back.
            config.Save();

            Config again = Load("saved.txt");
            Assert.Equal("new", again.GetString("name"));
            Assert.Equal(4, again.GetIntWithType("ui", "scale"));
            Assert.Equal(2.5f, again.GetFloat("ratio"));
            Assert.True(again.GetBoolWithType("ui", "shown"));
        }

        [Fact]
        public void AFileFoundNowhereLeavesEveryGetterAtItsDefault()
        {
            // No nowhere.txt is written in any folder, so Load finds nothing and every getter
            // returns the caller's default.
            Config config = Load("nowhere.txt");
            Assert.Equal("d", config.GetString("name", "d"));
            Assert.Equal(5, config.GetIntWithType("ui", "scale", 5));
            Assert.Equal(0.5f, config.GetFloat("ratio", 0.5f));
            Assert.True(config.GetBool("sound", true));
        }
    }
}
