/*
 * Contract for asset loaders: an asynchronous load that reports success or failure through a
 * callback, a synchronous load, and Init and Release lifecycle calls.
 */
using System;
using UnityEngine;

namespace Game.Module
{
    public enum AssetReqType
    {
        Success = 0,
        Faild = 1
    }

    public interface IAssetLoader
    {
        void LoadAsset<T>(string filePath, string fileName, Action<T, AssetReqType> callback) where T : UnityEngine.Object;
        T LoadAssetSnyc<T>(string filePath, string fileName) where T : UnityEngine.Object;
        void Init();
        void Release();
    }
}
