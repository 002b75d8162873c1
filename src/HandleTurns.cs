/*
 * Serializable record of an attacker's name, action type, and its scene objects.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class HandleTurns
{
	public string Attacker;
	public string Type;
	public GameObject AttackersGameObject;
	public GameObject AttackersTarget;
}
