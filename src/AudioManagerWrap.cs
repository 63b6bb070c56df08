/*
 * Exposes AudioManager to Lua: Register builds a table of method callbacks and one of
 * getter/setter pairs for three boolean switches, then hands both to LuaScriptMgr.RegisterLib with
 * MonoBehaviour as the base type. Each callback reads its arguments from the Lua stack, with the
 * target object in slot 1, calls into the C# object and returns how many results it pushed. The
 * getters and setters share one null-handling pattern, and Lua cannot construct the type.
 */
using LuaInterface;

public class AudioManagerWrap
{
	public AudioManagerWrap()
	{
	}

	/// <summary>
	/// Cached once so GetClassType can push the same Type on every call.
	/// </summary>
	static System.Type classType = typeof(AudioManager);

	public static void Register(System.IntPtr L)
	{
		// Lua names map to callbacks; "__eq" becomes the equality metamethod used by Lua's ==
		// operator.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Play_UI", Play_UI),
			new LuaMethod("Play_BGM", Play_BGM),
			new LuaMethod("New", _CreateAudioManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter and a setter, so every switch is both readable and writable
		// from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("audioSwitch_UI", get_audioSwitch_UI, set_audioSwitch_UI),
			new LuaField("audioSwitch_BGM", get_audioSwitch_BGM, set_audioSwitch_BGM),
			new LuaField("audioSwitch_Effect", get_audioSwitch_Effect, set_audioSwitch_Effect),
		};

		LuaScriptMgr.RegisterLib(L, "AudioManager", typeof(AudioManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAudioManager(System.IntPtr L)
	{
		// luaL_error raises a Lua error, so calling New from Lua always fails; the return is only
		// there to satisfy the signature.
		LuaDLL.luaL_error(L, "AudioManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_audioSwitch_UI(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		// A null object means slot 1 did not map to an AudioManager; the error text separates a
		// plain Lua table from a nil or other value.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises a Lua error, so the dereference of obj below is not reached
				// when obj is null.
				LuaDLL.luaL_error(L, "unknown member name audioSwitch_UI");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index audioSwitch_UI on a nil value");
			}
		}

		// Returning 1 tells Lua that one value, the switch state, was pushed.
		LuaScriptMgr.Push(L, obj.audioSwitch_UI);
		return 1;

	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_audioSwitch_BGM(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name audioSwitch_BGM");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index audioSwitch_BGM on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.audioSwitch_BGM);
		return 1;

	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_audioSwitch_Effect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name audioSwitch_Effect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index audioSwitch_Effect on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.audioSwitch_Effect);
		return 1;

	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_audioSwitch_UI(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name audioSwitch_UI");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index audioSwitch_UI on a nil value");
			}
		}

		// The new value is read from stack slot 3; slot 2 is not read here, and the callback
		// returns 0 because it pushes nothing.
		obj.audioSwitch_UI = LuaScriptMgr.GetBoolean(L, 3);
		return 0;

	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_audioSwitch_BGM(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name audioSwitch_BGM");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index audioSwitch_BGM on a nil value");
			}
		}

		obj.audioSwitch_BGM = LuaScriptMgr.GetBoolean(L, 3);
		return 0;

	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_audioSwitch_Effect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name audioSwitch_Effect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index audioSwitch_Effect on a nil value");
			}
		}

		obj.audioSwitch_Effect = LuaScriptMgr.GetBoolean(L, 3);
		return 0;

	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play_UI(System.IntPtr L)
	{
		// CheckArgsCount enforces exactly two values, self plus the clip, before either is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		AudioManager obj = (AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AudioManager");
		// The clip in slot 2 is fetched and cast as an AudioClip before being forwarded to the
		// instance method.
		UnityEngine.AudioClip arg0 = (UnityEngine.AudioClip)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AudioClip));
		obj.Play_UI(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play_BGM(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AudioManager obj = (AudioManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AudioManager");
		UnityEngine.AudioClip arg0 = (UnityEngine.AudioClip)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AudioClip));
		obj.Play_BGM(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The 'as' casts turn any value that is not a UnityEngine.Object into null, so comparing
		// two such values yields true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, not plain reference equality.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
