using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene with the host example's builders, runs the example's commands, and reads the
/// project's components.
/// </summary>
public abstract class Game
{
	readonly StringWriter output = new StringWriter();

	protected Game() => Console.SetOut(output);

	protected static void Load(string scene)
	{
		Scenes.Register();
		Application.HasQuit = false;
		Input.SetAxis("Vertical", 0f);
		Input.SetAxis("Horizontal", 0f);
		Program.Load(scene);
	}

	// The battle with the attack menu open; the enemy's bar is kept from filling unless asked.
	protected static void ToMenu(bool enemyAttacks = false)
	{
		Load("BattleStage");
		if (!enemyAttacks)
			Esm.max_cooldown = 1000f;
		Run("wait 1.6");
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	protected bool Heard(string clip) => output.ToString().Split('\n').Contains("sound: " + clip);

	protected static bool Active(string name) => GameObject.Find(name) != null;

	protected static Vector3 At(string name) => GameObject.Find(name).transform.position;

	// Degrees that the object's forward is turned from +z toward +x.
	protected static float Heading(string name)
	{
		Vector3 forward = GameObject.Find(name).transform.forward;
		return MathF.Atan2(forward.x, forward.z) * 180f / MathF.PI;
	}

	protected static string Selected => UnityEngine.Object.FindObjectsOfType<EventSystem>()[0].currentSelectedGameObject?.name;

	protected static string Scene => SceneManager.GetActiveScene().name;

	protected static string Slot(int n) => GameObject.Find("Card Slot " + n).GetComponent<Image>().sprite.name;

	protected static bool Param(string owner, string name) => GameObject.Find(owner).GetComponent<Animator>().parameters.TryGetValue(name, out object v) && v is true;

	protected static BattleStateMachine Bsm => GameObject.Find("BattleManager").GetComponent<BattleStateMachine>();

	protected static PlayerStateMachine Psm => GameObject.Find("Player 1").GetComponent<PlayerStateMachine>();

	protected static EnemyStateMachine Esm => GameObject.Find("Enemy 1").GetComponent<EnemyStateMachine>();
}
