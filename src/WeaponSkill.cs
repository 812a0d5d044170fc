/*
 * Runs a weapon skill as a coroutine. The effect object shows for 0.85 seconds, but the hit box is
 * active only for the first 0.05. bAttackEnd stays true throughout, so Player.OnSkillStart cannot
 * start another.
 */
using UnityEngine;
using System.Collections;

public class WeaponSkill : MonoBehaviour {

	public GameObject SkillObj;
	public GameObject SkillCollBox;
	public bool bAttackEnd=false;
	
	public IEnumerator DefaultSkill()
	{
		bAttackEnd=true;
		
		SkillObj.SetActive(true);
		SkillCollBox.SetActive(true);
		yield return new WaitForSeconds(0.05f);
		SkillCollBox.SetActive(false);
		yield return new WaitForSeconds(0.8f);
		SkillObj.SetActive(false);
		SkillCollBox.SetActive(false);
		bAttackEnd=false;
	}

}
