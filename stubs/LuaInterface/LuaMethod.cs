// Stand-in for the Lua binding runtime's registration records that the wraps build.
namespace LuaInterface
{
	public class LuaMethod
	{
		public string name;
		public LuaCSFunction func;

		public LuaMethod(string name, LuaCSFunction func) {
			this.name = name;
			this.func = func;
		}
	}

	public class LuaField
	{
		public string name;
		public LuaCSFunction getter;
		public LuaCSFunction setter;

		public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter) {
			this.name = name;
			this.getter = getter;
			this.setter = setter;
		}
	}
}
