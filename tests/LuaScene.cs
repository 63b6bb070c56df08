using System;
using KeraLua;
using LuaInterface;
using UnityEngine;
using Xunit;

// LuaScriptMgr and the engine stand-in keep state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A Lua state with every wrap bound through LuaBinder, as the example opens it.
/// </summary>
public sealed class LuaScene : IDisposable
{
	readonly Lua lua = new Lua();

	public LuaScene() {
		LuaBinder.Bind(lua.Handle);
	}

	public T Add<T>(string global) where T : Component, new() {
		T component = new GameObject(global).AddComponent<T>();
		Set(global, component);
		return component;
	}

	public void Set(string global, object value) {
		LuaScriptMgr.Push(lua.Handle, value);
		lua.SetGlobal(global);
	}

	// The message of the Lua error that code raises, or null.
	public string Error(string code) {
		lua.SetTop(0);
		return lua.DoString(code) ? lua.ToString(-1) : null;
	}

	public void Run(string code) {
		Assert.Null(Error(code));
	}

	// What expression gives: a boolean, a number, or the object behind a userdata.
	public object Eval(string expression) {
		Run("return " + expression);

		if (lua.IsBoolean(-1)) {
			return lua.ToBoolean(-1);
		}

		return lua.IsNumber(-1) ? lua.ToNumber(-1) : LuaScriptMgr.GetLuaObject(lua.Handle, -1);
	}

	public void Dispose() {
		lua.Dispose();
	}
}
