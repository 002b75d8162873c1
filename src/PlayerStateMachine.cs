using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Player stats; curHP and curMP are reduced from outside and can go below zero.
/// </summary>
[System.Serializable]
public class BasePlayer
{
	public string name;
	public float baseHP;
	public float curHP;
	public float curATK;
	public float baseMP;
	public float curMP;
	public float speed;
}

/// <summary>
/// Drives the player's turn: fill the charge bar, queue with the battle manager, then run to the
/// enemy, attack and run back.
/// </summary>
public class PlayerStateMachine : MonoBehaviour
{
		private BattleStateMachine BSM;
		//base stats
		public BasePlayer Player;

	public EnemyStateMachine ESM;

	public GameObject HitSpark;

	/// <summary>
	/// Only process, action and addtolist have code here; other states wait to be changed from
	/// outside.
	/// </summary>
	public enum TurnState
	{
		process,	//charging atb
		waiting,	//idle
		selecting,
		action,
		addtolist,
		dead	//when hp <= 0
	}

		public TurnState CurrentState;

		//charge bar
		private float cur_cooldown = 0f;

		//visual progress bar
		public Image ProgressBar;

		//enemy to attack
		public GameObject EnemyToAttack;
		private bool ActionStarted = false;
		public Vector3 startposition;
		
		public Animator PlayerAnim;
		/// <summary>
		/// Units per second while running to and from the enemy.
		/// </summary>
		private float animSpeed = 5f;

	// Settings for max cooldown
	private float max_cooldown = 3f;

	//string for rounding HP to text
	public string Health;
	public string PlayerMaxHealth;
	public Text PlayerHPText;

	//string for rounding AP to text
	public string AP;
	public string PlayerMaxAP;
	public Text PlayerAPText;	

	//Variable for Accuracy 
	public int Accuracy;


	// Use this for initialization
	void Start()
	{
		// Inactive hit spark
		HitSpark.SetActive(false);
		// Player HP and AP converted to text
		PlayerMaxHealth = Player.baseHP.ToString();
		PlayerMaxAP = Player.baseMP.ToString();
		// for animation
		startposition = transform.position;
		//charge formula
		cur_cooldown = Player.speed;
		//intial start
		CurrentState = TurnState.process;

		// Requires an object named BattleManager in the scene.
		BSM = GameObject.Find("BattleManager").GetComponent<BattleStateMachine>();
	}
	// Update is called once per frame
	void Update()
	{
		// Player HP converted to text
		Health = Player.curHP.ToString();
		// Not to go into negative
		if(Player.curHP <= 0)
		{
			// The text is clamped to 0 while the stored HP can still be negative.
			PlayerHPText.text = "HP: 0" + "/" + PlayerMaxHealth;
		}
		else
		{
		PlayerHPText.text = "HP: " + Health + "/" + PlayerMaxHealth;
		}
		AP = Player.curMP.ToString();
		// Not to go into negative
		if(Player.curMP <= 0)
		{
			PlayerAPText.text = "AP: 0" + "/" + PlayerMaxAP;
		}
		else
		{
		PlayerAPText.text = "AP: " + AP + "/" + PlayerMaxAP;
		}	

		switch (CurrentState)
		{
			case (TurnState.process):
				// Runs every frame while charging, clearing the battle menu and resetting focus to
				// the first attack button.
				BSM.OnClickClear();
				BSM.MyEvent.SetSelectedGameObject(BSM.FirstAttackButton);
				PlayerAnim.SetBool("IsCasting", false);
				UpgradeProgressBar();
			break;

			case (TurnState.action):				
				// Starts a coroutine every frame in this state; the ActionStarted flag makes all
				// but the first one leave at once.
				StartCoroutine(TimeForAction());
			break;

			case (TurnState.addtolist): 
				// Added once, because the state moves straight to waiting.
				BSM.PlayersToManage.Add(this.gameObject);
				CurrentState = TurnState.waiting;
			break;
		}
	}

