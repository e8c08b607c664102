using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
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
					RunAgain(t.TypeInitializer);
			}
		}
		Engine.Log = Logged.Add;
		Engine.DataPath = Data;
	}

	// Reflection will not run a type's static initializer twice, so it is called from generated code.
	static void RunAgain(ConstructorInfo initializer)
	{
		DynamicMethod call = new DynamicMethod("RunAgain", null, Type.EmptyTypes, initializer.Module, true);
		ILGenerator il = call.GetILGenerator();
		il.Emit(OpCodes.Call, initializer);
		il.Emit(OpCodes.Ret);
		((Action)call.CreateDelegate(typeof(Action)))();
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

	protected static UIManager Ui
	{
		get { return GameObject.Find("Canvas").GetComponent<UIManager>(); }
	}

	/// <summary>The text of the shown label with that name.</summary>
	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
	}

	/// <summary>Starts the game, picks map 0 and car 1 and opens the upgrade page, as a player would.</summary>
	protected void OpenUpgradePage()
	{
		Start();
		Run("click SelectMap 0", "toggle CarButton0 on", "click SelectCar_RightButton");
	}

	/// <summary>Starts the game and a run on map 0 with car 1, as a player would.</summary>
	protected void StartRun()
	{
		OpenUpgradePage();
		Run("click UpgradeCar_RightButton", "frames 2");
	}

	public void Dispose()
	{
		if (Directory.Exists(Data))
			Directory.Delete(Data, true);
	}
}
