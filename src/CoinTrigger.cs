/*
 * Handles a coin pickup. Init sets the coin's scale and position from its gold value. The first
 * contact from the Player layer plays a sound, pops the coin upward, credits the gold to
 * GameManager and destroys the coin half a second later.
 */
using UnityEngine;
public class CoinTrigger : MonoBehaviour {

    bool Coll=false;
    int m_iGold=1;
    public void Init(int Gold,Vector3 Pos)
    {
        m_iGold=Gold;
        transform.localScale=new Vector3(Gold,Gold,Gold);
        transform.position=Pos;

    }

	void OnTriggerEnter(Collider other)
	{
        if(Coll)
        {
            return;
        }
        
        if(other.gameObject.layer==LayerMask.NameToLayer("Player"))
        {
            // Coll latches so the gold is credited once, even if more contacts arrive before the
            // coin is destroyed.
            Coll=true;         
            GetComponent<AudioSource>().Play ();
            GetComponent<Rigidbody>().AddForce(Vector3.up*150);
            GetComponent<BoxCollider>().isTrigger=true;
            GameManager.current.AddGold(m_iGold);
    	    Destroy(gameObject,0.5f);            
        }
	}
}
