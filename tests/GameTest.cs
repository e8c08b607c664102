using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh game, as a new run of the start program would: every static of the game,
/// the stand-ins and the start program back to its first value, and an empty data folder.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly List<string> Logged = new List<string>();

	protected GameTest()
	{
		foreach (Assembly assembly in new[] { typeof(Global).Assembly, typeof(BillingStandIn).Assembly, typeof(Engine).Assembly, typeof(Host).Assembly })
		{
			foreach (Type t in assembly.GetTypes())
			{
				if (t.ContainsGenericParameters || t.Name.StartsWith("<"))
					continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				}
				if (t.TypeInitializer != null)
					t.TypeInitializer.Invoke(null, null);
			}
		}
		Engine.Log = Logged.Add;
		Engine.DataPath = Data;
	}

	/// <summary>Starts the game as the start program does, then lets the first scene start.</summary>
	protected void Start()
	{
		Host.Start(Data);
		Host.Run("frames 1");
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			Host.Run(command);
	}

	public void Dispose()
	{
		if (Directory.Exists(Data))
			Directory.Delete(Data, true);
	}
}
