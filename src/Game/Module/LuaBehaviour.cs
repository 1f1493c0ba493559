using UnityEngine;
using System;
using XLua;

namespace Game.Module
{
    //Do not remove this line
    //I use this attribute to force generating code, otherwise xlua cannot get your Awake Start Update field.
    [LuaCallCSharp(GenFlag.No)]
    public class LuaBehaviour : MonoBehaviour
    {
        public Injection[] injections;
        Action luaStart;
        Action luaUpdate;
        Action luaOnDestroy;
        LuaTable scriptEnv;
        LuaTable table;
        public string fileName;
        void Awake()
        {
            // Script globals are written into scriptEnv, while reads fall back to the shared
            // Global through __index. Disposing meta drops only the C# handle, because scriptEnv's
            // metatable still refers to it.
            scriptEnv = ScriptMgr.Instance.NewTable();
            LuaTable meta = ScriptMgr.Instance.NewTable();
            meta.Set("__index", ScriptMgr.Instance.Global);
            scriptEnv.SetMetaTable(meta);
            meta.Dispose();

            scriptEnv.Set("self", this);
            foreach (var injection in injections)
            {
                scriptEnv.Set(injection.name, injection.value);
            }

            var ret = ScriptMgr.Instance.LoadModule(fileName, scriptEnv);
            // The module chunk must return a table as its first value. start, update and ondestroy
            // are read from that table; a missing script leaves them unset.
            table = ret?[0] as LuaTable;

            // awake is looked up in the script's environment, not in the returned table.
            var awake = scriptEnv.Get<Action>("awake");
            table?.Get("start", out luaStart);
            table?.Get("update", out luaUpdate);
            table?.Get("ondestroy", out luaOnDestroy);

            awake?.Invoke();
        }

        // Use this for initialization
        void Start()
        {
            luaStart?.Invoke();
        }

        // Update is called once per frame
        void Update()
        {
            luaUpdate?.Invoke();
        }

        void OnDestroy()
        {
            luaOnDestroy?.Invoke();
            // Callbacks are cleared before the tables are disposed, so nothing here holds Lua
            // functions afterwards.
            luaOnDestroy = null;
            luaUpdate = null;
            luaStart = null;

            scriptEnv.Dispose();
            table?.Dispose();

            injections = null;
        }
    }
}
