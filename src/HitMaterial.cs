/*
 * Gives visual feedback for a damaged character and for its weapon stamina. OnHit runs a
 * one-second window that paints the body renderers red, sets Nodamage and hides the attack
 * collider. State.OnDamage checks Nodamage to drop hits during that window. Each frame the weapon
 * renderers show the SP ratio: red below 10 percent, otherwise a yellow material whose colour is
 * set from the ratio when it is assigned. OnDisable restores the body materials and the collider.
 */
using UnityEngine;
using System.Collections;

public class HitMaterial : MonoBehaviour {

	
	public MeshRenderer[] matArr;
	public Material matOri;
	public Material matRed;

	public Material matYello;
	public MeshRenderer[] matWeapon;
    public bool Nodamage=false;
    public GameObject AttackColl;

	State m_State;
    public void OnHit()
    {
        // While a window is running, further hits do not start another.
        if(!Nodamage)
        {
			StartCoroutine(Damage());
        }

    }

	public void Update()
	{
		// SP ratio: 5 of 100 gives 0.05, which is under the 0.1 threshold, so the weapons turn
		// red.
		float RateSp= m_State.m_fSp/m_State.m_fMaxSp;

		if(RateSp<0.1f)
		{
			for(int i=0; i<matWeapon.Length;i++)
			{
				if(matWeapon[i].material!=matRed)
				{
					matWeapon[i].material=matRed;
				}

			}
		}
		else
		{
		for(int i=0; i<matWeapon.Length;i++)
			{
				if(matWeapon[i].material!=matYello)
				{
					// Green and blue follow the ratio: at 0.5 the colour is (1, 0.5, 0.5), a pale
					// red, and at 1 it is white.
					matYello.color=new Color(1,RateSp,RateSp);
					matWeapon[i].material=matYello;
				}
			}
		}
	}


    void Start()
    {
		m_State=GetComponent<State>();
		// Weapons are found by scene object name. The first child of each slot is the equipped
		// weapon model.
		GameObject LWeapon=GameObject.Find("LWeapon");
		GameObject RWeapon=GameObject.Find("RWeapon");

		Transform LTransw=null;
		Transform RTransw=null;

		if(LWeapon.transform.GetChildCount()>0)
		LTransw=LWeapon.transform.GetChild(0);

		if(RWeapon.transform.GetChildCount()>0)
		RTransw=RWeapon.transform.GetChild(0);


		// With both hands equipped the array has two renderers. Otherwise it has one slot, filled
		// from whichever hand has a weapon.
		if(LTransw && RTransw)
		{
			matWeapon=new MeshRenderer[2];		
			matWeapon[0]=LTransw.GetComponent<MeshRenderer>();
			matWeapon[1]=RTransw.GetComponent<MeshRenderer>();
		}
		else
		{
			matWeapon=new MeshRenderer[1];		
			if(LTransw)
			{
				matWeapon[0]=LTransw.GetComponent<MeshRenderer>();
			}
			else if(RTransw)
			{
				matWeapon[0]=RTransw.GetComponent<MeshRenderer>();
			}
		}
	}

    

	void OnDisable()
	{
		StopCoroutine(Damage());
		// Restores the unhit state, so a re-enabled object does not come back red, flagged
		// Nodamage or without its attack collider.
		Nodamage=false;
		int iSize=matArr.Length;
        if(AttackColl)
        {
            AttackColl.SetActive(true);
        }

		for(int i=0; i<iSize;i++)
		{
			matArr[i].material=matOri;

		}
	
	
	}

	IEnumerator Damage()
	{
		int iSize=matArr.Length;

		for(int i=0; i<iSize;i++)
		{
			matArr[i].material=matRed;
		}

        Nodamage=true;

        if(AttackColl)
        {
            AttackColl.SetActive(false);
        }


		// Length of the invulnerability window; State.OnDamage drops hits that arrive during it.
		yield return new WaitForSeconds(1f);

        Nodamage=false;

        if(AttackColl)
        {
            AttackColl.SetActive(true);
        }

		for(int i=0; i<iSize;i++)
		{
			matArr[i].material=matOri;
			
		}

	
	}
}
