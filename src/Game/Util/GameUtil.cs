/*
 * Stateless Unity helpers for parenting transforms, rebuilding UI layout, driving animators,
 * loading audio and hashing files. LoadAudio takes names starting with "http" from a local voice
 * cache decoded by WavUtility and sends every other name to AssetManager, reporting through the
 * same callback either way. LoadMusic is an IEnumerator and only makes progress while a coroutine
 * runner steps it.
 */
using System;
using System.Collections;
using Game.Core;
using Game.Module;
using LuaFramework;
using UnityEngine;
using UnityEngine.Networking;

namespace Game.Util
{
    public static class GameUtil
    {
        /// <summary>
        /// The local position, rotation and scale are reset after SetParent, so the target sits at
        /// the parent's origin with unit scale whatever its world pose was. A null parent leaves
        /// the target untouched.
        /// </summary>
        public static void SetParentAndReset<T>(this   T target, Transform parent) where T : Transform
        {
            if (parent == null)
                return;
            target.SetParent(parent);
            target.localPosition = Vector3.zero;
            target.localEulerAngles = Vector3.zero;
            target.localScale = Vector3.one;
        }

        /// <summary>
        /// Both objects must be non-null, because their transforms are read before the null check
        /// in the generic overload.
        /// </summary>
        public static void SetParentAndReset(GameObject child, GameObject parent)
        {
            SetParentAndReset(child.transform,parent.transform);
        }

        public static void ForceRebuildLayoutImmediate(GameObject go)
        {
            if (go == null)
                return;
            // GetComponent returns null when the object has no RectTransform.
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(go.GetComponent<RectTransform>());
        }

        public static void PlayAnimByInt(GameObject go,string name,int value)
        {
            if (go==null)
                return;
            // Takes the first Animator found on the object itself or on one of its descendants.
            var ani = go.GetComponentInChildren<Animator>();
            if(ani==null)
                return;
            ani.SetInteger(name,value);
        }

        public static bool IsNull(UnityEngine.Object obj)
        {
            // Equals is used so that a destroyed Unity object also counts as null.
            return obj == null || obj.Equals(null);
        }

        public static void LoadAudio(string name, Action<AudioClip, AssetReqType> callback)
        {
            Debug.Log("要加载的资源 = :" + name);
            if (name.StartsWith("http"))
            {
                // Spaces are removed from the whole built path, the cache directory included. The
                // clip is handed back as Success with no check of what WavUtility returned.
                AudioClip clip = WavUtility.ToAudioClip((PathUtil.cacheVoicePath + "/" + name).Replace(" ", ""));
                callback(clip, AssetReqType.Success);
            }
            else
            {
                AssetManager.Instance.LoadAsset(name, callback);
            }
        }

//从本地加载音频
        public static IEnumerator LoadMusic(string filepath, Action<AudioClip, AssetReqType> callback)
        {
            // The using block disposes the request only after the callback has run.
            using (UnityWebRequest uwr = UnityWebRequestMultimedia.GetAudioClip(filepath, AudioType.WAV))
            {
                yield return uwr.SendWebRequest();
                // This checks only network-level errors, so an HTTP error response still takes the
                // success branch.
                if (uwr.isNetworkError)
                {
                    Debug.LogError(uwr.error);
                    callback(null, AssetReqType.Faild);
                }
                else
                {
                    AudioClip clip = DownloadHandlerAudioClip.GetContent(uwr);
                    callback(clip, AssetReqType.Success);
                }
            }
        }

        /// <summary>
        /// Returns 32 lowercase hex characters. "x2" pads each byte to two digits, for example 0x0A
        /// becomes "0a". Any failure is rethrown as a plain Exception that carries only the inner
        /// message.
        /// </summary>
        public static string GetMD5HashFromFile(string fileName)
        {
            try
            {
                System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }

                return sb.ToString();
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
            }
        }

        /// <summary>
        /// Throws if go is null, as ShowGo does.
        /// </summary>
        public static void  HideGo(GameObject go)
        {
            go.SetActive(false);
        }

        public static void ShowGo(GameObject go)
        {
            go.SetActive(true);
        }
    }
}
