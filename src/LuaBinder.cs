using System;

/// <summary>
/// Registers every wrap with a Lua state.
/// </summary>
public static class LuaBinder
{
	public static void Bind(IntPtr L) {
		AudioManagerWrap.Register(L);
		UIPopWindowWrap.Register(L);
		UIProgressWrap.Register(L);
		UIRichTextWrap.Register(L);
		UIRichText_RichContentTypeWrap.Register(L);
	}
}
