/*
 * Lets Lua scripts use an existing UIPopWindow component. Register publishes a Pop call, a New
 * entry that only raises an error, GetClassType, an __eq handler and five field accessors under
 * the Lua name UIPopWindow, with MonoBehaviour as the base type. Every accessor gets the window
 * from Lua stack slot 1. Getters push one value and return 1; setters read the new value from slot
 * 3 and return 0.
 */
using UnityEngine;
using System;
using LuaInterface;

public class UIPopWindowWrap
{
	public UIPopWindowWrap() {
	}
	/// <summary>
	/// Cached once, so GetClassType pushes this same Type on every call.
	/// </summary>
	private static Type classType = typeof(UIPopWindow);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Pop", Pop),
			new LuaMethod("New", _CreateUIPopWindow),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// currCount has a null setter, so Lua can read it but has no setter for assigning it.
		LuaField[] fields = new LuaField[]{
			new LuaField("uiMod", get_uiMod, set_uiMod),
			new LuaField("controlID", get_controlID, set_controlID),
			new LuaField("lifeTime", get_lifeTime, set_lifeTime),
			new LuaField("space", get_space, set_space),
			new LuaField("currCount", get_currCount, null),
		};

		LuaScriptMgr.RegisterLib(L, "UIPopWindow", typeof(UIPopWindow), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIPopWindow(IntPtr L) {
		// Lua cannot build a UIPopWindow: New always raises this error, so the wrapper only works
		// on components that already exist.
		LuaDLL.luaL_error(L, "UIPopWindow class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uiMod(IntPtr L) {
		// GetLuaObject maps slot 1 back to its C# object. A null result passes through the cast as
		// null, but an object of another type would make the cast throw.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPopWindow obj = (UIPopWindow)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			// A table in slot 1 is reported as an unknown member; any other unmapped value, such
			// as nil, is reported as indexing nil.
			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name uiMod");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index uiMod on a nil value");
			}
		}

		// luaL_error raises a Lua error and does not return, so this line runs only for a non-null
		// window.
		LuaScriptMgr.Push(L, obj.uiMod);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_controlID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPopWindow obj = (UIPopWindow)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name controlID");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index controlID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.controlID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lifeTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPopWindow obj = (UIPopWindow)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name lifeTime");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index lifeTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.lifeTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_space(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPopWindow obj = (UIPopWindow)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name space");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index space on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.space);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currCount(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPopWindow obj = (UIPopWindow)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name currCount");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index currCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.currCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uiMod(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPopWindow obj = (UIPopWindow)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name uiMod");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index uiMod on a nil value");
			}
		}

		// An assignment passes the object, the key and the value in that order, so the new value
		// is at slot 3. GetUnityObject is told to expect a UIMod.
		obj.uiMod = (UIMod)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIMod));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_controlID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPopWindow obj = (UIPopWindow)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name controlID");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index controlID on a nil value");
			}
		}

		// Lua numbers arrive as double and the cast truncates toward zero, so 3.9 stores 3 and
		// -2.5 stores -2.
		obj.controlID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lifeTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPopWindow obj = (UIPopWindow)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name lifeTime");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index lifeTime on a nil value");
			}
		}

		// The double is narrowed to float, so lifeTime keeps only float precision.
		obj.lifeTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_space(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIPopWindow obj = (UIPopWindow)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name space");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index space on a nil value");
			}
		}

		obj.space = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pop(IntPtr L) {
		// Checks that only the window itself was passed, calls Pop on it and pushes the returned
		// Transform as the single result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIPopWindow obj = (UIPopWindow)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIPopWindow");
		Transform o = obj.Pop();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast turns any operand that is not a UnityEngine.Object into null instead of
		// throwing.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == counts a destroyed object as null. So two destroyed windows
		// compare equal, and so do a destroyed window and a non-Unity value.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
