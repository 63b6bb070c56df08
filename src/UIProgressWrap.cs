/*
 * Exposes UIProgress components to Lua under the name UIProgress, with a SetValue call, an
 * error-only New, GetClassType, __eq, and read-write progress and mode fields. The target object
 * comes from Lua stack slot 1 and an assigned value from slot 3. Getters return one value and
 * setters return none.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using LuaInterface;

public class UIProgressWrap
{
	public UIProgressWrap() {
	}
	private static Type classType = typeof(UIProgress);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("SetValue", SetValue),
			new LuaMethod("New", _CreateUIProgress),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]{
			new LuaField("progress", get_progress, set_progress),
			new LuaField("mode", get_mode, set_mode),
		};

		LuaScriptMgr.RegisterLib(L, "UIProgress", typeof(UIProgress), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIProgress(IntPtr L) {
		LuaDLL.luaL_error(L, "UIProgress class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_progress(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIProgress obj = (UIProgress)o;

		// A table in slot 1 gives an unknown-member error and any other unmapped value gives a
		// nil-index error. luaL_error does not return, so the push below only sees a non-null
		// object.
		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name progress");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index progress on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.progress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mode(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIProgress obj = (UIProgress)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name mode");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index mode on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_progress(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIProgress obj = (UIProgress)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name progress");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index progress on a nil value");
			}
		}

		// progress holds a UnityEngine.UI Image, so the value in slot 3 is fetched as a Unity
		// object of that type rather than as a number.
		obj.progress = (Image)LuaScriptMgr.GetUnityObject(L, 3, typeof(Image));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mode(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIProgress obj = (UIProgress)o;

		if (obj == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name mode");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index mode on a nil value");
			}
		}

		// mode is a nested enum. It is fetched from slot 3 as a plain .NET object and unboxed by
		// the cast, unlike the Unity-object path used for progress.
		obj.mode = (UIProgress.ProgressMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UIProgress.ProgressMode));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetValue(IntPtr L) {
		// Takes two arguments: the progress component in slot 1 and the value in slot 2. The
		// double is narrowed to float before SetValue is called, and nothing is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIProgress obj = (UIProgress)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UIProgress");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetValue(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Compares with Unity's overloaded ==, so destroyed components and operands that are not
		// UnityEngine.Object all count as null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
