/*
 * Identifiers for game lifecycle, GM command and Unity-Java bridge events.
 */
namespace Game.Module {
    public enum EventEnum {
        GameInit,
        GameStart,
        GameRelease,

        GMRunCmd, 
        UNITY_CALL_JAVA,
        JAVA_CALL_UNITY
    }
}
