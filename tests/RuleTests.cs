/*
 * Checks the combo table, MP costs, hits and misses, the overworld's range and quit keys, and the
 * player's defeat, which the jobs rest on. The theory rows give each card pair or strike with its
 * expected cost, damage and sound, and every case starts from ToMenu with the enemy's bar held.
 * Accuracy 0 forces a hit and 20 forces a miss.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : Game
{
	// Clicks a card, turning the magic menu's page to it first.
	static void Pick(string card)
	{
		// Mach, Metal and Time sit on the second page. The page is turned only when it differs
		// from the one shown: for Thunder then Time, Thunder is clicked on the first page and Next
		// is clicked before Time.
		bool secondPage = card == "Mach" || card == "Metal" || card == "Time";
		if (secondPage != Active("MagicPanel2"))
			Run(secondPage ? "click Next" : "click Back2");
		Run("click " + card);
	}

	[Theory]
	[InlineData("Thunder", "Kick", "Lightning Blast", 5f, 40f)]
	[InlineData("Kick", "Thunder", "Lightning Blast", 5f, 40f)]
	[InlineData("Thunder", "Slash", "Lightning Slash", 10f, 60f)]
	[InlineData("Slash", "Thunder", "Lightning Slash", 10f, 60f)]
	[InlineData("Time", "Slash", "Time Slash", 10f, 20f)]
	[InlineData("Slash", "Time", "Time Slash", 10f, 20f)]
	[InlineData("Thunder", "Metal", "Clear", 0f, 0f)]
	public void PairsOfferTheirComboAndButton3CastsIt(string first, string second, string offered, float cost, float damage)
	{
		ToMenu();
		Psm.Accuracy = 0;
		Run("click Magic");
		Pick(first);
		Pick(second);
		Run("wait 0.02");
		Assert.True(Active(offered) && Active("Y_Button"));
		// Thunder with Metal makes no combo, so only Clear is offered, and casting it costs and
		// deals 0.
		Assert.Equal(offered == "Clear", Active("Clear"));
		Run("key joystick button 3");
		Assert.Equal(20f - cost, Psm.Player.curMP);
		Assert.Equal(60f - damage, Esm.enemy.curHP);
		// Only Time Slash changes the enemy's cooldown, to 13. Every other row keeps the 1000 that
		// ToMenu set.
		Assert.Equal(offered == "Time Slash" ? 13f : 1000f, Esm.max_cooldown);
	}

	[Theory]
	[InlineData("Thunder", "Kick", "Lightning Blast", 4f)]
	[InlineData("Thunder", "Slash", "Lightning Slash", 9f)]
	[InlineData("Time", "Slash", "Time Slash", 9f)]
	public void TooLittleMpDropsTheCastAndRebuildsTheMenu(string first, string second, string combo, float mp)
	{
		ToMenu();
		// Each MP value is one below the combo's cost (4 against 5, 9 against 10). The cast is
		// dropped with no damage and no queue entry, and the menu goes back to the attack panel.
		Psm.Player.curMP = mp;
		Run("click Magic");
		Pick(first);
		Pick(second);
		Run("wait 0.02", "click " + combo, "wait 0.1");
		Assert.Equal(60f, Esm.enemy.curHP);
		Assert.Empty(Bsm.PerformList);
		Assert.True(Active("AttackPanel") && !Active("MagicPanel") && !Active("MagicPanel2"));
		Assert.Equal($"AP: {mp}/20", GameObject.Find("PlayerAPText").GetComponent<Text>().text);
	}

	[Fact]
	public void WithNoMpLeftNoComboAndNoClearIsOffered()
	{
		ToMenu();
		Psm.Player.curMP = 0f;
		Run("click Magic", "click Thunder", "click Kick", "wait 0.02");
		// At 0 MP, neither the combo, nor Clear, nor the Y button prompt is shown.
		Assert.False(Active("Lightning Blast") || Active("Clear") || Active("Y_Button"));
	}

	[Fact]
	public void FirstPickFillsSlot1AndLaterPicksSlot2()
	{
		ToMenu();
		Run("click Magic", "click Thunder", "wait 0.02");
		Assert.Equal(("Thunder", "Blank"), (Slot(1), Slot(2)));
		Run("click Kick", "wait 0.02");
		Assert.Equal(("Thunder", "Kick"), (Slot(1), Slot(2)));
		Run("click Slash", "wait 0.02");
		// A third pick replaces slot 2 rather than slot 1, and the offer follows the new pair, so
		// button 3 casts Lightning Slash for 10 MP.
		Assert.Equal(("Thunder", "Slash"), (Slot(1), Slot(2)));
		Assert.True(Active("Lightning Slash") && !Active("Lightning Blast"));
		Run("key joystick button 3");
		Assert.Equal(10f, Psm.Player.curMP);
	}

	[Theory]
	[InlineData("Player 1", "isPunch", "SlashAttackAudio", 20f)]
	[InlineData("Player 1", "isThunder", "LightningBlastAudio", 40f)]
	[InlineData("Player 1", "IsSlash", "LightningSlashAudio", 60f)]
	[InlineData("Player 1", "IsTimeSlash", "TimeSlashAudio", 20f)]
	[InlineData("Enemy 1", "isPunch", "PunchAudio", 15f)]
	[InlineData("Enemy 1", "isSwipe", "SlashAudio", 20f)]
	[InlineData("Enemy 1", "isJumpAttack", "JumpAudio", 25f)]
	public void EachStrikeHitsOrMisses(string striker, string clip, string sound, float damage)
	{
		// Both outcomes run in one test, and each pass reloads the battle so HP starts again at
		// 60.
		foreach (bool hits in new[] { true, false })
		{
			ToMenu();
			Psm.Accuracy = Esm.Accuracy = hits ? 0 : 20;
			// The trigger is set on the animator directly, and damage is checked with no wait
			// after it.
			GameObject.Find(striker).GetComponent<Animator>().SetTrigger(clip);
			float hp = striker == "Player 1" ? Esm.enemy.curHP : Psm.Player.curHP;
			Assert.Equal(hits ? 60f - damage : 60f, hp);
			// A miss plays MissAudio for the player's strikes but Miss for the enemy's.
			Assert.True(Heard(hits ? sound : striker == "Player 1" ? "MissAudio" : "Miss"));
		}
	}

	[Fact]
	public void DialogueOpensOnlyInRangeAndPromptClosesOnLeaving()
	{
		Load("Temp");
		Run("key c");
		Assert.False(Active("Dialogue"));
		// Walking back for half a second leaves the range, which closes the prompt, so key c again
		// opens nothing.
		Run("axis Vertical 1", "wait 1.5", "axis Vertical -1", "wait 0.5", "axis Vertical 0");
		Assert.False(Active("Prompt"));
		Run("key c");
		Assert.False(Active("Dialogue"));
	}

	[Fact]
	public void KeysLoadTheBattleFromAnywhereAndQuit()
	{
		Load("Temp");
		Run("key joystick button 5");
		Assert.Equal("BattleStage", Scene);
		Run("key l");
		Assert.True(Application.HasQuit);
		// Load clears HasQuit, so each quit check stands on its own.
		Load("Temp");
		Run("key y");
		Assert.Equal("BattleStage", Scene);
		Load("Temp");
		Run("key joystick button 4");
		Assert.True(Application.HasQuit);
		Load("Temp");
		Run("axis Vertical 1", "wait 1.5", "axis Vertical 0", "key c", "click Quit");
		Assert.True(Application.HasQuit);
	}

	[Fact]
	public void BattleEndsWhenThePlayerFallsWithHpShownAsZero()
	{
		ToMenu(enemyAttacks: true);
		Esm.Accuracy = 0;
		Psm.Player.curHP = 1f;
		Run("wait 6.5");
		Assert.True(Psm.Player.curHP < 0f && Param("Player 1", "IsDead"));
		// A hit at 1 HP drives HP below 0, but the text shows 0.
		Assert.Equal("HP: 0/60", GameObject.Find("PlayerHPText").GetComponent<Text>().text);
		Run("wait 8.8");
		Assert.Equal("Temp", Scene);
	}

	[Fact]
	public void AnAttackAfterATimeSlashTakesThePlainWait()
	{
		ToMenu();
		Run("click Magic", "click Slash", "click Next", "click Time", "wait 0.02", "click Time Slash", "wait 9");
		// Holding the enemy's bar again keeps the enemy out of the attack that follows.
		Esm.max_cooldown = 1000f;
		Run("click Attack", "wait 3");
		Assert.True(At("Player 1").z < 5f);
	}

	[Fact]
	public void HitSparkIsDestroyedUnlessItOnlyDeactivates()
	{
		ToMenu();
		GameObject spark = Psm.HitSpark;
		spark.GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = false;
		spark.SetActive(true);
		Run("wait 1.5");
		// The spark keeps its own active flag but is no longer active in the hierarchy, which is
		// how this test tells the destroy branch from plain deactivation.
		Assert.True(spark.activeSelf && !spark.activeInHierarchy);
	}
}