	void UpgradeProgressBar()
	{
		cur_cooldown = cur_cooldown + Time.deltaTime; //this makes cooldown increase based on the time we have. increases by every second.
		// Example: speed 1.5 starts cooldown at 1.5, so the 3s bar is half full and fills 1.5s
		// later.
		float calc_cooldown = cur_cooldown/max_cooldown; //this is to calculate progress to the cooldown
		ProgressBar.transform.localScale = new Vector3(Mathf.Clamp(calc_cooldown, 0, 1), ProgressBar.transform.localScale.y, ProgressBar.transform.localScale.z);
		if(cur_cooldown >= max_cooldown) //once cooldown is full, pick an action and go to action state.
		{
			CurrentState = TurnState.addtolist;
		}
	}

	private IEnumerator TimeForAction()
	{
		if(ActionStarted)
		{
			yield break;
		}

		// Set before the first yield so coroutines started on later frames see it.
		ActionStarted = true;

		if(BSM.LightningBlasting == true)
		{
		//Take Action Perform Animation
		Vector3 EnemyPosition = new Vector3(EnemyToAttack.transform.position.x, EnemyToAttack.transform.position.y, EnemyToAttack.transform.position.z - 1.8f);
		while(MoveTowardsEnemy(EnemyPosition))
		{
			yield return null;
		}
		}
		else
		{
		//Take Action Perform Animation
		Vector3 EnemyPosition = new Vector3(EnemyToAttack.transform.position.x, EnemyToAttack.transform.position.y, EnemyToAttack.transform.position.z - 2.3f);
		while(MoveTowardsEnemy(EnemyPosition))
		{
			yield return null;
		}
		}

		PlayerAnim.SetBool("InPosition", true);

		// Type of attack
		if(BSM.LightningBlasting == true)
		{
			// Waits roughly the length of each attack; hits and damage come from PlayingSounds.
			yield return new WaitForSeconds(2f);
			PlayerAnim.SetBool("IsCasting", false);
		}
		else if(BSM.LightningSlashing == true)
		{
			yield return new WaitForSeconds(3.5f);
			PlayerAnim.SetBool("IsCasting", false);
		}
		else if(BSM.TimeSlashing == true)
		{
			yield return new WaitForSeconds(2.6f);
			PlayerAnim.SetBool("IsCasting", false);
		}
		else
		{
			yield return new WaitForSeconds(1.5f);
			PlayerAnim.SetBool("IsCasting", false);
		}

		// On a kill the scene reloads after 5 seconds, so the reset steps below never run.
		if(ESM.enemy.curHP <= 0)
		{
			ESM.anim.SetTrigger("IsDead");
			yield return new WaitForSeconds(5);
			SceneManager.LoadScene("Temp");
		}

		HitSpark.SetActive(false);
		BSM.LightningBlasting = false;
		BSM.LightningSlashing = false;
		BSM.TimeSlashing = false;
		//make that they dont do random types of attacks per enemy
		PlayerAnim.SetBool("isThunder", false);
		PlayerAnim.SetBool("IsSlash", false);
		PlayerAnim.SetBool("InPosition", false);

		//animate back to start position
		Vector3 firstPosition = startposition;
		while(MoveTowardsStart(firstPosition))
		{
			yield return null;
		}												
		
		//remove this performer from the list in BSM.
		BSM.PerformList.RemoveAt(0);
		//reset BSM -> Wait
		BSM.battleState = BattleStateMachine.PerformAction.wait;
		
		//end coroutine.
		ActionStarted = false;

		//reset this player state
		cur_cooldown = 0f;
		CurrentState = TurnState.process;
	}

	private bool MoveTowardsEnemy(Vector3 target)
	{
	// Assignment moves the hero; true until the exact target is reached, which MoveTowards lands
	// on exactly.
	return target != (transform.position = Vector3.MoveTowards(transform.position, target, animSpeed * Time.deltaTime));
	}

	private bool MoveTowardsStart(Vector3 target)
	{
	return target != (transform.position = Vector3.MoveTowards(transform.position, target, animSpeed * Time.deltaTime));
	}
}
