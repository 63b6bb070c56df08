/*
 * Each test opens a LuaScene, sets components as globals with Add and drives them with Lua through
 * Run. It then checks their C# state, or values read back with Eval, which gives Lua numbers as
 * double. That is why a count is compared with 2.0 and not 2.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each wrapped class's job, from Lua through LuaBinder.
/// </summary>
public class JobTests
{
	[Fact]
	public void MusicLoopsAndFollowsItsSwitchAndUiSoundsStopWithTheirs() {
		using LuaScene scene = new LuaScene();
		AudioManager audio = scene.Add<AudioManager>("audio");
		AudioClip click = new AudioClip { name = "click" };
		AudioClip theme = new AudioClip { name = "theme" };
		scene.Set("click", click);
		scene.Set("theme", theme);
		// Awake has added both sources, one for UI sounds and one for music, so they are told
		// apart by the clip each holds.
		AudioSource[] sources = audio.gameObject.GetComponents<AudioSource>();

		scene.Run("audio:Play_BGM(theme)");
		AudioSource bgm = Array.Find(sources, s => s.clip == theme);
		Assert.True(bgm.loop && bgm.isPlaying);
		scene.Run("audio.audioSwitch_BGM = false");
		Assert.False(bgm.isPlaying);
		Assert.Equal(false, scene.Eval("audio.audioSwitch_BGM"));
		scene.Run("audio.audioSwitch_BGM = true");
		Assert.True(bgm.isPlaying);

		scene.Run("audio:Play_UI(click)");
		AudioSource ui = Array.Find(sources, s => s.clip == click);
		Assert.True(ui.isPlaying && !ui.loop);
		// Stopping by hand first means the later check shows that the switch blocked the sound,
		// rather than a play left over from before.
		ui.Stop();
		scene.Run("audio.audioSwitch_UI = false; audio:Play_UI(click)");
		Assert.False(ui.isPlaying);
	}

	[Fact]
	public void PoppedItemsStackDownward() {
		using LuaScene scene = new LuaScene();
		UIPopWindow pop = scene.Add<UIPopWindow>("pop");

		// A lifeTime of 60 keeps both items alive during the test. The second Pop sees currCount
		// 1, so its y is 0 - 40 * 1 = -40.
		scene.Run("pop.lifeTime = 60; pop.space = 40; first = pop:Pop(); pop:Pop()");

		Assert.Equal(2.0, scene.Eval("pop.currCount"));
		// Pushing an object again gives the same userdata, and Eval maps it back, so this is the
		// very Transform that Pop returned.
		Assert.Same(pop.transform.GetChild(0), scene.Eval("first"));
		Assert.Equal(0f, pop.transform.GetChild(0).localPosition.y);
		Assert.Equal(-40f, pop.transform.GetChild(1).localPosition.y);
	}

	[Fact]
	public void CurrCountLeavesOutExpiredItemsAndCannotBeSet() {
		using LuaScene scene = new LuaScene();
		scene.Add<UIPopWindow>("pop");

		// A lifeTime of 0 sets the item's destroy time to now, so Time.time has already reached it
		// when currCount is read.
		scene.Run("pop.lifeTime = 0; pop:Pop()");

		Assert.Equal(0.0, scene.Eval("pop.currCount"));
		Assert.Contains("read-only", scene.Error("pop.currCount = 3"));
	}

	[Fact]
	public void ProgressFillsOrScalesWithinZeroToOne() {
		using LuaScene scene = new LuaScene();
		UIProgress a = scene.Add<UIProgress>("a");
		UIProgress b = scene.Add<UIProgress>("b");
		a.progress = new GameObject("fill").AddComponent<Image>();
		b.mode = UIProgress.ProgressMode.Scale;

		scene.Run("a:SetValue(0.25)");
		Assert.Equal(0.25f, a.progress.fillAmount);
		// SetValue clamps 1.5 to 1.
		scene.Run("a:SetValue(1.5)");
		Assert.Equal(1f, a.progress.fillAmount);

		// b.mode carries Scale, so after the copy a's SetValue scales the fill image's x instead
		// of filling it.
		scene.Run("a.mode = b.mode; a:SetValue(0.5)");
		Assert.Equal(0.5f, a.progress.transform.localScale.x);
		Assert.NotNull(scene.Error("a:SetValue('x')"));
	}

	[Fact]
	public void RefreshLaysOutTheTextsPiecesAnew() {
		using LuaScene scene = new LuaScene();
		UIRichText rich = scene.Add<UIRichText>("rich");
		rich.maskModel = new GameObject("Mask");

		// The pieces are "Hi ", "shop", " " and "coin". The empty tail after the last match makes
		// no piece, and only the link and the sprite hold a mask clone.
		scene.Run("rich.text = 'Hi <a>shop</a> <img>coin</img>'; rich:Refresh()");
		Assert.Equal(new[] { "Normal Hi  0", "LinkText shop 1", "Normal   0", "Image coin 1" }, Pieces(rich));

		// Refresh destroys the old pieces at once, so only the new one counts as a child.
		scene.Run("rich.text = 'x'; rich:Refresh()");
		Assert.Equal(new[] { "Normal x 0" }, Pieces(rich));
	}

	[Fact]
	public void RichContentTypesComeFromLua() {
		using LuaScene scene = new LuaScene();

		Assert.Equal(UIRichText.RichContentType.LinkText, scene.Eval("UIRichText.RichContentType.LinkText()"));
		// IntToEnum(2) gives the third member, Image.
		Assert.Equal(UIRichText.RichContentType.Image, scene.Eval("UIRichText.RichContentType.IntToEnum(2)"));
	}

	// Each piece as its name, its text and how many masks it holds.
	static string[] Pieces(UIRichText rich) {
		string[] pieces = new string[rich.transform.childCount];

		for (int i = 0; i < pieces.Length; i++) {
			Transform piece = rich.transform.GetChild(i);
			pieces[i] = piece.gameObject.name + " " + piece.gameObject.GetComponent<UIText>().text + " " + piece.childCount;
		}

		return pieces;
	}
}
