// Drives the program as a player does: the host's scenes and loop, typed lines as clicks.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName();
	protected readonly StringWriter output = new StringWriter();
	protected Host host;

	protected Game()
	{
		Console.SetOut(output);
		// A fresh program: the scripts' static state starts as it does at launch.
		Server.tapToStart = Server.moved = false;
		Server.speed = 0;
		Server.money = 0;
		SHOP.price = SHOP.buy = 0;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	/// <summary>Starts the program at the splash scene with these saves on disk.</summary>
	protected void Start(params string[] saves)
	{
		File.WriteAllLines(prefs, saves);
		host = new Host(prefs);
		host.Begin();
	}

	protected void Press(string line) { host.Command(line); }

	protected static Server server { get { return GameObject.FindWithTag("Player").GetComponent<Server>(); } }

	protected static T Find<T>(string name) where T : Component
	{
		return Engine.Objects.First(o => o.name == name).GetComponent<T>();
	}

	protected static string Shown(string name) { return Find<Text>(name).text; }

	/// <summary>Rides toward the edge as a player does, taps for the next floor, rightly or not, and waits for the landing.</summary>
	protected void Hop(bool right)
	{
		Transform cube = server.cube;
		for (int i = 0; i < 300 && cube.position.z < -6; i++) Engine.Step();
		float next = GameObject.FindGameObjectsWithTag("Floor").Select(f => f.transform.position.z).Where(z => z < cube.position.z).Max();
		bool small = cube.position.z - next < 3.1f;
		Press(small == right ? "UPSMALL" : "UPBIG");
		for (int i = 0; i < 300 && Server.moved; i++) Engine.Step();
	}
}
