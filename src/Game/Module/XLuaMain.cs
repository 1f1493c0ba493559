/*
 * A component type that inherits all Lua script hosting from LuaBehaviour and adds nothing.
 */
namespace Game.Module
{
    public class XLuaMain : LuaBehaviour
    {
    }
}
