/*
 * Resolves hits between hit boxes. Each box is typed as attack, skill, hit or far attack, and
 * Start finds the State it reports to. When an attack or skill box overlaps a HIT box on an object
 * with a different tag, the HIT box's State takes damage. Monster attacks and all skills deal the
 * owner's fixed damage. Player attacks and far attacks are capped by the player's stamina through
 * State.OnAttack.
 */
using UnityEngine;

public class CollScript : MonoBehaviour {

	public enum Type{ATTACK=0,SKILL,HIT,ATTACKFar};
	public Type m_Type;
	public State m_State;
	public GameObject HitEffect;
    int iCheckHp=0;
	void OnTriggerEnter(Collider other)
	{
        // No State was found at Start, and the damage calls below would have nothing to read.
        if(m_State ==null)
        {
            return;
        }


		// Boxes with the same tag never damage each other, for example two boxes on one monster.
		if(other.tag==tag)
			return;

		CollScript OtherColl=other.GetComponent<CollScript>();
		if(OtherColl)
		{	
			if (m_Type == Type.ATTACK && OtherColl.m_Type == Type.HIT) 
			{
				if(tag=="Monster")
				{			
					
                   
					OtherColl.m_State.OnDamage(m_State.GetDamage(),HitEffect);
				}
				else if(tag=="Player")
				{
                   
                    
                    // Player hits deal the target's current HP as far as the player's stamina
                    // covers it, and spend that stamina.
                    float fDamage=m_State.OnAttack(OtherColl.m_State.m_iHp);                 
                    OtherColl.m_State.OnDamage((int)fDamage,HitEffect);                    
				}
			}
			else if(OtherColl.m_Type == Type.ATTACK && m_Type == Type.HIT)
			{
                
				
			}
            else if (m_Type == Type.SKILL && OtherColl.m_Type == Type.HIT) 
            {
                
			    // Skill hits deal the owner's fixed m_iDamage whatever the tag, and do not spend
			    // stamina.
			    OtherColl.m_State.OnDamage(m_State.GetDamage(),HitEffect);	
            }
			else if (m_Type ==Type.ATTACKFar && OtherColl.m_Type == Type.HIT  && tag=="Player") 
			{
				float fDamage=m_State.OnAttack(OtherColl.m_State.m_iHp);                 
				OtherColl.m_State.OnDamage((int)fDamage,HitEffect);  
			}
		}
	}

	// Use this for initialization
	void Start () {
		// Searches this object and its parents first, then this object alone, then its children.
		// The first match wins.
		m_State=GetComponentInParent<State>();

        if(m_State)
        {
            return;
        }

        m_State=GetComponent<State>();

        if(m_State)
        {
            return;
        }

        m_State=GetComponentInChildren<State>();

     
	}
}
