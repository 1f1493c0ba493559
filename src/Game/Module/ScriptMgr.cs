/*
 * A module that owns the single Lua environment shared by all Lua behaviours. Start replaces that
 * environment and registers a loader that reads Lua files as bytes through AssetHelper.
 * LoadModule, DoString, NewTable and Global all act on it, so they depend on Start having run.
 */
using UnityEngine;
using XLua;
using Game.Core;

namespace Game.Module{
    public class ScriptMgr : IModule {
        /// <summary>
        /// The static initializer creates an environment that Start later replaces, discarding this
        /// first one.
        /// </summary>
        internal static LuaEnv luaEnv = new LuaEnv(); //all lua behaviour shared one luaenv only!
        internal static float lastGCTime = 0;
        internal const float GCInterval = 1;

        public static ScriptMgr Instance {
            get{
                return App.Instance.GetModule<ScriptMgr>(); 
            }
        }

        public void Init(){

        }

        public void Start(){
            luaEnv = new LuaEnv();
            luaEnv.AddLoader(LuaCodeLoader);
        }

        public void Release(){

        }

        public void DoUpdate(float dt){
            // With GCInterval 1, a tick at time 3.2 means the next tick comes on the first frame
            // after 4.2.
            if (Time.time - lastGCTime > GCInterval)
            {
                luaEnv.Tick();
                lastGCTime = Time.time;
            }
        }

        private byte[] LuaCodeLoader(ref string file)
        {
            return AssetHelper.LoadByte(file);
        }

        public object[] DoString(string code,string chunkName,LuaTable env = null){
            return luaEnv.DoString(code, chunkName,env);
        }

        public object[] LoadModule(string file,LuaTable env){
            string code = AssetHelper.LoadText(file);
            if(code != null){
                Log.script.Debug("Load:{0} {1}",file,code);
                return luaEnv.DoString(code, file,env);
            }
            // Returns null when AssetHelper yields no text for the file.
            return null;
        }

        public LuaTable NewTable(){
            return luaEnv.NewTable();
        }

        public LuaTable Global
        {
            get
            {
                return luaEnv.Global;
            }
        }
    }
}
