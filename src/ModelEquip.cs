/*
 * Flashes a character red for one second on each OnHit call and sets Nodamage for that second,
 * then restores matOri. Only Armor, Head, RSor, RHand, RFoot and LFoot are recoloured; Weapon,
 * LSor, LHand and Shiled are left untouched.
 */
using UnityEngine;
using System.Collections;

public class ModelEquip : MonoBehaviour {

	public GameObject Weapon;
	public GameObject Armor;
	public GameObject Head;
	public GameObject RSor;
	public GameObject RHand;
	public GameObject LSor;
	public GameObject LHand;
	public GameObject RFoot;
	public GameObject LFoot;
	public GameObject Shiled;
	public Material matOri;
	public Material matRed;

	public bool Nodamage=false;

	public void OnHit()
	{
		// Unlike HitMaterial.OnHit there is no Nodamage check here, so every call starts another
		// one-second flash.
		StartCoroutine(Damage());
	}

	IEnumerator Damage()
	{

		Armor.GetComponent<MeshRenderer>().material=matRed;
		Head.GetComponent<MeshRenderer>().material=matRed;
		RSor.GetComponent<MeshRenderer>().material=matRed;
		RHand.GetComponent<MeshRenderer>().material=matRed;
		RFoot.GetComponent<MeshRenderer>().material=matRed;
		LFoot.GetComponent<MeshRenderer>().material=matRed;
		Nodamage=true;
		yield return new WaitForSeconds(1f);
		Nodamage=false;
		
		Armor.GetComponent<MeshRenderer>().material=matOri;
		Head.GetComponent<MeshRenderer>().material=matOri;
		RSor.GetComponent<MeshRenderer>().material=matOri;
		RHand.GetComponent<MeshRenderer>().material=matOri;
		RFoot.GetComponent<MeshRenderer>().material=matOri;
		LFoot.GetComponent<MeshRenderer>().material=matOri;
	}
	
}
