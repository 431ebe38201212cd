using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a new process would: every static of the game, the stand-ins and the
/// player back to its first value, and PlayerPrefs in a file of the test's own.</summary>
static class Fresh
{
	public static void Reset()
	{
		foreach (Assembly assembly in new[] { typeof(Engine).Assembly, typeof(G).Assembly })
			foreach (Type type in assembly.GetTypes())
			{
				// An open generic type has no statics of its own to set; SetValue on its fields
				// would throw.
				if (type.ContainsGenericParameters) continue;
				// Runs the runtime's own initializer now if it never ran, so it cannot run later
				// by itself and undo the reset.
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				// Consts and readonly statics keep their values; every other static goes to zero
				// or null first, so a field without an initializer starts at its default too.
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				// the type initializer itself: ConstructorInfo.Invoke would not run it a second time
				if (type.TypeInitializer != null) unsafe { ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
			}
		// A new Guid per test keeps one test's saved values out of the next.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "horrortower-test-" + Guid.NewGuid() + ".txt");
	}
}

/// <summary>A test that runs the example player as Main does, through its own commands.</summary>
public abstract class PlayerTest
{
	protected string screen;

	protected PlayerTest() { Fresh.Reset(); }

	protected string Boot(string assets = null)
	{
		Player.Boot(assets ?? Path.Combine(AppContext.BaseDirectory, "assets"));
		return screen = Player.Do("show");
	}

	/// <summary>Runs the commands; gives all that they printed, and keeps the last screen in screen.</summary>
	protected string Do(params string[] commands)
	{
		string all = string.Empty;
		foreach (string command in commands) all += screen = Player.Do(command);
		return all;
	}

	/// <summary>The screen print's line of the object of that name, or null.</summary>
	protected string Line(string name)
	{
		foreach (string line in screen.Split('\n'))
			if (line.StartsWith("  " + name + " ")) return line;
		return null;
	}

	protected void SolveStageOneUpToTheDoor()
	{
		Do("tap bt_newgame", "wait 1", "tap bt_close", "tap line_2", "tap line_2", "tap line_2", "tap item1", "tap line_3", "slide line_4 120 0", "tap line_5");
	}
}
