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
				if (type.ContainsGenericParameters) continue;
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				// the type initializer itself: ConstructorInfo.Invoke would not run it a second time
				if (type.TypeInitializer != null) unsafe { ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
			}
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "horrortower-test-" + Guid.NewGuid() + ".txt");
	}
}
