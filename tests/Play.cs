using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays a scene as the console player does: reads its screen, clicks its items, runs its frames.
public abstract class Play : IDisposable
{
	protected readonly StringWriter output = new StringWriter(), log = new StringWriter();
	readonly TextWriter oldOutput = Console.Out, oldLog = Console.Error;

	protected Play()
	{
		Console.SetOut(output);
		Console.SetError(log);
		Resources.registered.Clear();
		GameState.isMuted = false;
	}

	public void Dispose()
	{
		Console.SetOut(oldOutput);
		Console.SetError(oldLog);
	}

	protected static T Find<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();
	protected static GameState Game => Find<GameController>().game;
	protected static string Show() => Player.Show();
	protected static string Line(string text) => Show().Split('\n').First(l => l.Contains(text));
	protected static int Item(string line, string part = "") => int.Parse(Regex.Match(Line(line), Regex.Escape(part) + @"\[(\d+)\]").Groups[1].Value);
	protected static void Click(string line, string part = "") => Player.Click(Item(line, part));
	protected static void Wait(float seconds) => Engine.Run(seconds, Player.Frame);

	// runs frames until a download is in
	protected static void WaitFor(Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++)
		{
			Thread.Sleep(10);
			Engine.Step(Player.Frame);
		}
		Assert.True(done());
	}

	// the game's LocalConfig pointed at a remote config file: by default stubs/ConfigServer's, its banner beside it
	protected static void RemoteConfig(string text = null, string url = null)
	{
		string server = Path.Combine(AppContext.BaseDirectory, "ConfigServer") + "/", file = Path.GetTempFileName();
		File.WriteAllText(file, text ?? File.ReadAllText(server + "RemoteConfig.xml").Replace("http://localhost:8000/", new Uri(server).AbsoluteUri));
		Resources.registered["LocalConfig"] = new TextAsset("<localConfig><applicationName>AdVenture Capitalist</applicationName><remoteConfigUrl>"
			+ (url ?? new Uri(file).AbsoluteUri) + "</remoteConfigUrl></localConfig>");
	}
}
