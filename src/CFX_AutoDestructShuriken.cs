/*
 * Removes a finished particle effect: every half second it checks whether the system or any child
 * is still alive, then deactivates or destroys the object as OnlyDeactivate says.
 */
using System.Collections;
using UnityEngine;
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {
	public bool OnlyDeactivate;
	void OnEnable() {
		StartCoroutine("CheckIfAlive");
	}
	IEnumerator CheckIfAlive () {
		ParticleSystem ps = this.GetComponent<ParticleSystem>();
		while (ps != null) {
			yield return new WaitForSeconds(0.5f);
			if(!ps.IsAlive(true)) {
				if(OnlyDeactivate) {
					this.gameObject.SetActive(false);
				}
				else {
					GameObject.Destroy(this.gameObject);
				}
				break;
			}
		}
	}
}
