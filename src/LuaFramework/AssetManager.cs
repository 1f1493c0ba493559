/*
 * Loads assets through Resources.Load behind the game's module and asset-loader interfaces. Its
 * module hooks do nothing. Both LoadAsset overloads load synchronously and call back before
 * returning, so a caller gets its result at once. Instance finds the module through App, so App's
 * Awake must have run first.
 */
using System;
using System.IO;
using Game.Module;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Loads assets through the engine's Resources.Load. The callback gets the asset with Success,
    /// or null with Faild when there is none.
    /// </summary>
    public class AssetManager : IModule, IAssetLoader
    {
        public static AssetManager Instance {
            get{
                return App.Instance.GetModule<AssetManager>();
            }
        }

        public void Init(){

        }

        public void Start(){

        }

        public void Release(){

        }

        public void DoUpdate(float dt){

        }

        public void LoadAsset<T>(string fileName, Action<T, AssetReqType> callback) where T : UnityEngine.Object
        {
            // With an empty folder, Path.Combine gives fileName alone, so "Sounds/click" is passed
            // on unchanged.
            LoadAsset(string.Empty, fileName, callback);
        }

        public void LoadAsset<T>(string filePath, string fileName, Action<T, AssetReqType> callback) where T : UnityEngine.Object
        {
            T asset = LoadAssetSnyc<T>(filePath, fileName);
            callback(asset, asset == null ? AssetReqType.Faild : AssetReqType.Success);
        }

        public T LoadAssetSnyc<T>(string filePath, string fileName) where T : UnityEngine.Object
        {
            return Resources.Load<T>(Path.Combine(filePath, fileName));
        }
    }
}
