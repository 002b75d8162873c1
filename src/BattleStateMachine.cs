/*
 * Runs the battle's turn queue and the player's command menus. Enemies and menu commands add
 * HandleTurns to PerformList, and Update hands the head entry to its attacker's state machine. It
 * then waits in perform until the performer removes that entry and sets battleState back to wait.
 * A second machine in PlayerInput opens the attack menu for the first entry of PlayersToManage and
 * queues the command once PlayerChoice is filled. Card picks fill two slots whose codes Update
 * turns into sprites and into the combo button that a joystick press or a click casts for MP.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BattleStateMachine : MonoBehaviour
{
	/// <summary>
	/// wait means the queue is idle, takeact hands the head turn to its attacker for one frame, and
	/// perform holds until the performer finishes.
	/// </summary>
	public enum PerformAction
	{
		wait,
		takeact,
		perform
	}

	/// <summary>
	/// Activate opens the menu for the next player, Wait holds while the player picks, and Done
	/// queues the pick; Update has no case for Input1 or Input2.
	/// </summary>
	public enum PlayerGUI
	{
		Activate,
		Wait,
		Input1,
		Input2,
		Done
	}

	public PerformAction battleState;

	/// <summary>
	/// Queue of turns to run; index 0 is the one being performed and stays there until its
	/// performer removes it.
	/// </summary>
	public List<HandleTurns> PerformList = new List<HandleTurns>();

	/// <summary>
	/// Filled from the Player and Enemy tags in Start; attack targets are drawn at random from
	/// these lists.
	/// </summary>
	public List<GameObject> PlayerInBattle = new List<GameObject>();

	public List<GameObject> EnemyInBattle = new List<GameObject>();

	/// <summary>
	/// Players waiting for a command; only index 0 is served, and PlayerInputDone removes it once
	/// its choice is queued.
	/// </summary>
	public List<GameObject> PlayersToManage = new List<GameObject>();

	public Animator PlayerAnim;

	public Animator EnemyAnim;

	public AudioClip KickAudio;

	public AudioClip MagicMenu;

	public AudioClip CardScan;

	public AudioClip CounterDown;

	public AudioClip BackButton;

	public AudioClip ThunderAudio;

	public AudioClip ThunderAttackAudio;

	public AudioClip SlashAudio;

	public AudioClip MachAudio;

	public AudioClip MetalAudio;

	public AudioClip TimeAudio;

	public AudioClip LightningBlastAudio;

	public AudioClip LightningSlashAudio;

	public AudioClip OpenBook;

	public AudioClip Grunt1;

	public AudioClip Grunt2;

	public AudioClip Grunt3;

	public AudioSource SoundSource1;

	public AudioSource SoundSource2;

	public AudioSource SoundSource3;

	public AudioSource SoundSource4;

	public AudioSource SoundSource5;

	public AudioSource SoundSource6;

	public Image CardArea1;

	public Image CardArea2;

	public Sprite Blank;

	public Sprite Slash;

	public Sprite Thunder;

	public Sprite Kick;

	public Sprite Metal;

	public Sprite Time;

	public Sprite Mach;

	/// <summary>
	/// Card slot codes: 0 empty, 2 Slash, 5 Kick, 6 Thunder, 7 Metal, 9 Mach, 10 Time, as Update
	/// maps them to sprites.
	/// </summary>
	private int Card1;

	private int Card2;

	public GameObject LightningBlastButton;

	public GameObject LightningSlashButton;

	public GameObject TimeSlashButton;

	public GameObject ClearButton;

	public GameObject PlayerCastRune;

	public GameObject HitSpark;

	/// <summary>
	/// Found by object name in Start; ESM is the enemy whose cooldown Time Slash raises, and PSM
	/// holds the MP that casts spend.
	/// </summary>
	private EnemyStateMachine ESM;

	private PlayerStateMachine PSM;

	public GameObject FirstMagicButton;

	public GameObject FirstAttackButton;

	public GameObject SecondMagicButton;

	public GameObject FirstBackButton;

	public GameObject FirstBookButton;

	public GameObject Y_Button;

	public EventSystem MyEvent;

	/// <summary>
	/// Raised by the matching cast method; nothing in this class lowers them.
	/// </summary>
	public bool LightningBlasting;

	public bool LightningSlashing;

	public bool TimeSlashing;

	public PlayerGUI PlayerInput;

	/// <summary>
	/// Turn being built by the menu; the command methods fill it before Done queues it.
	/// </summary>
	private HandleTurns PlayerChoice;

	public GameObject AttackPanel;

	public GameObject MagicPanel;

	public GameObject MagicPanel2;

	public GameObject BookPanel;

	/// <summary>
	/// Needs objects named "Enemy 1" and "Player 1" and the tagged combatants to exist at scene
	/// start; it hides every menu so Activate can open the attack panel.
	/// </summary>
	private void Start()
	{
		SoundSource5.Play();
		CardArea1.sprite = Blank;
		CardArea2.sprite = Blank;
		ESM = GameObject.Find("Enemy 1").GetComponent<EnemyStateMachine>();
		PSM = GameObject.Find("Player 1").GetComponent<PlayerStateMachine>();
		battleState = PerformAction.wait;
		EnemyInBattle.AddRange(GameObject.FindGameObjectsWithTag("Enemy"));
		PlayerInBattle.AddRange(GameObject.FindGameObjectsWithTag("Player"));
		PlayerInput = PlayerGUI.Activate;
		PlayerCastRune.SetActive(false);
		AttackPanel.SetActive(false);
		MagicPanel.SetActive(false);
		MagicPanel2.SetActive(false);
		ClearButton.SetActive(false);
		BookPanel.SetActive(false);
		Y_Button.SetActive(false);
		LightningBlastButton.SetActive(false);
		LightningSlashButton.SetActive(false);
		TimeSlashButton.SetActive(false);
	}

	private void Update()
	{
		// Joystick button 1 backs out of the open magic page, and button 3 presses whichever of
		// Clear or a combo button is shown. These run before the state switches, so a cast made
		// here reaches the PlayerInput switch in the same frame.
		if (MagicPanel.activeInHierarchy && Input.GetKeyDown("joystick button 1"))
		{
			OnClickBack();
		}
		if (MagicPanel2.activeInHierarchy && Input.GetKeyDown("joystick button 1"))
		{
			OnClickBack2();
		}
		if (ClearButton.activeInHierarchy && Input.GetKeyDown("joystick button 3"))
		{
			OnClickClear();
		}
		if (LightningSlashButton.activeInHierarchy && Input.GetKeyDown("joystick button 3"))
		{
			OnClickLightningSlashButton();
		}
		if (LightningBlastButton.activeInHierarchy && Input.GetKeyDown("joystick button 3"))
		{
			OnClickLightningBlastButton();
		}
		if (TimeSlashButton.activeInHierarchy && Input.GetKeyDown("joystick button 3"))
		{
			OnClickTimeSlashButton();
		}
		if (Input.GetKeyDown("l"))
		{
			Application.Quit();
		}
		switch (battleState)
		{
		case PerformAction.wait:
			// Moves on only when at least one turn is queued.
			if (PerformList.Count > 0)
			{
				battleState = PerformAction.takeact;
			}
			break;
		case PerformAction.takeact:
		{
			// The performer is found by name, so Attacker must match a scene object's name; for
			// enemies that is the BaseEnemy name.
			GameObject performer = GameObject.Find(PerformList[0].Attacker);
			if (PerformList[0].Type == "Enemy")
			{
				EnemyStateMachine enemyMachine = performer.GetComponent<EnemyStateMachine>();
				enemyMachine.PlayerToAttack = PerformList[0].AttackersTarget;
				enemyMachine.CurrentState = EnemyStateMachine.TurnState.action;
			}
			if (PerformList[0].Type == "Player")
			{
				PlayerStateMachine playerMachine = performer.GetComponent<PlayerStateMachine>();
				playerMachine.EnemyToAttack = PerformList[0].AttackersTarget;
				playerMachine.CurrentState = PlayerStateMachine.TurnState.action;
			}
			// perform does nothing; it holds until the performer removes the head entry and sets
			// battleState to wait, as EnemyStateMachine.TimeForAction does.
			battleState = PerformAction.perform;
			break;
		}
		case PerformAction.perform:
			break;
		}
		switch (PlayerInput)
		{
		case PlayerGUI.Activate:
			// With no player waiting, the menu is left as it is.
			if (PlayersToManage.Count <= 0)
			{
				break;
			}
			// A fresh HandleTurns each time, so a turn already in PerformList is not changed while
			// the next command is built.
			PlayerChoice = new HandleTurns();
			AttackPanel.SetActive(true);
			MyEvent.SetSelectedGameObject(FirstAttackButton);
			MagicPanel.SetActive(false);
			MagicPanel2.SetActive(false);
			ClearButton.SetActive(false);
			BookPanel.SetActive(false);
			PlayerCastRune.SetActive(false);
			// Wait keeps the menu from reopening on later frames until a command sets Done or a
			// failed cast sets Activate.
			PlayerInput = PlayerGUI.Wait;
			break;
		// Done lasts one frame: PlayerInputDone queues the choice and sets Activate.
		case PlayerGUI.Done:
			BookPanel.SetActive(false);
			MyEvent.SetSelectedGameObject(FirstAttackButton);
			PlayerInputDone();
			break;
		}
		// Codes not listed, including 0, leave the sprite as it is; OnClickClear is what blanks
		// it.
		switch (Card1)
		{
		case 6:
			CardArea1.sprite = Thunder;
			break;
		case 5:
			CardArea1.sprite = Kick;
			break;
		case 2:
			CardArea1.sprite = Slash;
			break;
		case 9:
			CardArea1.sprite = Mach;
			break;
		case 7:
			CardArea1.sprite = Metal;
			break;
		case 10:
			CardArea1.sprite = Time;
			break;
		}
		switch (Card2)
		{
		case 6:
			CardArea2.sprite = Thunder;
			break;
		case 5:
			CardArea2.sprite = Kick;
			break;
		case 2:
			CardArea2.sprite = Slash;
			break;
		case 9:
			CardArea2.sprite = Mach;
			break;
		case 7:
			CardArea2.sprite = Metal;
			break;
		case 10:
			CardArea2.sprite = Time;
			break;
		}
		// At 0 MP or below, no combo or Clear button is shown.
		if (PSM.Player.curMP <= 0f)
		{
			return;
		}
		// Each combo takes its two cards in either order, and any other filled pair only offers
		// Clear. Slash then Thunder gives Card1 2 and Card2 6, which shows Lightning Slash.
		// Buttons are only switched on here; HideComboButtons, OnClickClear and the casts switch
		// them off.
		if (Card1 == 6 && Card2 == 5)
		{
			LightningBlastButton.SetActive(true);
			Y_Button.SetActive(true);
		}
		else if (Card1 == 5 && Card2 == 6)
		{
			LightningBlastButton.SetActive(true);
			Y_Button.SetActive(true);
		}
		else if (Card1 == 6 && Card2 == 2)
		{
			LightningSlashButton.SetActive(true);
			Y_Button.SetActive(true);
		}
		else if (Card1 == 2 && Card2 == 6)
		{
			LightningSlashButton.SetActive(true);
			Y_Button.SetActive(true);
		}
		else if (Card1 == 10 && Card2 == 2)
		{
			TimeSlashButton.SetActive(true);
			Y_Button.SetActive(true);
		}
		else if (Card1 == 2 && Card2 == 10)
		{
			TimeSlashButton.SetActive(true);
			Y_Button.SetActive(true);
		}
		else if (Card2 != 0)
		{
			ClearButton.SetActive(true);
			Y_Button.SetActive(true);
		}
	}

	/// <summary>
	/// Enemies queue their turns here, so the order of calls sets the order of turns.
	/// </summary>
	public void CollectActions(HandleTurns turn)
	{
		PerformList.Add(turn);
	}

	/// <summary>
	/// Opens the first magic page from the attack panel and starts the casting pose, which
	/// OnClickBack ends.
	/// </summary>
	public void OnClickMagic()
	{
		PlayerCastRune.SetActive(true);
		SoundSource1.clip = MagicMenu;
		SoundSource1.Play();
		PlayerAnim.SetBool("IsCasting", true);
		AttackPanel.SetActive(false);
		MagicPanel.SetActive(true);
		MyEvent.SetSelectedGameObject(FirstMagicButton);
	}

	public void OnClickNext()
	{
		SoundSource1.clip = OpenBook;
		SoundSource1.Play();
		MagicPanel.SetActive(false);
		MagicPanel2.SetActive(true);
		MyEvent.SetSelectedGameObject(SecondMagicButton);
	}

	/// <summary>
	/// Clears the card slots first; OnClickClear selects the first magic button, so the selection
	/// made at the end is the one that stays.
	/// </summary>
	public void OnClickBack()
	{
		OnClickClear();
		SoundSource1.clip = BackButton;
		SoundSource1.Play();
		PlayerAnim.SetTrigger("HitBack");
		PlayerAnim.SetBool("IsCasting", false);
		MagicPanel.SetActive(false);
		AttackPanel.SetActive(true);
		PlayerCastRune.SetActive(false);
		BookPanel.SetActive(false);
		MyEvent.SetSelectedGameObject(FirstAttackButton);
	}

	/// <summary>
	/// Returns to the first magic page without clearing the cards already picked.
	/// </summary>
	public void OnClickBack2()
	{
		SoundSource1.clip = BackButton;
		SoundSource1.Play();
		MagicPanel2.SetActive(false);
		MagicPanel.SetActive(true);
		MyEvent.SetSelectedGameObject(FirstBackButton);
	}

	public void OnClickKick()
	{
		// The first pick fills slot 1 and every later pick overwrites slot 2, hiding the buttons
		// of the pair it replaces, so one button-3 press casts at most one combo. Sources 1 and 2
		// serve slot 1, sources 3 and 4 serve slot 2, so both scans can sound together. The card
		// sound starts when the scan clip ends.
		if (Card1 == 0)
		{
			Card1 = 5;
			SoundSource1.clip = CardScan;
			SoundSource2.clip = KickAudio;
			SoundSource1.Play();
			SoundSource2.PlayDelayed(SoundSource1.clip.length);
		}
		else
		{
			HideComboButtons();
			Card2 = 5;
			SoundSource3.clip = CardScan;
			SoundSource4.clip = KickAudio;
			SoundSource3.Play();
			SoundSource4.PlayDelayed(SoundSource3.clip.length);
		}
	}

	/// <summary>
	/// Same pattern as OnClickKick with code 9; Mach is in no combo, so a pair holding it only
	/// brings up Clear.
	/// </summary>
	public void OnClickMach()
	{
		if (Card1 == 0)
		{
			Card1 = 9;
			SoundSource1.clip = CardScan;
			SoundSource2.clip = MachAudio;
			SoundSource1.Play();
			SoundSource2.PlayDelayed(SoundSource1.clip.length);
		}
		else
		{
			HideComboButtons();
			Card2 = 9;
			SoundSource3.clip = CardScan;
			SoundSource4.clip = MachAudio;
			SoundSource3.Play();
			SoundSource4.PlayDelayed(SoundSource3.clip.length);
		}
	}

	/// <summary>
	/// Code 7; Metal is in no combo, so a pair holding it only brings up Clear.
	/// </summary>
	public void OnClickMetal()
	{
		if (Card1 == 0)
		{
			Card1 = 7;
			SoundSource1.clip = CardScan;
			SoundSource2.clip = MetalAudio;
			SoundSource1.Play();
			SoundSource2.PlayDelayed(SoundSource1.clip.length);
		}
		else
		{
			HideComboButtons();
			Card2 = 7;
			SoundSource3.clip = CardScan;
			SoundSource4.clip = MetalAudio;
			SoundSource3.Play();
			SoundSource4.PlayDelayed(SoundSource3.clip.length);
		}
	}

	/// <summary>
	/// Code 10; pairs with Slash for Time Slash.
	/// </summary>
	public void OnClickTime()
	{
		if (Card1 == 0)
		{
			Card1 = 10;
			SoundSource1.clip = CardScan;
			SoundSource2.clip = TimeAudio;
			SoundSource1.Play();
			SoundSource2.PlayDelayed(SoundSource1.clip.length);
		}
		else
		{
			HideComboButtons();
			Card2 = 10;
			SoundSource3.clip = CardScan;
			SoundSource4.clip = TimeAudio;
			SoundSource3.Play();
			SoundSource4.PlayDelayed(SoundSource3.clip.length);
		}
	}

	/// <summary>
	/// Code 2; pairs with Thunder for Lightning Slash and with Time for Time Slash.
	/// </summary>
	public void OnClickSlash()
	{
		if (Card1 == 0)
		{
			Card1 = 2;
			SoundSource1.clip = CardScan;
			SoundSource2.clip = SlashAudio;
			SoundSource1.Play();
			SoundSource2.PlayDelayed(SoundSource1.clip.length);
		}
		else
		{
			HideComboButtons();
			Card2 = 2;
			SoundSource3.clip = CardScan;
			SoundSource4.clip = SlashAudio;
			SoundSource3.Play();
			SoundSource4.PlayDelayed(SoundSource3.clip.length);
		}
	}

	/// <summary>
	/// Code 6; pairs with Kick for Lightning Blast and with Slash for Lightning Slash.
	/// </summary>
	public void OnClickThunder()
	{
		if (Card1 == 0)
		{
			Card1 = 6;
			SoundSource1.clip = CardScan;
			SoundSource2.clip = ThunderAudio;
			SoundSource1.Play();
			SoundSource2.PlayDelayed(SoundSource1.clip.length);
		}
		else
		{
			HideComboButtons();
			Card2 = 6;
			SoundSource3.clip = CardScan;
			SoundSource4.clip = ThunderAudio;
			SoundSource3.Play();
			SoundSource4.PlayDelayed(SoundSource3.clip.length);
		}
	}

	/// <summary>
	/// Ends the turn without an attack's sound or animation; the player still runs its turn.
	/// </summary>
	public void OnClickItems()
	{
		PlayerChoice.Attacker = PlayersToManage[0].name;
		PlayerChoice.AttackersGameObject = PlayersToManage[0];
		PlayerChoice.Type = "Player";
		// Random.Range with ints excludes the upper bound, so the index runs from 0 to Count-1;
		// the list must hold at least one enemy.
		PlayerChoice.AttackersTarget = EnemyInBattle[UnityEngine.Random.Range(0, EnemyInBattle.Count)];
		AttackPanel.SetActive(false);
		PlayerInput = PlayerGUI.Done;
	}

	/// <summary>
	/// Basic attack: fills the turn for the first waiting player against a random enemy, plays the
	/// grunt and punch animation, and sets Done so Update queues it.
	/// </summary>
	public void OnClickAttack()
	{
		PlayerChoice.Attacker = PlayersToManage[0].name;
		PlayerChoice.AttackersGameObject = PlayersToManage[0];
		PlayerChoice.Type = "Player";
		PlayerChoice.AttackersTarget = EnemyInBattle[UnityEngine.Random.Range(0, EnemyInBattle.Count)];
		SoundSource1.clip = Grunt1;
		SoundSource1.Play();
		PlayerAnim.SetTrigger("isPunch");
		AttackPanel.SetActive(false);
		PlayerInput = PlayerGUI.Done;
	}

	/// <summary>
	/// Empties both slots, hides every combo button and the Y prompt, and puts focus back on the
	/// first magic button.
	/// </summary>
	public void OnClickClear()
	{
		CardArea1.sprite = Blank;
		CardArea2.sprite = Blank;
		Card1 = 0;
		Card2 = 0;
		ClearButton.SetActive(false);
		LightningBlastButton.SetActive(false);
		LightningSlashButton.SetActive(false);
		TimeSlashButton.SetActive(false);
		Y_Button.SetActive(false);
		MyEvent.SetSelectedGameObject(FirstMagicButton);
	}

	// Update shows again the button of the pair that is picked now.
	private void HideComboButtons()
	{
		ClearButton.SetActive(false);
		LightningBlastButton.SetActive(false);
		LightningSlashButton.SetActive(false);
		TimeSlashButton.SetActive(false);
	}

	public void OnClickLightningBlastButton()
	{
		// The cost comes off first. If MP drops below zero the cost is given back, the cast is
		// dropped and Activate rebuilds the menu with a new HandleTurns.
		PSM.Player.curMP -= 5f;
		if (PSM.Player.curMP < 0f)
		{
			PSM.Player.curMP += 5f;
			PlayerInput = PlayerGUI.Activate;
			return;
		}
		PlayerCastRune.SetActive(false);
		LightningBlasting = true;
		PlayerAnim.SetBool("isThunder", true);
		SoundSource6.clip = LightningBlastAudio;
		SoundSource6.Play();
		SoundSource3.clip = Grunt2;
		SoundSource3.Play();
		SoundSource2.clip = CounterDown;
		// CounterDown starts when the blast clip ends.
		SoundSource2.PlayDelayed(SoundSource6.clip.length);
		MagicPanel.SetActive(false);
		MagicPanel2.SetActive(false);
		AttackPanel.SetActive(false);
		LightningBlastButton.SetActive(false);
		Y_Button.SetActive(false);
		// With both slots at 0, the next card picked goes into slot 1.
		Card1 = 0;
		Card2 = 0;
		PlayerChoice.Attacker = PlayersToManage[0].name;
		PlayerChoice.AttackersGameObject = PlayersToManage[0];
		PlayerChoice.Type = "Player";
		PlayerChoice.AttackersTarget = EnemyInBattle[UnityEngine.Random.Range(0, EnemyInBattle.Count)];
		PlayerInput = PlayerGUI.Done;
	}

	public void OnClickLightningSlashButton()
	{
		// Costs 10 MP. With 8 MP the balance would be -2, so it is restored to 8 and the menu
		// reopens; exactly 10 MP leaves 0, which is allowed.
		PSM.Player.curMP -= 10f;
		if (PSM.Player.curMP < 0f)
		{
			PSM.Player.curMP += 10f;
			PlayerInput = PlayerGUI.Activate;
			return;
		}
		PlayerCastRune.SetActive(false);
		LightningSlashing = true;
		PlayerAnim.SetBool("IsSlash", true);
		SoundSource6.clip = LightningSlashAudio;
		SoundSource6.Play();
		SoundSource3.clip = Grunt3;
		SoundSource3.Play();
		SoundSource2.clip = CounterDown;
		SoundSource2.PlayDelayed(SoundSource6.clip.length);
		MagicPanel.SetActive(false);
		MagicPanel2.SetActive(false);
		AttackPanel.SetActive(false);
		LightningSlashButton.SetActive(false);
		Y_Button.SetActive(false);
		Card1 = 0;
		Card2 = 0;
		PlayerChoice.Attacker = PlayersToManage[0].name;
		PlayerChoice.AttackersGameObject = PlayersToManage[0];
		PlayerChoice.Type = "Player";
		PlayerChoice.AttackersTarget = EnemyInBattle[UnityEngine.Random.Range(0, EnemyInBattle.Count)];
		PlayerInput = PlayerGUI.Done;
	}

	public void OnClickTimeSlashButton()
	{
		PSM.Player.curMP -= 10f;
		if (PSM.Player.curMP < 0f)
		{
			PSM.Player.curMP += 10f;
			PlayerInput = PlayerGUI.Activate;
			return;
		}
		PlayerCastRune.SetActive(false);
		// Sets the cooldown of the enemy found in Start to 13 s, so its bar fills more slowly on
		// later cycles. Unlike the lightning casts, CounterDown plays at once and no spell clip is
		// played.
		ESM.max_cooldown = 13f;
		TimeSlashing = true;
		PlayerAnim.SetTrigger("IsTimeSlash");
		SoundSource3.clip = Grunt2;
		SoundSource3.Play();
		SoundSource2.clip = CounterDown;
		SoundSource2.Play();
		MagicPanel.SetActive(false);
		MagicPanel2.SetActive(false);
		AttackPanel.SetActive(false);
		TimeSlashButton.SetActive(false);
		Y_Button.SetActive(false);
		Card1 = 0;
		Card2 = 0;
		PlayerChoice.Attacker = PlayersToManage[0].name;
		PlayerChoice.AttackersGameObject = PlayersToManage[0];
		PlayerChoice.Type = "Player";
		PlayerChoice.AttackersTarget = EnemyInBattle[UnityEngine.Random.Range(0, EnemyInBattle.Count)];
		PlayerInput = PlayerGUI.Done;
	}

	/// <summary>
	/// Opens the book panel from any menu and starts the casting pose; the Done step hides the
	/// panel again.
	/// </summary>
	public void OnClickBook()
	{
		SoundSource2.clip = OpenBook;
		SoundSource2.Play();
		PlayerAnim.SetBool("IsCasting", true);
		PlayerCastRune.SetActive(true);
		MagicPanel.SetActive(false);
		MagicPanel2.SetActive(false);
		AttackPanel.SetActive(false);
		BookPanel.SetActive(true);
		MyEvent.SetSelectedGameObject(FirstBookButton);
	}

	/// <summary>
	/// Queues the built turn, drops the player it was for, and reopens the menu for the next one.
	/// </summary>
	private void PlayerInputDone()
	{
		PerformList.Add(PlayerChoice);
		PlayersToManage.RemoveAt(0);
		PlayerInput = PlayerGUI.Activate;
	}
}
