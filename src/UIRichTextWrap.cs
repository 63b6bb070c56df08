/*
 * Exposes UIRichText components to Lua under the name UIRichText, registering UIText as the base
 * type instead of MonoBehaviour. Scripts get a Refresh call, an error-only New, GetClassType, __eq
 * and four read-write fields. Accessors take the component from Lua stack slot 1. Setters take the
 * new value from slot 3 and return nothing; getters return one value.
 */
using UnityEngine;
using System;
using LuaInterface;

public class UIRichTextWrap
{
	public UIRichTextWrap() {
	}
	/// <summary>
	/// Cached, so GetClassType pushes the same Type object every time.
	/// </summary>
	private static Type classType = typeof(UIRichText);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Refresh", Refresh),
			new LuaMethod("New", _CreateUIRichText),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]{
			new LuaField("uiMod", get_uiMod, set_uiMod),
			new LuaField("controlID", get_controlID, set_controlID),
			new LuaField("maskModel", get_maskModel, set_maskModel),
			new LuaField("text", get_text, set_text),
		};

		LuaScriptMgr.RegisterLib(L, "UIRichText", typeof(UIRichText), regs, fields, typeof(UIText));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIRichText(IntPtr L) {
		LuaDLL.luaL_error(L, "UIRichText class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uiMod(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRichText obj = (UIRichText)o;

		// Null means slot 1 did not map to a UIRichText. A Lua table gets an unknown-member error
		// and other values, such as nil, get a nil-index error. luaL_error does not return, so the
		// push below only runs for a real object.
		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name uiMod");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index uiMod on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.uiMod);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_controlID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRichText obj = (UIRichText)o;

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
	static int get_maskModel(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRichText obj = (UIRichText)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name maskModel");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index maskModel on a nil value");
			}
		}

		// maskModel is pushed as a Unity GameObject, the same type its setter requires.
		LuaScriptMgr.Push(L, obj.maskModel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_text(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRichText obj = (UIRichText)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name text");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index text on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.text);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uiMod(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRichText obj = (UIRichText)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name uiMod");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index uiMod on a nil value");
			}
		}

		obj.uiMod = (UIMod)LuaScriptMgr.GetUnityObject(L, 3, typeof(UIMod));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_controlID(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRichText obj = (UIRichText)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name controlID");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index controlID on a nil value");
			}
		}

		// The double from Lua is truncated toward zero, so 12.7 sets controlID to 12.
		obj.controlID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maskModel(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRichText obj = (UIRichText)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name maskModel");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index maskModel on a nil value");
			}
		}

		// Slot 3 must resolve to a GameObject. The value is at slot 3 because an assignment passes
		// the object, the key and the value in that order.
		obj.maskModel = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_text(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIRichText obj = (UIRichText)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name text");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index text on a nil value");
			}
		}

		// This setter only makes the assignment; Refresh is a separate Lua entry.
		obj.text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Refresh(IntPtr L) {
		// Checks that only the component itself was passed, gets it from slot 1, calls Refresh and
		// returns no values to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIRichText obj = (UIRichText)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIRichText");
		obj.Refresh();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// The as casts above turn non-Unity operands into null, and Unity's overloaded == counts
		// destroyed objects as null, so any two such operands compare equal.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
