// A replacement of xLua: only the members that the game calls, handing the Lua work to NLua.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using NLua;

namespace XLua
{
    public enum GenFlag { No }

    [AttributeUsage(AttributeTargets.Class)]
    public class LuaCallCSharpAttribute : Attribute
    {
        /// <summary>
        /// The flag is ignored and nothing reads this attribute, while in xLua it marks a type for
        /// generated wrapper code.
        /// </summary>
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No) { }
    }

    public class LuaEnv
    {
        public delegate byte[] CustomLoader(ref string filepath);

        const string Setup = @"
local log, search = __log, __search
__log, __search = nil, nil
print = function(...)
    local t = table.pack(...)
    for i = 1, t.n do t[i] = tostring(t[i]) end
    log(table.concat(t, '\t'))
end
table.insert(package.searchers, 2, search)
return load, setmetatable";

        readonly Lua lua = new Lua();
        readonly LuaFunction load;
        internal readonly LuaFunction setMetaTable;
        readonly List<CustomLoader> loaders = new List<CustomLoader>();

        public LuaEnv()
        {
            lua.RegisterFunction("__log", null, typeof(UnityEngine.Debug).GetMethod("Log"));
            lua.RegisterFunction("__search", this, typeof(LuaEnv).GetMethod(nameof(Search), BindingFlags.Instance | BindingFlags.NonPublic));
            var helpers = lua.DoString(Setup, "xlua");
            load = (LuaFunction)helpers[0];
            setMetaTable = (LuaFunction)helpers[1];
            Global = new LuaTable(this, (NLua.LuaTable)lua["_G"]);
        }

        public LuaTable Global { get; }

        public void AddLoader(CustomLoader loader) { loaders.Add(loader); }

        // A searcher of require: the chunk of the first loader that has the module.
        LuaFunction Search(string name)
        {
            foreach (CustomLoader loader in loaders)
            {
                string file = name;
                byte[] code = loader(ref file);
                if (code != null) return lua.LoadString(Encoding.UTF8.GetString(code), file);
            }
            return null;
        }

        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            var loaded = env == null ? load.Call(chunk, chunkName) : load.Call(chunk, chunkName, "t", env.table);
            if (!(loaded[0] is LuaFunction function)) throw new InvalidOperationException((string)loaded[1]);
            return Array.ConvertAll(function.Call() ?? new object[0], value => Wrap(value, typeof(object)));
        }

        public LuaTable NewTable()
        {
            return new LuaTable(this, (NLua.LuaTable)lua.DoString("return {}")[0]);
        }

        // A step of the garbage collector.
        public void Tick()
        {
            lua.State.GarbageCollector(KeraLua.LuaGC.Step, 0);
        }

        // NLua's values as the game reads them: tables as LuaTable, a function as Action.
        internal object Wrap(object value, Type type)
        {
            if (value is NLua.LuaTable table) return new LuaTable(this, table);
            // Only a function read as Action becomes a delegate. xLua can map functions to other
            // delegate types, but here those reach Convert.ChangeType and throw
            // InvalidCastException.
            if (value is LuaFunction function && type == typeof(Action)) return new Action(() => function.Call());
            if (value == null || type.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, type);
        }
    }

    public class LuaTable : IDisposable
    {
        readonly LuaEnv env;
        internal readonly NLua.LuaTable table;

        internal LuaTable(LuaEnv env, NLua.LuaTable table) { this.env = env; this.table = table; }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            table[key] = value is LuaTable t ? t.table : (object)value;
        }

        public T Get<T>(string key)
        {
            return (T)env.Wrap(table[key], typeof(T));
        }

        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            value = (TValue)env.Wrap(table[key], typeof(TValue));
        }

        public void SetMetaTable(LuaTable metaTable)
        {
            env.setMetaTable.Call(table, metaTable.table);
        }

        public void Dispose() { table.Dispose(); }
    }
}
