using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the app: the game's static fields back at their start values, a fresh
/// engine with the example's scenes, and PlayerPrefs in a temporary folder. The console is captured.
/// </summary>
public abstract class AppRun : IDisposable
{
	static readonly (FieldInfo field, object value)[] startValues = typeof(sliderScript).Assembly.GetTypes()
		.Where(type => !type.ContainsGenericParameters)
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(field => !field.IsLiteral && !field.IsInitOnly)
		.Select(field => (field, field.GetValue(null)))
		.ToArray();

	readonly string folder = Directory.CreateTempSubdirectory("tapbattle").FullName;
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	protected AppRun()
	{
		Console.SetOut(log);
		Restart();
	}

	/// <summary>
	/// A new start of the app on the same saved PlayerPrefs.
	/// </summary>
	protected void Restart()
	{
		foreach ((FieldInfo field, object value) in startValues) {
			field.SetValue(null, value);
		}
		Engine.Reset(Path.Combine(folder, "playerprefs.txt"));
		Scenes.Register();
	}

	protected static void Tap(string name)
	{
		Engine.Tap(GameObject.Find(name).transform.position);
	}

	protected static void Wait(float seconds)
	{
		Engine.Run(seconds);
	}

	protected static string TextOf(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	protected static Color ColorOf(string name)
	{
		return GameObject.Find(name).GetComponent<SpriteRenderer>().color;
	}

	protected static float BossHP
	{
		get { return GameObject.Find("BossSlider").GetComponent<Slider>().value; }
	}

	protected int Count(string logged)
	{
		return log.ToString().Split('\n').Count(line => line.Contains(logged));
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(folder, true);
	}
}
