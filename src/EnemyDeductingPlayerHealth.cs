/*
 * Resolves the three enemy attacks against the player. Each one rolls to hit, then either plays
 * hit sounds and a player reaction animation and takes off HP, or plays a miss sound.
 */
using UnityEngine;

public class EnemyDeductingPlayerHealth : MonoBehaviour
{
	public EnemyStateMachine ESM;

	public PlayerStateMachine PSM;

	public AudioSource SoundSource1;

	public AudioSource SoundSource2;

	public AudioClip SlashAudio;

	public AudioClip PunchAudio;

	public AudioClip JumpAudio;

	public AudioClip Grunt1;

	public AudioClip Grunt2;

	public AudioClip Grunt3;

	public AudioClip Miss;

	private int HitMiss;

	private void OnEnemyHit()
	{
		// Random.Range(0, 10) gives 0 to 9; with Accuracy 6 this hits on 4 to 9, 6 rolls in 10.
		// Damage is curATK plus 5.
		HitMiss = Random.Range(0, 10);
		if (HitMiss >= ESM.Accuracy-2)
		{
			SoundSource1.clip = SlashAudio;
			SoundSource1.Play();
			PSM.PlayerAnim.SetTrigger("IsHit");
			SoundSource2.clip = Grunt1;
			SoundSource2.Play();
			PSM.Player.curHP -= ESM.enemy.curATK + 5f;
		}
		else
		{
			SoundSource1.clip = Miss;
			SoundSource1.Play();
		}
	}

	private void OnPunchHit()
	{
		// Easier to land than the slash: Accuracy 6 hits on 3 to 9, 7 rolls in 10, for curATK
		// damage.
		HitMiss = Random.Range(0, 10);
		if (HitMiss >= ESM.Accuracy-3)
		{
			SoundSource1.clip = PunchAudio;
			SoundSource1.Play();
			PSM.PlayerAnim.SetTrigger("IsPunched");
			SoundSource2.clip = Grunt2;
			SoundSource2.Play();
			PSM.Player.curHP -= ESM.enemy.curATK;
		}
		else
		{
			SoundSource1.clip = Miss;
			SoundSource1.Play();
		}
	}

	private void OnJumpAttackHit()
	{
		// Hardest to land: Accuracy 6 hits on 5 to 9, 5 rolls in 10, for curATK plus 10.
		HitMiss = Random.Range(0, 10);
		if (HitMiss >= ESM.Accuracy-1)
		{
			SoundSource1.clip = JumpAudio;
			SoundSource1.Play();
			SoundSource2.clip = Grunt3;
			SoundSource2.Play();
			PSM.PlayerAnim.SetTrigger("IsStunned");
			PSM.Player.curHP -= ESM.enemy.curATK + 10f;
		}
		else
		{
			SoundSource1.clip = Miss;
			SoundSource1.Play();
		}
	}
}
