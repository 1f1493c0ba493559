/*
 * A named logger that filters messages by a minimum level and sends them to the Unity console. The
 * constructor loads log.txt and reads this logger's console switch and level, which default to on
 * and Info. Debug, Info, Warn and Error all pass through Log.
 */
using UnityEngine;
using System;
using Game.Util;


namespace Game.Core {
    public enum LogEnum {
        Debug,
        Info,
        Warn,
        Error,
    }

    public class Loger{
        string name;
        public bool console = true;
        public LogEnum minLogType = LogEnum.Info;

        public Loger(string name){
            this.name = name;
            // Each construction builds and loads its own Config for log.txt.
            Config config = new Config("log.txt");
            config.Load();
            console = config.GetBoolWithType(this.name,"console",true);
            string level = config.GetStringWithType(this.name,"level","Info");
            // The level is parsed ignoring case, so "info" matches Info; an unknown name keeps Info.
            if(!Enum.TryParse(level,true,out minLogType)){
                minLogType = LogEnum.Info;
            }
        }

        public void Debug(string f,params object [] p){
            Log(LogEnum.Debug,f,p);
        }

        public void Info(string f,params object [] p){
            Log(LogEnum.Info,f,p);
        }
        public void Warn(string f,params object [] p){
            Log(LogEnum.Warn,f,p);
        }
        public void Error(string f,params object [] p){
            Log(LogEnum.Error,f,p);
        }
        public void Log(LogEnum logType,string f,params object [] p){

            // This relies on enum order: with minimum Info, Debug (0) is dropped while Info, Warn
            // and Error (1 to 3) pass.
            if(logType >= minLogType){
                // Formatting happens only after the level check, so filtered calls skip
                // string.Format.
                string content = string.Format(f,p);
                // For logger Net at Warn this yields "[Net:Warn]" followed directly by the text,
                // with no space.
                content = "[" + name + ":" + logType.ToString() + "]" + content;

                // With console off, accepted messages are formatted and then discarded.
                if(console){
                    switch(logType){
                        case LogEnum.Debug:
                        case LogEnum.Info:
                            UnityEngine.Debug.Log(content);
                        break;
                        case LogEnum.Warn:
                            UnityEngine.Debug.LogWarning(content);
                        break;
                        case LogEnum.Error:
                            UnityEngine.Debug.LogError(content);
                        break;
                    }
                }
            }
        }
    }
}
