/*
 * Controls the player from the keyboard and from public methods. A and D face the character left
 * or right and start it moving, and pressing the direction it already faces switches to running
 * until OnRunUp. Space jumps. OnEnable loads stats from XmlTest into State, equips items through
 * ItemManager, and takes the WeaponSkill from the left weapon slot, or else the right.
 * OnSkillStart spends m_fMp to launch that skill. Stop halts movement until the next input.
 */
using UnityEngine;

public class Player : MonoBehaviour {


	bool m_bJump=false;

	WeaponSkill Skill;
	State StateData; 

	float m_fSpeed=3;
	float m_fSpeedTimer;
	Animator m_Anim;
	Rigidbody m_Rigid;

	public AudioClip[] Sound;
	float AttackTimer=0;

	AudioSource m_Audioso;

	bool bStart=false;
	bool m_bRun=false;

	public void OnSkillStart()
	{		
		// bAttackEnd stays true while the skill coroutine runs, so a running skill cannot be
		// restarted. The cost is twice the damage: damage 10 costs 20 of m_fMp.
		if(!Skill.bAttackEnd)
		{
			if(StateData.OnSkill(StateData.m_iDamage*2))
			{
				m_Audioso.clip=Sound[1];
				m_Audioso.Play();
				StartCoroutine(Skill.DefaultSkill());
				
			}
		}
	}
	
	void OnCollisionEnter(Collision other)
	{
		// Landing on a Floor collider re-arms the jump, allowing one jump per landing.
		if(other.collider.tag=="Floor")
		{
			m_bJump=true;
		}
	}

	void OnEnable()
	{
		LoadXmlData();
		
		m_Anim=GetComponent<Animator>();
		m_Rigid=GetComponent<Rigidbody>();

		transform.rotation=Quaternion.Euler(0,90,0);

		// The left slot's skill is preferred; the right slot is checked only when the left child
		// has no WeaponSkill.
		if(ItemManager.current.WeaponL.transform.GetChild(0))
		Skill=ItemManager.current.WeaponL.transform.GetChild(0).GetComponent<WeaponSkill>();
		
		if(Skill==null  && ItemManager.current.WeaponR.transform.GetChild(0))
		Skill=ItemManager.current.WeaponR.transform.GetChild(0).GetComponent<WeaponSkill>();

		m_Audioso=GetComponent<AudioSource>();

		
		

	}

	void LoadXmlData()
	{

		XmlTest.inst().GetLoadData();

		StateData=GetComponent<State>();
		// Damage is half of base plus equipment attack, truncated: ATK 15 and EQATK 6 give
		// (int)10.5 = 10.
		StateData.m_iDamage=(int)((XmlTest.inst().characters[0].ATK + XmlTest.inst().characters[0].EQATK)*0.5f);
		// SP comes from DP and MP from SPD, each plus its equipment bonus, and both start full.
		StateData.m_fSp=StateData.m_fMaxSp=XmlTest.inst().characters[0].DP + XmlTest.inst().characters[0].EQDP;
		StateData.m_iHp=StateData.m_iMaxHp=XmlTest.inst().characters[0].HP + XmlTest.inst().characters[0].EQHP;
		StateData.m_fMp=StateData.m_fMaxMp=XmlTest.inst().characters[0].SPD + XmlTest.inst().characters[0].EQSPD;
		
		ItemManager.current.LoadEquip((ItemManager.BodySN)XmlTest.inst().characters[0].Body,(ItemManager.WeaponSN)XmlTest.inst().characters[0].Weapon);
		

	}



	public void Stop()
	{
		bStart=false;
	}


	void Update()
	{
		
		AttackTimer+=Time.deltaTime;
		if(m_bRun)
		{
			m_Anim.SetBool("Run",true);
			// Running speed ramps from 15 to a cap of 17 over two seconds; after 0.5 s of running
			// it is 15.5.
			m_fSpeedTimer+=Time.deltaTime;
			if(m_fSpeedTimer>=2)
			{
				m_fSpeedTimer=2;
			}
			
			m_fSpeed=15+m_fSpeedTimer;
		}
		else
		{
			if(m_Anim)
			m_Anim.SetBool("Run",false);

			// Walking speed is a flat 10, and the next run ramps again from 0.
			m_fSpeed=10;
			m_fSpeedTimer=0;
		}

		if(Input.GetKeyDown(KeyCode.A))
		{			
			OnLeftMove();
			bStart=true;
		}
		else if(Input.GetKeyDown(KeyCode.D))
		{
			OnRightMove();
			bStart=true;
		}
		if(Input.GetKeyDown(KeyCode.Space))
		{
			OnJump();
		}



		// Nothing moves until input or a move call sets bStart; Stop clears it again.
		if(bStart)
		{
		transform.Translate(transform.forward*Time.deltaTime*m_fSpeed,Space.World);
		}
	}

	public void OnRunUp()
	{
		m_bRun=false;
	}

	public void OnJump()
	{
		bStart=true;

		if(m_bJump)
		{
			m_bJump=false;
			m_Rigid.AddForce(Vector3.up*1700);
			
			m_Audioso.clip=Sound[0];
			m_Audioso.Play();

		}

	}

	public void OnLeftMove()
	{
		bStart=true;
		// Pressing the direction already faced starts a run. Turning the other way keeps the
		// current run state.
		if(transform.rotation==Quaternion.Euler(0,-90,0))
		m_bRun=true;

		transform.rotation=Quaternion.Euler(0,-90,0);
	}
	
	public void OnRightMove()
	{
		bStart=true;
		if(transform.rotation==Quaternion.Euler(0,90,0))
			m_bRun=true;
		transform.rotation=Quaternion.Euler(0,90,0);
	}

    
        
}
