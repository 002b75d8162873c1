/*
 * Drives one enemy through a timed turn cycle. In process its cooldown fills a progress bar. When
 * the bar is full, Selecting queues a HandleTurns with a random player target on the battle
 * manager, and the enemy waits until the manager sets it to action. TimeForAction then walks in,
 * plays one of three moves, and walks back. It ends the game if the player's HP is gone, and
 * otherwise pops the queue so the next turn can start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnemyStateMachine : MonoBehaviour
{
	public enum TurnState
	{
		process,
		waiting,
		selecting,
		action,
		dead
	}

	private BattleStateMachine BSM;

	public BaseEnemy enemy;

	public PlayerStateMachine PSM;

	public TurnState CurrentState;

	/// <summary>
	/// Starts at enemy.speed, which gives a head start on the first turn: speed 2 with max_cooldown
	/// 10 fills after 8 s, and later turns start from 0.
	/// </summary>
	private float cur_cooldown;

	public float max_cooldown;

	public Image ProgressBar;

	public Vector3 startposition;

	private bool ActionStarted;

	public GameObject PlayerToAttack;

	private float animSpeed = 5f;

	public Animator anim;

	public string Health;

	public string EnemyMaxHealth;

	public Text EnemyHPText;

	private int RanDecide;

	public int Accuracy;

	private void Start()
	{
		EnemyMaxHealth = enemy.baseHP.ToString();
		cur_cooldown = enemy.speed;
		CurrentState = TurnState.process;
		BSM = GameObject.Find("BattleManager").GetComponent<BattleStateMachine>();
		startposition = transform.position;
	}

	private void Update()
	{
		// Rewritten every frame, for example "HP: 35/100" from curHP and the baseHP captured in
		// Start.
		Health = enemy.curHP.ToString();
		EnemyHPText.text = "HP: " + Health + "/" + EnemyMaxHealth;
		switch (CurrentState)
		{
		case TurnState.process:
			UpgradeProgressBar();
			break;
		case TurnState.selecting:
			Selecting();
			CurrentState = TurnState.waiting;
			break;
		case TurnState.waiting:
			break;
		case TurnState.action:
			// Update starts the coroutine on every frame spent in action; ActionStarted makes all
			// but the first return at once.
			StartCoroutine(TimeForAction());
			break;
		case TurnState.dead:
			break;
		}
	}

	private void Selecting()
	{
		HandleTurns handleTurns = new HandleTurns();
		handleTurns.Attacker = enemy.name;
		handleTurns.Type = "Enemy";
		handleTurns.AttackersGameObject = gameObject;
		handleTurns.AttackersTarget = BSM.PlayerInBattle[Random.Range(0, BSM.PlayerInBattle.Count)];
		BSM.CollectActions(handleTurns);
	}

	private void UpgradeProgressBar()
	{
		cur_cooldown += Time.deltaTime;
		float calc_cooldown = cur_cooldown / max_cooldown;
		ProgressBar.transform.localScale = new Vector3(Mathf.Clamp(calc_cooldown, 0f, 1f), ProgressBar.transform.localScale.y, ProgressBar.transform.localScale.z);
		if (cur_cooldown >= max_cooldown)
		{
			CurrentState = TurnState.selecting;
		}
	}

	private IEnumerator TimeForAction()
	{
		if (ActionStarted)
		{
			yield break;
		}
		ActionStarted = true;
		Vector3 PlayerPosition = new Vector3(PlayerToAttack.transform.position.x, PlayerToAttack.transform.position.y, PlayerToAttack.transform.position.z + 2.6f);
		// 0 is a punch from 1.7 units in front, 1 a swipe from 2.6, and 2 a jump attack from 3.8;
		// the wait after each trigger lets the move play.
		RanDecide = Random.Range(0, 3);
		if (RanDecide == 0)
		{
			PlayerPosition = new Vector3(PlayerToAttack.transform.position.x, PlayerToAttack.transform.position.y, PlayerToAttack.transform.position.z + 1.7f);
		}
		if (RanDecide == 1)
		{
			PlayerPosition = new Vector3(PlayerToAttack.transform.position.x, PlayerToAttack.transform.position.y, PlayerToAttack.transform.position.z + 2.6f);
		}
		if (RanDecide == 2)
		{
			PlayerPosition = new Vector3(PlayerToAttack.transform.position.x, PlayerToAttack.transform.position.y, PlayerToAttack.transform.position.z + 3.8f);
		}
		// MoveTowards steps at most 5 units a second and lands exactly on the target, so the loop
		// ends on arrival.
		while (MoveTowardsEnemy(PlayerPosition))
		{
			yield return null;
		}
		if (RanDecide == 0)
		{
			anim.SetTrigger("isPunch");
			yield return new WaitForSeconds(1.7f);
		}
		if (RanDecide == 1)
		{
			anim.SetTrigger("isSwipe");
			yield return new WaitForSeconds(2f);
		}
		if (RanDecide == 2)
		{
			anim.SetTrigger("isJumpAttack");
			yield return new WaitForSeconds(2f);
		}
		Vector3 firstPosition = startposition;
		while (MoveTowardsStart(firstPosition))
		{
			yield return null;
		}
		// A defeated player loads the scene named Temp after 8.8 s; the queue is only popped after
		// that.
		if (PSM.Player.curHP <= 0f)
		{
			PSM.PlayerAnim.SetTrigger("IsDead");
			yield return new WaitForSeconds(8.8f);
			SceneManager.LoadScene("Temp");
		}
		// Popping the head entry and setting wait lets the battle manager hand out the next queued
		// turn.
		BSM.PerformList.RemoveAt(0);
		BSM.battleState = BattleStateMachine.PerformAction.wait;
		ActionStarted = false;
		cur_cooldown = 0f;
		CurrentState = TurnState.process;
	}

	private bool MoveTowardsEnemy(Vector3 target)
	{
		return target != (transform.position = Vector3.MoveTowards(transform.position, target, animSpeed * Time.deltaTime));
	}

	private bool MoveTowardsStart(Vector3 target)
	{
		return target != (transform.position = Vector3.MoveTowards(transform.position, target, animSpeed * Time.deltaTime));
	}
}
