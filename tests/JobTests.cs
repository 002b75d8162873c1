/*
 * Drives the title, map, overworld and battle scenes through text commands and checks what each
 * step shows: positions, selected buttons, clips written to the console, animator flags and the
 * battle's perform queue. Each test begins by loading its scene through Load or ToMenu, so it does
 * not build on what an earlier test left behind. The expected positions and angles come from how
 * long each wait command runs, so changing a speed or a wait moves the numbers asserted here.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/JOBS.md, in its order.
public class JobTests : Game
{
	[Fact]
	public void DemoShowsTheMapAndBackReturnsToTheTitle()
	{
		Load("Title");
		Run("click Demo", "wait 2.5");
		Assert.False(Active("TitleScreen"));
		// The precision argument rounds both values to two decimals before comparing, so the map's
		// alpha only needs to be 0.5 to that rounding.
		Assert.Equal(0.5f, GameObject.Find("Map").GetComponent<Image>().color.a, 2);
		Assert.Equal("Level 1", Selected);
		Assert.True(Heard("LoadMap") && Param("TitleCharacter", "GetUp"));
		Run("click Back");
		Assert.True(Active("TitleScreen") && !Active("MapScreen"));
		Assert.Equal("Demo", Selected);
		Assert.True(Heard("ReturnToTitle") && Param("TitleCharacter", "SitDown"));
		// Joystick button 1 leaves the map the same way clicking Back does.
		Run("click Demo", "key joystick button 1");
		Assert.True(Active("TitleScreen") && !Active("MapScreen"));
	}

	[Fact]
	public void MarkersSlideTheCursorAndShowTheLevel1Preview()
	{
		Load("Title");
		Run("click Demo", "wait 0.5");
		Assert.Equal(At("Level 1"), At("Cursor"));
		Assert.True(Active("EnemyModel") && Active("EnemyID") && Heard("ClickSound"));
		Run("hover Level 2", "wait 0.5");
		Assert.Equal(At("Level 2"), At("Cursor"));
		Run("select Back", "wait 0.5");
		// Selecting something that is not a marker sends the cursor to a fixed spot instead of
		// leaving it on Level 2.
		Assert.Equal(new Vector3(100f, 100f, 0f), At("Cursor"));
		Assert.False(Active("EnemyModel") || Active("EnemyID"));
	}

	[Fact]
	public void ButtonsMoveFromTheirRestSpots()
	{
		Load("Title");
		Transform demo = GameObject.Find("Demo").transform;
		Run("hover Demo", "wait 0.5");
		// Hovering shifts Demo by (20, 10) from its rest spot (400, 200), and the asserts below
		// show it goes back to rest on leaving and after clicking through.
		Assert.Equal(new Vector3(420f, 210f, 0f), demo.position);
		Assert.True(Heard("ClickSound"));
		Run("hover TitleScreen", "wait 0.5");
		Assert.Equal(new Vector3(400f, 200f, 0f), demo.position);
		Run("hover Demo", "wait 0.5", "click Demo", "wait 1");
		Assert.Equal(new Vector3(400f, 200f, 0f), demo.position);
		Run("hover Back", "wait 0.5");
		Assert.Equal(new Vector3(70f, 50f, 0f), At("Back"));
		Run("hover Level 2", "wait 0.5");
		// Back moves 20 in x while hovered and returns once another button is hovered.
		Assert.Equal(new Vector3(50f, 50f, 0f), At("Back"));
		ToMenu();
		Run("click Magic", "wait 0.5");
		Assert.Equal(new Vector3(100f, 105f, 0f), At("Kick"));
		Run("click Thunder", "click Kick", "hover Lightning Blast", "wait 0.5");
		Transform blast = GameObject.Find("Lightning Blast").transform;
		Assert.Equal(new Vector3(300f, 110f, 0f), blast.position);
		Run("click Lightning Blast");
		// The click pushes the button down at once, and after half a second it is back at its
		// hover spot.
		Assert.True(blast.position.y < 110f);
		Run("wait 0.5");
		Assert.Equal(new Vector3(300f, 110f, 0f), blast.position);
	}

	[Fact]
	public void Level1OpensTheOverworld()
	{
		Load("Title");
		Run("click Demo", "click Level 1");
		// The scene changes on the click itself, with no wait in between.
		Assert.Equal("Temp", Scene);
	}

	[Fact]
	public void PlayerWalksDiagonallyAndJumps()
	{
		Load("Temp");
		Run("axis Vertical 1", "axis Horizontal 1");
		Vector3 from = At("Player");
		Run("wait 1");
		Vector3 moved = At("Player") - from;
		Assert.Equal(moved.x, moved.z, 3);
		// Both axes at 1 give equal x and z and a distance of 5 in one second, so the speed is 5
		// along the diagonal; adding 5 per axis would give about 7.07.
		Assert.Equal(5f, moved.magnitude, 2);
		Assert.Equal(2f, (float)GameObject.Find("Player").GetComponent<Animator>().parameters["Speed"]);
		Run("axis Vertical 0", "axis Horizontal 0", "button Jump");
		Assert.True(At("Player").y > 0f);
		Run("wait 2");
		Assert.Equal(0f, At("Player").y);
	}

	[Fact]
	public void InRangeCOpensTheDialogueAndYesStartsTheBattle()
	{
		Load("Temp");
		Run("axis Vertical 1", "wait 1.5", "axis Vertical 0");
		// Walking forward for 1.5 seconds brings the player within the enemy's range, which shows
		// the prompt.
		Assert.True(Active("Prompt"));
		Run("key c");
		Assert.True(Active("Dialogue"));
		Assert.Equal("Yes", Selected);
		Assert.False(GameObject.Find("Player").GetComponent<PlayerControl>().enabled);
		Run("click No");
		Assert.False(Active("Dialogue") || Active("Prompt"));
		Assert.True(GameObject.Find("Player").GetComponent<PlayerControl>().enabled);
		Run("key joystick button 2", "click Yes");
		Assert.Equal("BattleStage", Scene);
	}

	[Fact]
	public void EnemySpinsAboutWorldY()
	{
		Load("Temp");
		// The short first wait makes the baseline heading come from after the first update.
		Run("wait 0.02");
		float before = Heading("Enemy");
		Run("wait 2");
		// A turn of 30 degrees in 2 seconds is 15 degrees a second, and a forward vector with y at
		// 0 shows the enemy turns only about world Y and never tilts.
		Assert.Equal(30f, Heading("Enemy") - before, 2);
		Assert.Equal(0f, GameObject.Find("Enemy").transform.forward.y, 4);
	}

	[Fact]
	public void OnlyTheHeadOfTheQueueIsPerformed()
	{
		ToMenu(enemyAttacks: true);
		Assert.True(Active("AttackPanel"));
		Assert.Equal("Attack", Selected);
		Assert.Equal("HP: 60/60", GameObject.Find("PlayerHPText").GetComponent<Text>().text);
		Assert.Equal("AP: 20/20", GameObject.Find("PlayerAPText").GetComponent<Text>().text);
		Run("wait 1.6");
		// With the enemy's bar left free, another 1.6 seconds puts the enemy at the head of the
		// queue and in its action state.
		Assert.Equal("Enemy", Bsm.PerformList[0].Type);
		Assert.Equal(EnemyStateMachine.TurnState.action, Esm.CurrentState);
		Run("click Attack", "wait 0.1");
		// The player's attack joins the queue behind the enemy's, so the player waits.
		Assert.Equal(2, Bsm.PerformList.Count);
		Assert.Equal(PlayerStateMachine.TurnState.waiting, Psm.CurrentState);
		Run("wait 5");
		// Once the enemy's entry is done and removed, the player's entry is at the head and only
		// then performs.
		Assert.Equal("Player", Bsm.PerformList[0].Type);
		Assert.Equal(PlayerStateMachine.TurnState.action, Psm.CurrentState);
	}

	[Fact]
	public void AttackRunsInHitsAndRunsBack()
	{
		ToMenu();
		// Accuracy 0 makes every strike land, so one attack takes 20 off the enemy's 60 HP.
		Psm.Accuracy = 0;
		Run("click Attack");
		Assert.Equal(40f, Esm.enemy.curHP);
		Assert.True(Heard("SlashAttackAudio") && Active("HitSpark"));
		Run("wait 1");
		Assert.True(At("Player 1").z > 4f);
		Run("wait 3");
		// By four seconds the player has run back to the origin, the queue is empty and the player
		// is in process again.
		Assert.Equal(Vector3.zero, At("Player 1"));
		Assert.Empty(Bsm.PerformList);
		Assert.Equal(PlayerStateMachine.TurnState.process, Psm.CurrentState);
	}

	[Fact]
	public void CardsFillTheSlotsAndClear()
	{
		ToMenu();
		Run("click Magic");
		Assert.True(Active("MagicPanel") && !Active("AttackPanel") && Active("PlayerCastRune"));
		Assert.Equal("Kick", Selected);
		Run("click Next");
		// Next opens the second page and selects its first card.
		Assert.Equal("Mach", Selected);
		Run("click Back2");
		Assert.Equal("Back", Selected);
		Run("click Thunder", "click Next", "click Mach", "wait 0.02");
		Assert.Equal(("Thunder", "Mach"), (Slot(1), Slot(2)));
		Assert.True(Heard("CardScan") && Active("Clear"));
		Run("key joystick button 3");
		// With Clear offered, joystick button 3 empties both slots.
		Assert.Equal(("Blank", "Blank"), (Slot(1), Slot(2)));
		Run("click Back2", "click Back");
		Assert.True(Active("AttackPanel") && !Active("MagicPanel"));
		Run("click Magic", "key joystick button 1");
		Assert.True(Active("AttackPanel") && !Active("MagicPanel"));
	}

	[Fact]
	public void ThunderAndKickCastLightningBlast()
	{
		ToMenu();
		Psm.Accuracy = 0;
		Run("click Magic", "click Thunder", "click Kick", "wait 0.02", "click Lightning Blast", "wait 0.1");
		// Lightning Blast costs 5 of the 20 MP and takes 40 off the enemy's 60 HP.
		Assert.Equal(15f, Psm.Player.curMP);
		Assert.Equal(20f, Esm.enemy.curHP);
		Assert.Equal(PlayerStateMachine.TurnState.action, Psm.CurrentState);
	}

	[Fact]
	public void BookOpensItsPanelAndItemsEndsTheTurn()
	{
		ToMenu(enemyAttacks: true);
		Run("click Book");
		Assert.True(Active("BookPanel") && Active("PlayerCastRune") && Param("Player 1", "IsCasting"));
		Assert.Equal("Close Book", Selected);
		Run("click Close Book", "click Items", "wait 0.1");
		Assert.Equal(PlayerStateMachine.TurnState.action, Psm.CurrentState);
		Run("wait 9");
		// Within 9 seconds the enemy has used one of its three attacks and the attack menu is
		// back.
		Assert.True(Param("Enemy 1", "isPunch") || Param("Enemy 1", "isSwipe") || Param("Enemy 1", "isJumpAttack"));
		Assert.True(Active("AttackPanel"));
	}

	[Fact]
	public void EnemyRunsInStrikesAndRunsBack()
	{
		ToMenu(enemyAttacks: true);
		Esm.Accuracy = 0;
		Run("wait 2");
		Assert.True(At("Enemy 1").z < 8f);
		Run("wait 4.5");
		Assert.Equal(new Vector3(0f, 0f, 8f), At("Enemy 1"));
		// Each of the enemy's strikes deals 15, 20 or 25 from 60 HP, which gives these three
		// values.
		Assert.Contains(Psm.Player.curHP, new[] { 45f, 40f, 35f });
	}

	[Fact]
	public void BattleEndsWhenTheEnemyFalls()
	{
		ToMenu();
		Psm.Accuracy = 0;
		// At 20 HP a single hit of 20 fells the enemy, and the scene stays on the battle until the
		// later wait.
		Esm.enemy.curHP = 20f;
		Run("click Attack", "wait 3");
		Assert.True(Param("Enemy 1", "IsDead"));
		Assert.Equal("BattleStage", Scene);
		Run("wait 5");
		Assert.Equal("Temp", Scene);
	}

	[Fact]
	public void RuneTurnsAndHitSparkGoesOut()
	{
		ToMenu();
		Run("click Magic", "wait 0.02");
		float before = Heading("PlayerCastRune");
		Run("wait 0.5");
		// The rune turns 45 degrees in half a second, which is 90 degrees a second.
		Assert.Equal(45f, Heading("PlayerCastRune") - before, 2);
		GameObject spark = Psm.HitSpark;
		spark.SetActive(true);
		Run("wait 0.9");
		Assert.True(spark.activeSelf);
		Run("wait 0.6");
		// The spark is still on at 0.9 seconds and has gone out by 1.5 seconds.
		Assert.False(spark.activeSelf);
	}
}
