/*
 * Builds game objects holding the components a script drives, binds every wrap to a new Lua state
 * and sets the components and two clips as Lua globals. It then runs a Lua file, example/main.lua
 * unless an argument names another. On a Lua error it prints the message and returns 1. Otherwise
 * it prints the sources, pop items, fill, scale and rich-text pieces that the script left, and
 * returns 0.
 */
using System;
using KeraLua;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part (builds the scene, binds the wraps, runs a Lua file), then
/// prints what a player would see and hear.
/// </summary>
static class Program
{
	static int Main(string[] args) {
		AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
		UIMod mod = new GameObject("UIMod").AddComponent<UIMod>();
		UIPopWindow pop = new GameObject("UIPopWindow").AddComponent<UIPopWindow>();
		UIProgress bar = new GameObject("UIProgress").AddComponent<UIProgress>();
		// SetValue writes to progress with no null check, so the bar needs its Image before a
		// script calls it.
		bar.progress = new GameObject("Image").AddComponent<Image>();
		UIRichText rich = new GameObject("UIRichText").AddComponent<UIRichText>();
		rich.maskModel = new GameObject("Mask");

		using (Lua lua = new Lua()) {
			// Bind must come before any push, because PushObject sets a userdata's class metatable
			// only when it first makes it and reuses that userdata later.
			LuaBinder.Bind(lua.Handle);
			SetGlobal(lua, "audio", audio);
			SetGlobal(lua, "click", new AudioClip { name = "click" });
			SetGlobal(lua, "theme", new AudioClip { name = "theme" });
			SetGlobal(lua, "mod", mod);
			SetGlobal(lua, "pop", pop);
			SetGlobal(lua, "bar", bar);
			SetGlobal(lua, "rich", rich);

			// DoFile returns true on failure and leaves the message on top of the stack.
			if (lua.DoFile(args.Length > 0 ? args[0] : "example/main.lua")) {
				Console.WriteLine(lua.ToString(-1));
				return 1;
			}
		}

		foreach (AudioSource source in audio.gameObject.GetComponents<AudioSource>()) {
			Console.WriteLine("audio: clip {0}, loop {1}, playing {2}", source.clip == null ? "none" : source.clip.name, source.loop, source.isPlaying);
		}

		// childCount and GetChild skip destroyed children, so items whose lifeTime has run out are
		// not printed.
		for (int i = 0; i < pop.transform.childCount; i++) {
			Console.WriteLine("pop item at y {0}", pop.transform.GetChild(i).localPosition.y);
		}

		Console.WriteLine("pop currCount {0}", pop.currCount);
		Console.WriteLine("progress fillAmount {0}, x scale {1}", bar.progress.fillAmount, bar.progress.transform.localScale.x);

		for (int i = 0; i < rich.transform.childCount; i++) {
			GameObject piece = rich.transform.GetChild(i).gameObject;
			Console.WriteLine("rich {0} \"{1}\"", piece.name, piece.GetComponent<UIText>().text);
		}

		return 0;
	}

	static void SetGlobal(Lua lua, string name, object value) {
		LuaScriptMgr.Push(lua.Handle, value);
		lua.SetGlobal(name);
	}
}
