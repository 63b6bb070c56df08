// Stand-in for the Lua binding runtime's low-level calls that the wraps make, written from those
// calls and run on KeraLua's Lua 5.4.
using System;
using KeraLua;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr L);

	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type) {
		}
	}

	// Lua's own type codes.
	public enum LuaTypes
	{
		LUA_TNONE = -1,
		LUA_TNIL = 0,
		LUA_TBOOLEAN = 1,
		LUA_TLIGHTUSERDATA = 2,
		LUA_TNUMBER = 3,
		LUA_TSTRING = 4,
		LUA_TTABLE = 5,
		LUA_TFUNCTION = 6,
		LUA_TUSERDATA = 7,
		LUA_TTHREAD = 8,
	}

	public static class LuaDLL
	{
		// Raises a Lua error with the caller's position and does not return. The message is pushed
		// as it is, so a '%' in it is not read as a format.
		public static void luaL_error(IntPtr L, string message) {
			Lua lua = Lua.FromIntPtr(L);
			lua.Where(1);
			lua.PushString(message);
			lua.Concat(2);
			lua.Error();
		}

		public static LuaTypes lua_type(IntPtr L, int idx) {
			return (LuaTypes)Lua.FromIntPtr(L).Type(idx);
		}

		public static double lua_tonumber(IntPtr L, int idx) {
			return Lua.FromIntPtr(L).ToNumber(idx);
		}
	}
}
