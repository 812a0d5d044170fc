/*
 * Holds the stats shared by the player and monsters: HP, SP and MP with their maxima, damage and
 * other values read by hit boxes and UI. OnEnable refills HP and SP and records the spawn
 * position. Update regenerates SP and MP at a fifth of their maximum per second. OnDamage honours
 * the player's HitMaterial window and spawns a hit effect. At zero HP it reports the player's
 * death, or scores a monster, may drop a coin and pools it.
 */
using UnityEngine;


public class State : MonoBehaviour {
	
	int m_iSN;
	public int m_iLevel;
	public int m_iHp;	
	public int m_iMaxHp;
	public float m_fSp;
	public float m_fMaxSp;
	public float m_fMp;
	public float m_fMaxMp;	
	public int m_iDamage;
	public int m_iDefence;
	public float m_fStiff;
	public int m_iExp;
	public int m_iExpMax;
	public bool m_bNoDamage;

	public TextMesh m_TextName;
	public GameObject DropItem;
	public Vector3 SpwonPos;
    public GameObject DamageText;

    bool bDie;

    public AudioSource AudioPlay;
    int iDropGold=1;

    /// <summary>
    /// Deducts the cost and returns true only when MP covers it in full. Otherwise MP is unchanged,
    /// except that a negative value is raised to 0.
    /// </summary>
    public bool OnSkill(float fMp)
    {
        if(m_fMp>=fMp)
        {
            m_fMp-=fMp;
            return true;
        }   
		if(m_fMp<0)
		{
			m_fMp=0;
		}     

        return false;
    }

	public void SetName(string _Name)
	{
		m_TextName.text=_Name;
	}


	public int GetSN()
	{
		return m_iSN;
	}

	public void SetSN(int SN)
	{
		m_iSN=SN;
	}

	public int GetDamage()
	{
		return m_iDamage;
	}
    
	public void AddExp(int _iExp)
	{
       
	}


	void Awake ()
	{

	}

    void  OnEnable()
    {
        SpwonPos=transform.position;
        // MP is not refilled here, unlike HP and SP.
        m_iHp=m_iMaxHp;
        m_fSp=m_fMaxSp;
        bDie=false;

    }

    void OnDisable()
    {
    }

	void Update ()
	{
        if(m_fSp<m_fMaxSp && m_fMaxSp>0)
        {
            // Regenerates 20% of the maximum per second: with a maximum of 50 that is about 10 per
            // second, so an empty bar refills in about 5 seconds.
            m_fSp+=Time.deltaTime*m_fMaxSp*0.2f;
        }

        if(m_fMp<m_fMaxMp && m_fMaxMp >0)
		{		
			m_fMp+=Time.deltaTime*m_fMaxMp*0.2f;			 
		}
       
	}

    public void OnDie()
    {
        ObjectPool.current.PoolObject(this.gameObject);
    }

    public void OnDamage(int _Damage,GameObject HitEffect,bool Weapon=false)
    {
        if(bDie)
        {
            return;
        }

        // Passing Weapon=true skips the player's invulnerability check and red flash.
        if(!Weapon && gameObject.tag=="Player")
        {
            HitMaterial Hit=gameObject.GetComponent<HitMaterial>();
            if(Hit)
            {
                // During HitMaterial's window the hit is discarded entirely, with no effect and no
                // HP loss.
                if(Hit.Nodamage)
                {
                    return;
                }

                Hit.OnHit();
            }
        }



        

        if(HitEffect)
        {
            GameObject Effect =Instantiate(HitEffect);
            Vector3 Pos=transform.position;
            // The effect appears 2 units above the target's origin and is destroyed after 1
            // second.
            Pos.y+=2;
            Effect.transform.position=Pos;
            Destroy(Effect,1);
        }



        m_iHp-=_Damage;

        if(m_iHp<=0)
        {
            m_iHp=0;
            if(gameObject.tag=="Player")
            {
                // Player death slows game time to 30%.
                Time.timeScale=0.3f;
                GameManager.current.Die();
            }
            else
            {
                // Random.Range(0,3) returns 0, 1 or 2, so a coin worth iDropGold drops one time in
                // three.
                if(DropItem && Random.Range(0,3)==0)//코인
                {
                    GameObject go=Instantiate(DropItem);
                    go.GetComponent<CoinTrigger>().Init(iDropGold,transform.position);                                
                }
                // Score equals the monster's maximum HP. bDie blocks further damage until OnEnable
                // clears it on reuse.
                GameManager.current.AddScore(m_iMaxHp);
                bDie=true;
                ObjectPool.current.PoolObject(this.gameObject);                
                GameManager.current.AddKillCnt();
            }



        }
    }

    /// <summary>
    /// Spends stamina against the given amount and returns what stamina covers. Example:
    /// stamina 30, amount 100 → returns 30, stamina 0; stamina 150, amount 100 → returns 100,
    /// stamina 50.
    /// </summary>
    public float OnAttack(float Damage)
    {        
        if(m_fSp>=Damage)
        {
            m_fSp-=Damage;
            return Damage;
    
            
        }
        else
        {
            Damage=m_fSp;
            m_fSp=0;
            return Damage;
        }
        
    }    
    
	void OnDestroy()
	{	
		
	}
	
	void OnGetItem()
	{

	}
		
}
