// Stand-in for the Lua binding runtime's LuaScriptMgr: only the members that the wraps call, written
// from those calls and doing the work on KeraLua's Lua 5.4.
using System;
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
	public static class LuaScriptMgr
	{
		class ClassInfo
		{
			public Dictionary<string, LuaField> fields = new Dictionary<string, LuaField>();
			public string baseName;
		}

		// Registry key of the table that maps the id of each pushed object to its userdata and back.
		const string objectsKey = "LuaInterface.objects";

		// Keyed by a type's full name, which is also the registry key of its class table.
		static Dictionary<string, ClassInfo> classes = new Dictionary<string, ClassInfo>();
		static List<object> objects = new List<object>();
		static Dictionary<object, int> ids = new Dictionary<object, int>();
		// Lua holds only native pointers to the functions it is given, so they are kept here.
		static List<LuaFunction> kept = new List<LuaFunction>();
		static readonly LuaFunction index = Index;
		static readonly LuaFunction newIndex = NewIndex;

		// The global table libName holds the methods and is the metatable of itself and of every
		// pushed object of type t; fields and look-ups that miss go through Index and NewIndex.
		public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType) {
			Lua lua = Lua.FromIntPtr(L);
			ClassInfo info = new ClassInfo { baseName = baseType.FullName };
			foreach (LuaField field in fields) {
				info.fields[field.name] = field;
			}
			classes[t.FullName] = info;

			PushLib(lua, libName, regs);
			lua.PushString(t.FullName);
			lua.PushCClosure(index, 1);
			lua.SetField(-2, "__index");
			lua.PushString(t.FullName);
			lua.PushCClosure(newIndex, 1);
			lua.SetField(-2, "__newindex");
			lua.PushCopy(-1);
			lua.SetMetaTable(-2);
			lua.SetField((int)LuaRegistry.Index, t.FullName);
		}

		public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs) {
			Lua lua = Lua.FromIntPtr(L);
			PushLib(lua, libName, regs);
			lua.Pop(1);
		}

		// Pushes the table libName, made where missing; "A.B" is the field B of the global A.
		static void PushLib(Lua lua, string libName, LuaMethod[] regs) {
			lua.PushGlobalTable();

			foreach (string part in libName.Split('.')) {
				lua.PushString(part);

				if (lua.RawGet(-2) == LuaType.Nil) {
					lua.Pop(1);
					lua.NewTable();
					lua.PushString(part);
					lua.PushCopy(-2);
					lua.RawSet(-4);
				}

				lua.Remove(-2);
			}

			foreach (LuaMethod method in regs) {
				LuaFunction func = new LuaFunction(method.func);
				kept.Add(func);
				lua.PushCFunction(func);
				lua.SetField(-2, method.name);
			}
		}

		// A method of the class or of a registered base, else a field's getter, which finds the
		// object and the key on the stack.
		static int Index(IntPtr L) {
			Lua lua = Lua.FromIntPtr(L);
			string key = lua.ToString(2, false);
			ClassInfo info;

			for (string name = lua.ToString(Lua.UpValueIndex(1), false); classes.TryGetValue(name, out info); name = info.baseName) {
				lua.GetMetaTable(name);
				lua.PushCopy(2);

				if (lua.RawGet(-2) != LuaType.Nil) {
					return 1;
				}

				lua.Pop(2);
				LuaField field;

				if (key != null && info.fields.TryGetValue(key, out field)) {
					return field.getter(L);
				}
			}

			lua.PushNil();
			return 1;
		}

		// A field's setter, which finds the object, the key and the value on the stack.
		static int NewIndex(IntPtr L) {
			Lua lua = Lua.FromIntPtr(L);
			string key = lua.ToString(2, false);
			ClassInfo info;

			for (string name = lua.ToString(Lua.UpValueIndex(1), false); classes.TryGetValue(name, out info); name = info.baseName) {
				LuaField field;

				if (key != null && info.fields.TryGetValue(key, out field)) {
					if (field.setter == null) {
						LuaDLL.luaL_error(L, "field " + key + " is read-only");
					}

					return field.setter(L);
				}
			}

			LuaDLL.luaL_error(L, "unknown member name " + key);
			return 0;
		}

		public static void Push(IntPtr L, object o) {
			Lua lua = Lua.FromIntPtr(L);

			if (o == null) {
				lua.PushNil();
			}
			else if (o is bool) {
				lua.PushBoolean((bool)o);
			}
			else if (o is string) {
				lua.PushString((string)o);
			}
			else if (o.GetType().IsPrimitive) {
				lua.PushNumber(Convert.ToDouble(o));
			}
			else {
				PushObject(lua, o);
			}
		}

		// One userdata an object, so that pushing it again gives a value that is raw-equal; its
		// metatable is the class table of its type or of the nearest registered base type.
		static void PushObject(Lua lua, object o) {
			int id;

			if (!ids.TryGetValue(o, out id)) {
				id = objects.Count;
				objects.Add(o);
				ids[o] = id;
			}

			lua.NewMetaTable(objectsKey);

			if (lua.RawGetInteger(-1, id) == LuaType.Nil) {
				lua.Pop(1);
				lua.NewUserData(0);

				for (Type t = o.GetType(); t != null; t = t.BaseType) {
					if (lua.GetMetaTable(t.FullName) == LuaType.Table) {
						lua.SetMetaTable(-2);
						break;
					}

					lua.Pop(1);
				}

				lua.PushCopy(-1);
				lua.RawSetInteger(-3, id);
				lua.PushCopy(-1);
				lua.PushInteger(id);
				lua.RawSet(-4);
			}

			lua.Remove(-2);
		}

		public static object GetLuaObject(IntPtr L, int stackPos) {
			Lua lua = Lua.FromIntPtr(L);

			if (lua.Type(stackPos) != LuaType.UserData) {
				return null;
			}

			stackPos = lua.AbsIndex(stackPos);
			lua.NewMetaTable(objectsKey);
			lua.PushCopy(stackPos);
			lua.RawGet(-2);
			object o = lua.IsInteger(-1) ? objects[(int)lua.ToInteger(-1)] : null;
			lua.Pop(2);
			return o;
		}

		public static object GetUnityObject(IntPtr L, int stackPos, Type type) {
			return GetNetObject(L, stackPos, type);
		}

		// nil gives null where the type allows it; any other value must be an object of the type.
		public static object GetNetObject(IntPtr L, int stackPos, Type type) {
			object o = GetLuaObject(L, stackPos);

			if (o == null && !type.IsValueType && LuaDLL.lua_type(L, stackPos) == LuaTypes.LUA_TNIL) {
				return null;
			}

			if (!type.IsInstanceOfType(o)) {
				ArgError(L, stackPos, type.Name);
			}

			return o;
		}

		// self must be a live object of the class named className or of a class derived from it.
		public static object GetUnityObjectSelf(IntPtr L, int stackPos, string className) {
			UnityEngine.Object o = GetLuaObject(L, stackPos) as UnityEngine.Object;

			for (Type t = o == null ? null : o.GetType(); t != null; t = t.BaseType) {
				if (t.Name == className) {
					return o;
				}
			}

			ArgError(L, stackPos, "live " + className);
			return null;
		}

		public static double GetNumber(IntPtr L, int stackPos) {
			Lua lua = Lua.FromIntPtr(L);

			if (!lua.IsNumber(stackPos)) {
				ArgError(L, stackPos, "number");
			}

			return lua.ToNumber(stackPos);
		}

		public static string GetString(IntPtr L, int stackPos) {
			Lua lua = Lua.FromIntPtr(L);

			if (lua.IsNil(stackPos)) {
				return null;
			}

			if (!lua.IsStringOrNumber(stackPos)) {
				ArgError(L, stackPos, "string");
			}

			return lua.ToString(stackPos, false);
		}

		public static bool GetBoolean(IntPtr L, int stackPos) {
			Lua lua = Lua.FromIntPtr(L);

			if (!lua.IsBoolean(stackPos)) {
				ArgError(L, stackPos, "boolean");
			}

			return lua.ToBoolean(stackPos);
		}

		public static void CheckArgsCount(IntPtr L, int count) {
			int n = Lua.FromIntPtr(L).GetTop();

			if (n != count) {
				LuaDLL.luaL_error(L, "no overload for method takes '" + n + "' arguments");
			}
		}

		// Raises "bad argument #n to 'f' (<expected> expected, got <type>)" as a Lua error.
		static void ArgError(IntPtr L, int stackPos, string expected) {
			Lua lua = Lua.FromIntPtr(L);
			lua.ArgumentError(stackPos, expected + " expected, got " + lua.TypeName(stackPos));
		}
	}
}
