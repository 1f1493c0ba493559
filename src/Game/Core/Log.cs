/*
 * Shared named loggers, one per subsystem; each is created when the class is first used and reads
 * its own settings from log.txt under its name.
 */
using UnityEngine;
using Game.Util;


namespace Game.Core {
    public static class Log {

        public static Loger game = new Loger("Game");
        public static Loger editorAsset = new Loger("EditorAsset");
        public static Loger gameAsset = new Loger("GameAsset");
        public static Loger config = new Loger("Config");
        public static Loger script = new Loger("Script");
        public static Loger unityEvent = new Loger("UnityEvent");
        public static Loger net = new Loger("Net");
    }
}
