/*
 * Publishes the three UIRichText.RichContentType members to Lua as getter functions under
 * UIRichText.RichContentType, plus IntToEnum for turning a number into the enum.
 */
using System;
using LuaInterface;

public class UIRichText_RichContentTypeWrap
{
	static LuaMethod[] enums = new LuaMethod[]{
		new LuaMethod("Normal", GetNormal),
		new LuaMethod("LinkText", GetLinkText),
		new LuaMethod("Image", GetImage),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "UIRichText.RichContentType", typeof(UIRichText.RichContentType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNormal(IntPtr L) {
		LuaScriptMgr.Push(L, UIRichText.RichContentType.Normal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLinkText(IntPtr L) {
		LuaScriptMgr.Push(L, UIRichText.RichContentType.LinkText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetImage(IntPtr L) {
		LuaScriptMgr.Push(L, UIRichText.RichContentType.Image);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L) {
		// lua_tonumber yields 0 for a non-number, and the C# enum cast accepts any int, so a
		// number that matches no named member still becomes an enum value.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UIRichText.RichContentType o = (UIRichText.RichContentType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
