/*
 * Creates the ScriptMgr and AssetManager modules and relays the engine's Awake, Start, Update and
 * OnDestroy to them as Init, Start, DoUpdate and Release, in the order the modules were added.
 * Awake also publishes the App as Instance, which lookups such as AssetManager.Instance depend on
 * through GetModule.
 */
using System.Collections.Generic;
using Game.Module;
using LuaFramework;
using UnityEngine;

/// <summary>
/// Starts the game: creates its modules and drives them through the engine's messages.
/// </summary>
public class App : MonoBehaviour
{
    public static App Instance { get; private set; }

    List<IModule> modules = new List<IModule>();

    void Awake()
    {
        Instance = this;
        modules.Add(new ScriptMgr());
        modules.Add(new AssetManager());
        foreach (var module in modules)
            module.Init();
    }

    void Start()
    {
        foreach (var module in modules)
            module.Start();
    }

    void Update()
    {
        foreach (var module in modules)
            module.DoUpdate(Time.deltaTime);
    }

    void OnDestroy()
    {
        foreach (var module in modules)
            module.Release();
    }

    public T GetModule<T>() where T : class, IModule
    {
        foreach (var module in modules)
            if (module is T found)
                return found;
        // Null when no module of type T was added.
        return null;
    }
}
