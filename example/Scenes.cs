/*
 * Holds the code that builds each of the three scenes. Register hands each builder to SceneManager
 * under a scene name, and SceneManager runs it at the end of a frame, after the old objects are
 * gone. Each builder first clears clicks, then makes objects and sets their scripts' public
 * fields, and ends with Placeholders. The host looks up a clicked object in clicks. Click lambdas
 * read select or bsm only when the click runs, so those locals can be assigned after their buttons
 * are made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The three scenes, built in code as the editor would hold them: the objects that the scripts
/// use, with their public fields set. Clips, sprites and pictures are blank placeholders.
/// Behaviours start in the order their objects are made, so buttons on a panel that a Start hides
/// are made before it, to record their rest spots.
/// </summary>
public static class Scenes
{
	// What a click on a button runs, as the scene wires its onClick.
	public static readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();

	public static void Register()
	{
		// The names here are the ones that LoadScene and the host's first argument must match; any
		// other name prints an error and loads nothing.
		SceneManager.AddScene("Title", Title);
		SceneManager.AddScene("Temp", Temp);
		SceneManager.AddScene("BattleStage", BattleStage);
	}

	static void Title()
	{
		// The previous scene's objects are gone by now, so their entries are dropped and only this
		// scene's buttons can be clicked.
		clicks.Clear();
		MovingLevelSelect select = null;
		EventSystem events = Make("EventSystem").AddComponent<EventSystem>();
		GameObject title = Make("TitleScreen"), map = Make("MapScreen");
		GameObject cursor = Make("Cursor", map, 100f, 100f);
		MoveToLevel1 level1 = Make("Level 1", map, 300f, 250f).AddComponent<MoveToLevel1>();
		// Level1 is the script's own object.
		level1.Level1 = level1.gameObject;
		level1.Cursor = cursor;
		level1.EnemyModel = Make("EnemyModel", map, 300f, 150f);
		level1.EnemyID = Make("EnemyID", map, 300f, 120f);
		MoveToLevel2 level2 = Make("Level 2", map, 500f, 300f).AddComponent<MoveToLevel2>();
		level2.Level = level2.gameObject;
		level2.Cursor = cursor;
		Button("Back", map, 50f, 50f, () => select.OnClickTitleButton(), typeof(MovingJustBackButton));
		// LevelTranstion.OnButton is the one call that opens the overworld; its prompt and
		// dialogue here are blank.
		LevelTranstion transition = Make("LevelTransition").AddComponent<LevelTranstion>();
		transition.MyEvent = events;
		transition.DialogueUI = Make("Dialogue");
		transition.InteractPrompt = Make("Prompt");
		// Level 1 is not made by Button, so it is entered in clicks here; a click on it runs only
		// OnButton.
		clicks[level1.gameObject] = transition.OnButton;
		select = Make("LevelSelect").AddComponent<MovingLevelSelect>();
		select.FirstTileScreen = title;
		select.MapScreen = map;
		select.MyEvent = events;
		select.FirstButton = Button("Demo", title, 400f, 200f, select.OnClickDemoButton, typeof(TestingButtonMove));
		select.SecondButton = level1.gameObject;
		select.PlayerAnim = Make("TitleCharacter").AddComponent<Animator>();
		select.Map = Make("Map", map).AddComponent<Image>();
		// Alpha 0 makes the map start fully transparent; Show prints it as alpha=0.
		select.Map.color = new Color(1f, 1f, 1f, 0f);
		// Image is not a MonoBehaviour, so Placeholders never fills these Images' sprites, and
		// Show prints sprite=none for them.
		select.Cursor = cursor.AddComponent<Image>();
		select.Level1 = level1.gameObject.AddComponent<Image>();
		select.Level2 = level2.gameObject.AddComponent<Image>();
		// This must run before the first frame: FindObjectsOfType skips inactive objects, and a
		// Start may hide a panel.
		Placeholders();
	}

	static void Temp()
	{
		clicks.Clear();
		EventSystem events = Make("EventSystem").AddComponent<EventSystem>();
		// The enemy stands 10 units along z from the player at the origin.
		GameObject enemy = Make("Enemy", null, 0f, 0f, 10f);
		enemy.AddComponent<SpinEnemy>().Enemy = enemy;
		Collider spot = enemy.AddComponent<Collider>();
		spot.isTrigger = true;
		// CharacterController.Move sends OnTriggerEnter once the player comes within 3 of (0, 0,
		// 10), for example at z = 7 on the ground.
		spot.radius = 3f;
		GameObject player = Make("Player");
		player.AddComponent<CharacterController>();
		PlayerControl control = player.AddComponent<PlayerControl>();
		control.moveSpeed = 5f;
		control.jumpForce = 8f;
		control.gravityScale = 2f;
		control.anim = player.AddComponent<Animator>();
		LevelTranstion transition = player.AddComponent<LevelTranstion>();
		transition.EnemySpot = spot;
		transition.MyEvent = events;
		transition.InteractPrompt = Make("Prompt");
		transition.DialogueUI = Make("Dialogue");
		// The three buttons are children of Dialogue, so GameObject.Find reaches them only while
		// Dialogue is active.
		transition.FirstButton = Button("Yes", transition.DialogueUI, 0f, 20f, transition.OnClickYes);
		Button("No", transition.DialogueUI, 0f, 0f, transition.OnClickNo);
		Button("Quit", transition.DialogueUI, 0f, -20f, transition.OnQuitButton);
		Placeholders();
	}

	static void BattleStage()
	{
		clicks.Clear();
		BattleStateMachine bsm = null;
		Type tween = typeof(TestingButtonMove), book = typeof(MovingBookButtons), back = typeof(MovingJustBackButton), combo = typeof(MovingCardComboButton);
		GameObject attackPanel = Make("AttackPanel"), magicPanel = Make("MagicPanel"), magicPanel2 = Make("MagicPanel2"), bookPanel = Make("BookPanel");
		GameObject attack = Button("Attack", attackPanel, 100f, 100f, () => bsm.OnClickAttack(), tween);
		Button("Magic", attackPanel, 100f, 80f, () => bsm.OnClickMagic(), tween);
		Button("Book", attackPanel, 100f, 60f, () => bsm.OnClickBook(), tween);
		Button("Items", attackPanel, 100f, 40f, () => bsm.OnClickItems(), tween);
		GameObject kick = Button("Kick", magicPanel, 100f, 100f, () => bsm.OnClickKick(), book);
		Button("Slash", magicPanel, 100f, 80f, () => bsm.OnClickSlash(), book);
		Button("Thunder", magicPanel, 100f, 60f, () => bsm.OnClickThunder(), book);
		Button("Next", magicPanel, 100f, 40f, () => bsm.OnClickNext(), book);
		GameObject magicBack = Button("Back", magicPanel, 100f, 20f, () => bsm.OnClickBack(), back);
		GameObject mach = Button("Mach", magicPanel2, 100f, 100f, () => bsm.OnClickMach(), book);
		Button("Metal", magicPanel2, 100f, 80f, () => bsm.OnClickMetal(), book);
		Button("Time", magicPanel2, 100f, 60f, () => bsm.OnClickTime(), book);
		Button("Back2", magicPanel2, 100f, 20f, () => bsm.OnClickBack2(), back);
		// Close Book has no tween script, so a click only calls OnClickBack.
		GameObject closeBook = Button("Close Book", bookPanel, 100f, 20f, () => bsm.OnClickBack());
		// With no parent, the combo buttons stay findable whichever panel is hidden.
		GameObject blast = Button("Lightning Blast", null, 300f, 100f, () => bsm.OnClickLightningBlastButton(), combo);
		GameObject lightningSlash = Button("Lightning Slash", null, 300f, 80f, () => bsm.OnClickLightningSlashButton(), combo);
		GameObject timeSlash = Button("Time Slash", null, 300f, 60f, () => bsm.OnClickTimeSlashButton(), combo);
		GameObject clear = Button("Clear", null, 300f, 40f, () => bsm.OnClickClear(), combo);

		GameObject player = Make("Player 1"), enemy = Make("Enemy 1", null, 0f, 0f, 8f);
		// The tags let FindGameObjectsWithTag find the two fighters.
		player.tag = "Player";
		enemy.tag = "Enemy";
		PlayerStateMachine psm = player.AddComponent<PlayerStateMachine>();
		EnemyStateMachine esm = enemy.AddComponent<EnemyStateMachine>();
		PlayingSounds sounds = player.AddComponent<PlayingSounds>();
		EnemyDeductingPlayerHealth strikes = enemy.AddComponent<EnemyDeductingPlayerHealth>();
		psm.Player = new BasePlayer { name = "Player 1", baseHP = 60f, curHP = 60f, curATK = 20f, baseMP = 20f, curMP = 20f, speed = 1.5f };
		psm.Accuracy = 5;
		esm.enemy = new BaseEnemy { name = "Enemy 1", baseHP = 60f, curHP = 60f, baseATK = 15f, curATK = 15f, speed = 2f };
		esm.max_cooldown = 5f;
		esm.Accuracy = 5;
		// Each of sounds, strikes and psm gets the enemy's machine.
		sounds.ESM = strikes.ESM = psm.ESM = esm;
		// Each of sounds, strikes and esm gets the player's machine.
		sounds.PSM = strikes.PSM = esm.PSM = psm;
		// Pairs of parameter and event. Setting isPunch, for example, sends AttackHitSound to
		// every behaviour on Player 1.
		psm.PlayerAnim = Animator(player, "isPunch", "AttackHitSound", "isThunder", "LightningBlastHitSound", "IsSlash", "LightningSlashHitSound", "IsTimeSlash", "TimeSlashHitSound");
		esm.anim = Animator(enemy, "isPunch", "OnPunchHit", "isSwipe", "OnEnemyHit", "isJumpAttack", "OnJumpAttackHit");
		// The spark sits between the fighters, one unit up and at z = 7.
		GameObject spark = Make("HitSpark", null, 0f, 1f, 7f);
		spark.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		GameObject rune = Make("PlayerCastRune");
		rune.AddComponent<CFX_AutoRotate>().rotation = new Vector3(0f, 90f, 0f);
		psm.HitSpark = sounds.HitSpark = spark;

		bsm = Make("BattleManager").AddComponent<BattleStateMachine>();
		// The battle gets its own EventSystem, because every object of the last scene was
		// destroyed.
		bsm.MyEvent = Make("EventSystem").AddComponent<EventSystem>();
		bsm.PlayerAnim = psm.PlayerAnim;
		bsm.EnemyAnim = esm.anim;
		bsm.HitSpark = spark;
		bsm.PlayerCastRune = rune;
		bsm.AttackPanel = attackPanel;
		bsm.MagicPanel = magicPanel;
		bsm.MagicPanel2 = magicPanel2;
		bsm.BookPanel = bookPanel;
		bsm.FirstAttackButton = attack;
		bsm.FirstMagicButton = kick;
		bsm.SecondMagicButton = mach;
		bsm.FirstBackButton = magicBack;
		bsm.FirstBookButton = closeBook;
		bsm.LightningBlastButton = blast;
		bsm.LightningSlashButton = lightningSlash;
		bsm.TimeSlashButton = timeSlash;
		bsm.ClearButton = clear;
		bsm.Y_Button = Make("Y_Button", null, 340f, 40f);
		bsm.CardArea1 = Make("Card Slot 1", null, 200f, 150f).AddComponent<Image>();
		bsm.CardArea2 = Make("Card Slot 2", null, 250f, 150f).AddComponent<Image>();
		Placeholders();
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject made = new GameObject(name);
		// Position is the object's own field and is not offset from its parent's, so x, y and z
		// are where the object is.
		made.transform.parent = parent?.transform;
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	// A button whose click runs click; tween is its script that moves it, if any.
	static GameObject Button(string name, GameObject parent, float x, float y, Action click, Type tween = null)
	{
		GameObject button = Make(name, parent, x, y);
		// The tween is added before the click is entered, so the host finds its ClickingDown on
		// the same object.
		if (tween != null)
			button.AddComponent(tween);
		clicks[button] = click;
		return button;
	}

	// An animator whose clips run the animation event paired with each parameter.
	static Animator Animator(GameObject owner, params string[] events)
	{
		Animator animator = owner.AddComponent<Animator>();
		// Events must come in pairs. An odd count makes events[i + 1] read past the end and throw.
		for (int i = 0; i < events.Length; i += 2)
			animator.events[events[i]] = events[i + 1];
		return animator;
	}

	// Fills each unset clip, sprite, sound source, picture and text field with a blank one named
	// after the field.
	static void Placeholders()
	{
		// The array is taken before the loop, so objects and components made inside it are not
		// visited.
		foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
			foreach (FieldInfo field in behaviour.GetType().GetFields().Where(f => f.GetValue(behaviour) == null))
			{
				// Only fields still null are filled. Fields the builder set stay as they are.
				if (field.FieldType == typeof(AudioClip))
					field.SetValue(behaviour, new AudioClip { name = field.Name, length = 1f });
				else if (field.FieldType == typeof(Sprite))
					field.SetValue(behaviour, new Sprite { name = field.Name });
				else if (field.FieldType == typeof(AudioSource))
					field.SetValue(behaviour, behaviour.gameObject.AddComponent<AudioSource>());
				else if (field.FieldType == typeof(Image) || field.FieldType == typeof(Text))
					field.SetValue(behaviour, Make(field.Name, behaviour.gameObject).AddComponent(field.FieldType));
			}
	}
}
