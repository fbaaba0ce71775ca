// The start: loads the scene from the save folder (first argument), runs the commands typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Reads commands until input ends. After each command, fired bullets are printed grouped by
	/// name without "(Clone)", power and critical flag, and points are printed only if they
	/// changed. Errors are printed and the loop goes on; the inner exception's message is shown for
	/// reflection calls.
	/// </summary>
	public static void Main(string[] args)
	{
		GameScene scene = GameScene.Load(args.Length > 0 ? args[0] : Application.persistentDataPath);
		Console.WriteLine("Ready.");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Compared as formatted text, so a change too small to alter the printed value is not
			// reported.
			string points = PointManager.Instance.OwnPoint.ToString();
			try
			{
				Run(scene, words);
			}
			catch (Exception e)
			{
				Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
			}
			foreach (IGrouping<string, Bullet> bullets in scene.TakeBullets().GroupBy((Bullet b) => $"{b.name.Replace("(Clone)", string.Empty)} power {b.Power}{(b.IsCritical ? " critical" : string.Empty)}"))
			{
				Console.WriteLine($"Bullet x{bullets.Count()}: {bullets.Key}, velocity {bullets.First().Velocity}");
			}
			if (PointManager.Instance.OwnPoint.ToString() != points)
			{
				Console.WriteLine("Points: " + PointManager.Instance.OwnPoint);
			}
		}
	}

	/// <summary>
	/// The first word picks the command, and an empty line is unknown. Missing words throw, and
	/// Main catches that.
	/// </summary>
	private static void Run(GameScene scene, string[] words)
	{
		switch (words.Length > 0 ? words[0] : string.Empty)
		{
		case "frames":
			scene.RunFrames(int.Parse(words[1]), words.Length > 2 ? Number(words[2]) : 0.05f);
			break;
		case "touch":
			scene.Touch(int.Parse(words[1]), Number(words[2]), Number(words[3]));
			break;
		case "release":
			scene.Release(int.Parse(words[1]));
			break;
		case "call":
			// Every word after the method name becomes a string argument.
			Console.WriteLine(scene.Call(words[1], words[2], words[3..]));
			break;
		case "point":
			// Goes through AddPoint, so EnemyDamagePoint power-ups scale the amount.
			PointManager.Instance.AddPoint(double.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "enemy":
			scene.PlaceEnemy(Number(words[1]));
			break;
		case "boss":
			scene.BossAttack();
			break;
		case "pause":
			scene.Pause();
			break;
		case "state":
			Console.Write(scene.State());
			break;
		default:
			Console.WriteLine("Unknown command.");
			break;
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same in every locale.
	/// </summary>
	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
