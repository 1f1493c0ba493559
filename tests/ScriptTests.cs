/*
 * Tests ScriptMgr and XLuaMain through the Lua environment of the App that TestGame started. The
 * tests cover a module's life-cycle functions, injected values and self, DoString with require,
 * and LoadModule with a private environment. The Awake helper writes the Lua file under streaming
 * assets and sends Awake to a new XLuaMain that names it in fileName.
 */
using Game.Module;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    public class ScriptTests
    {
        static ScriptMgr Scripts { get { return ScriptMgr.Instance; } }

        static GameObject Awake(string file, string code, params Injection[] injections)
        {
            TestGame.Write(Application.streamingAssetsPath, file, code);
            var go = new GameObject(file);
            var main = go.AddComponent<XLuaMain>();
            main.fileName = file;
            main.injections = injections;
            go.SendMessage("Awake");
            return go;
        }

        [Fact]
        public void AppRunsALuaModuleThroughAwakeStartUpdateAndOnDestroy()
        {
            // awake is a global function that the chunk defines, while start, update and ondestroy
            // come from the returned table. The expected trace shows each being called once, in
            // engine order, with self giving the script its XLuaMain.
            var go = Awake("life.lua", @"
function awake() _G.trace = 'awake:' .. self.fileName end
return {
    start = function() _G.trace = _G.trace .. ',start' end,
    update = function() _G.trace = _G.trace .. ',update' end,
    ondestroy = function() _G.trace = _G.trace .. ',ondestroy' end,
}");
            go.SendMessage("Start");
            go.SendMessage("Update");
            Object.Destroy(go);
            Assert.Equal("awake:life.lua,start,update,ondestroy", Scripts.Global.Get<string>("trace"));
        }

        [Fact]
        public void InjectionsAndSelfAreVisibleToTheScript()
        {
            Awake("seen.lua", "_G.seen = hero.name .. ':' .. self.fileName return {}",
                new Injection { name = "hero", value = new GameObject("Hero") });
            Assert.Equal("Hero:seen.lua", Scripts.Global.Get<string>("seen"));
        }

        [Fact]
        public void DoStringReturnsTheChunksValuesAndRequireUsesTheSearchPath()
        {
            TestGame.Write(Application.streamingAssetsPath, "req.lua", "return { answer = 42 }");
            // require reaches the written file through the searcher that LuaEnv adds for
            // ScriptMgr's loaders, and the module's table comes back as a LuaTable.
            var ret = Scripts.DoString("return 'two', require('req.lua')", "values");
            Assert.Equal("two", ret[0]);
            Assert.Equal(42, ((LuaTable)ret[1]).Get<int>("answer"));
        }

        [Fact]
        public void LoadModuleKeepsGlobalsInItsEnvOrReturnsNullForAMissingFile()
        {
            TestGame.Write(Application.streamingAssetsPath, "envmod.lua", "inEnv = fromGlobal .. '!' return inEnv");
            Scripts.Global.Set("fromGlobal", "g");
            LuaTable env = Scripts.NewTable();
            LuaTable meta = Scripts.NewTable();
            // __index on Global lets the module read fromGlobal, while its own assignment lands in
            // env. The Null assert on Global below checks that the assignment did not reach the
            // global table.
            meta.Set("__index", Scripts.Global);
            env.SetMetaTable(meta);

            Assert.Equal("g!", Scripts.LoadModule("envmod.lua", env)[0]);
            Assert.Equal("g!", env.Get<string>("inEnv"));
            Assert.Null(Scripts.Global.Get<string>("inEnv"));
            Assert.Null(Scripts.LoadModule("missing.lua", env));
        }
    }
}
