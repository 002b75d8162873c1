/*
 * Resolves player attacks. Each public method rolls an integer from 0 to 9, and if the roll
 * reaches a threshold built from the player's Accuracy, it plays the attack's clip, triggers the
 * enemy's hit animation and subtracts a multiple of the player's attack from the enemy's HP.
 * Otherwise it plays the miss clip.
 */
using UnityEngine;

public class PlayingSounds : MonoBehaviour
{
    //Sound Settings
    public AudioClip ThunderAudio;
    public AudioClip LightningBlastAudio;
    public AudioClip SlashAttackAudio;
    public AudioClip LightningSlashAudio;
    public AudioClip TimeSlashAudio;
    public AudioClip MissAudio;
    public AudioSource SoundSource1;
    public AudioSource SoundSource2;
    public AudioSource SoundSource3;
    public AudioSource SoundSource4;
    //Enemy state machine
    public EnemyStateMachine ESM;
    //Player state machine
    public PlayerStateMachine PSM;
    public GameObject HitSpark;
    //For Random Number Generation
    private int HitMiss;

    public void LightningSlashHitSound()
    {
        // The int overload excludes 10. With Accuracy 5 the threshold here is 4, so rolls 4 to 9
        // hit, six in ten, for triple damage.
        HitMiss = Random.Range(0,10);
        if (HitMiss >= PSM.Accuracy - 1)
        {
        SoundSource1.clip = LightningSlashAudio;
        SoundSource1.Play();        
        ESM.anim.SetTrigger("IsHit");
        ESM.enemy.curHP = ESM.enemy.curHP - (PSM.Player.curATK * 3);
        }
        else
        {
        SoundSource1.clip = MissAudio;
        SoundSource1.Play();
        }
    }

    public void AttackHitSound()
    {
        HitMiss = Random.Range(0,10);
        // Accuracy - 2 is the lowest threshold of the four: with Accuracy 5, rolls 3 to 9 hit,
        // seven in ten. Only this attack shows the hit spark.
        if (HitMiss >= PSM.Accuracy - 2)
        {
        SoundSource1.clip = SlashAttackAudio;
        SoundSource1.Play();
        HitSpark.SetActive(true);
        ESM.anim.SetTrigger("IsHit");
        ESM.enemy.curHP = ESM.enemy.curHP - PSM.Player.curATK;
        }
        else
        {
        SoundSource1.clip = MissAudio;
        SoundSource1.Play();
        }
    }

    public void LightningBlastHitSound()
    {
        HitMiss = Random.Range(0,10);
        // Full Accuracy is the threshold here: with Accuracy 5, five rolls in ten hit, for double
        // damage.
        if (HitMiss >= PSM.Accuracy)
        {
        SoundSource1.clip = LightningBlastAudio;
        SoundSource1.Play();
        ESM.anim.SetTrigger("IsHit");
        ESM.enemy.curHP = ESM.enemy.curHP - (PSM.Player.curATK * 2);
        }
        else
        {
        SoundSource1.clip = MissAudio;
        SoundSource1.Play();
        }
    }

    public void TimeSlashHitSound()
    {
        HitMiss = Random.Range(0,10);
        if (HitMiss >= PSM.Accuracy)
        {
        SoundSource1.clip = TimeSlashAudio;
        SoundSource1.Play();
        ESM.anim.SetTrigger("IsHit");
        ESM.enemy.curHP = ESM.enemy.curHP - PSM.Player.curATK;
        }
        else
        {
        SoundSource1.clip = MissAudio;
        SoundSource1.Play();
        }
    }
}
