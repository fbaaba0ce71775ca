/*
 * Base for scene tests: it sends console output into a log, points the save path at a new
 * temporary folder and fixes the random seed, and restores the console and deletes the folder on
 * Dispose.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected string saveFolder = Directory.CreateTempSubdirectory().FullName;

	protected GameScene scene;

	private StringWriter log = new StringWriter();

	private TextWriter console = Console.Out;

	protected SceneTest()
	{
		Console.SetOut(log);
		Application.persistentDataPath = saveFolder;
		UnityEngine.Random.InitState(7);
	}

	protected void Load(GameData gameData)
	{
		DataManager.Save(Const.GameDataTag, gameData);
		scene = GameScene.Load(saveFolder);
	}

	protected string TakeLog()
	{
		string text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	protected void Call(string objectName, string methodName, params string[] args)
	{
		// scene.Call must answer "done"; any other reply fails the test.
		Assert.Equal("done", scene.Call(objectName, methodName, args));
	}

	protected bool Ready(string skill)
	{
		return scene.Find<Skill>(skill).GetComponent<Button>().interactable;
	}

	protected string[] Texts(string upgrade)
	{
		// Only texts active in the hierarchy count, so hidden labels do not shift the indexes that
		// tests read.
		return Array.ConvertAll(Array.FindAll(scene.Find<Upgrade>(upgrade).GetComponentsInChildren<Text>(), (Text t) => t.gameObject.activeInHierarchy), (Text t) => t.text);
	}

	protected static float Angle(Bullet bullet)
	{
		return (float)(Math.Atan2(bullet.Velocity.y, bullet.Velocity.x) * 180 / Math.PI);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(saveFolder, true);
	}
}
