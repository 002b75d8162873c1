/*
 * Serializable stat block for one enemy: base and current HP, MP, attack and defense, plus speed,
 * element type and rarity.
 */
using System;

[Serializable]
public class BaseEnemy
{
	public enum Rarity
	{
		Common,
		Uncommon,
		Rare,
		Legendary
	}

	public enum Type
	{
		Fire,
		Water,
		Earth,
		Air
	}

	public string name;

	public float baseHP;

	public float curHP;

	public float baseMP;

	public float curMP;

	public float speed;

	public Type EnemyType;

	public Rarity EnemyRarity;

	public float baseATK;

	public float curATK;

	public float baseDEF;

	public float curDef;
}
