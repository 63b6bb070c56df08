/*
 * Checks rules that the tests expect of every wrapped class. A class table has no constructor, and
 * GetClassType gives the C# type. Lua equality follows the engine's null rules for destroyed
 * objects. A destroyed object reads as nil, and wrong argument counts, types or member names raise
 * Lua errors.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that every wrap shares, from Lua through LuaBinder.
/// </summary>
public class RuleTests
{
	[Fact]
	public void NewRaisesForEveryClass() {
		using LuaScene scene = new LuaScene();

		foreach (string name in new[] { "AudioManager", "UIPopWindow", "UIProgress", "UIRichText" }) {
			Assert.Contains(name + " class does not have a constructor function", scene.Error(name + ".New()"));
		}
	}

	[Fact]
	public void GetClassTypeGivesTheType() {
		using LuaScene scene = new LuaScene();

		Assert.Same(typeof(UIProgress), scene.Eval("UIProgress.GetClassType()"));
	}

	[Fact]
	public void OneObjectIsEqualToItselfAndDestroyedObjectsToEachOther() {
		using LuaScene scene = new LuaScene();
		UIPopWindow pop = scene.Add<UIPopWindow>("pop");
		UIPopWindow other = scene.Add<UIPopWindow>("other");
		scene.Set("again", pop);

		// PushObject keeps one userdata for each object in a state, so pushing pop twice gives
		// raw-equal values.
		Assert.Equal(true, scene.Eval("pop == again"));
		Assert.Equal(false, scene.Eval("pop == other"));
		// Component.destroyed also checks its GameObject, so destroying the GameObject destroys
		// pop too.
		Object.Destroy(pop.gameObject);
		Object.Destroy(other);
		// Both are now destroyed, and the engine's == treats each as null, so they compare equal.
		Assert.Equal(true, scene.Eval("pop == other"));
	}

	[Fact]
	public void FieldOfADestroyedObjectOrOfTheClassTableRaises() {
		using LuaScene scene = new LuaScene();
		UIRichText rich = scene.Add<UIRichText>("rich");
		Object.Destroy(rich);

		// The destroyed object is reported as a nil value.
		Assert.Contains("attempt to index text on a nil value", scene.Error("return rich.text"));
		Assert.Contains("attempt to index controlID on a nil value", scene.Error("rich.controlID = 1"));
		Assert.Contains("unknown member name text", scene.Error("return UIRichText.text"));
		Assert.NotNull(scene.Error("rich:Refresh()"));
	}

	[Fact]
	public void BadCallsAndValuesRaiseLuaErrors() {
		using LuaScene scene = new LuaScene();
		scene.Add<AudioManager>("audio");
		scene.Add<UIPopWindow>("pop");
		scene.Add<UIProgress>("bar");
		scene.Add<UIRichText>("rich");

		// With a dot, Pop gets no self and fails the argument count check.
		Assert.Contains("arguments", scene.Error("pop.Pop()"));
		// GetUnityObjectSelf walks bar's type chain by name and finds no UIPopWindow.
		Assert.Contains("UIPopWindow expected", scene.Error("UIPopWindow.Pop(bar)"));
		Assert.Contains("AudioClip expected", scene.Error("audio:Play_UI(pop)"));
		Assert.Contains("ProgressMode expected", scene.Error("bar.mode = 1"));
		Assert.Contains("Image expected", scene.Error("bar.progress = pop"));
		Assert.Contains("boolean expected", scene.Error("audio.audioSwitch_UI = 1"));
		Assert.Contains("string expected", scene.Error("rich.text = {}"));
		// NewIndex raises this for a key that no registered class in the chain has as a field.
		Assert.Contains("unknown member name size", scene.Error("pop.size = 1"));
	}
}
