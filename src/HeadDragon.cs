/*
 * Moves a spawned enemy sideways, turning at walls and picking left or right at random. OnEnable
 * counts it in the shared MyCnt and faces it left or right. It faces forward instead if it spawned
 * at height 0. Until its first "Way" contact it moves only while heading forward. That contact
 * starts a coroutine that re-picks left or right every second, and from then on Update moves it
 * along its facing each frame.
 */
using UnityEngine;
using System.Collections;

public class HeadDragon : MonoBehaviour {

	public enum DirState{NON=0,LEFT,RIGHT,FORWORD}

    bool m_bJump=false;
    DirState bDir=DirState.NON;
    float m_fSpeed=8;
    bool m_bSpwan;
    /// <summary>
    /// Static count of enabled instances, shared by every HeadDragon. OnEnable raises it and
    /// OnDisable lowers it.
    /// </summary>
    public static int MyCnt=0;
    Rigidbody m_Rigid;

    void OnTriggerEnter(Collider other)
    {
        // A wall swaps left and right. While heading forward or NON, a wall leaves the direction
        // unchanged.
        if(other.tag=="Wall")
        {
            if(bDir==DirState.RIGHT)
            {
                OnLeftMove();
            }
            else if(bDir==DirState.LEFT)
            {
                OnRightMove();                
            }
        }
        else if(other.tag=="Way")
        {
            // Only the first "Way" contact after a spawn starts the turn loop.
            if(m_bSpwan)
            {
                StartCoroutine(AIRoop());
            }
            m_bSpwan=false;
            if(bDir==DirState.FORWORD)
            {
                // Random.Range with ints excludes the upper bound, so this gives 0 or 1 with equal
                // odds.
                if(Random.Range(0,2)==0)
                {
                    OnLeftMove();
                }
                else
                {
                    OnRightMove();
                }
            }
        }
        else if(other.tag=="Err")
        {
			if(bDir==DirState.FORWORD)
			{
				// Snaps z to -1 before turning, so the sideways movement that follows stays at z =
				// -1.
				Vector3 Pos=new Vector3(transform.position.x,transform.position.y,-1);
				transform.position=Pos;
				if(Random.Range(0,2)==0)
				{
					OnLeftMove();
				}
				else
				{
					OnRightMove();
				}
			}
        }
    }

    IEnumerator AIRoop()
    {
		while(true)
		{
			yield return new WaitForSeconds(1.0f);
			if(Random.Range(0,2)==0)
			{
				OnLeftMove();
			}
			else
			{
				OnRightMove();
			}
		}
    }

	// Use this for initialization
	void Awake () {
        m_Rigid=GetComponent<Rigidbody>();		
	}

    void OnEnable()
    {
        MyCnt++;
        bDir=DirState.NON;

		if(Random.Range(0,2)==0)
		{
			OnLeftMove();
		}
		else
		{
			OnRightMove();
		}

        // Exact float comparison: only a spawn at y exactly 0 heads forward, replacing the
        // left/right choice above.
        if(transform.position.y==0)
        {
            OnForWordMove();
        }
        
        m_bSpwan=true;
    }

    void OnDisable()
    {
        MyCnt--;
        bDir=DirState.NON;
		StopCoroutine(AIRoop());
    }
	
	// Update is called once per frame
	void Update () {


        
        if(!m_bSpwan||bDir==DirState.FORWORD)
        {
            transform.Translate(transform.forward*Time.deltaTime*m_fSpeed,Space.World);
        }
	}

    public void OnRunUp()
    {
    }

	public void OnJump()
	{
	
		if(m_bJump)
		{
			m_bJump=false;			
			m_Rigid.AddForce(Vector3.up*1700);
		}

	}
	
	public void OnLeftMove()
	{

		bDir=DirState.LEFT;
		// Facing -90° about Y points transform.forward along negative X, which is the direction
		// Update translates along.
		transform.rotation=Quaternion.Euler(0,-90,0);
	}

    public void OnForWordMove()
    {

        bDir=DirState.FORWORD;
        transform.rotation=Quaternion.Euler(0,180,0);
    }
	public void OnRightMove()
	{
		bDir=DirState.RIGHT;
		transform.rotation=Quaternion.Euler(0,90,0);
	}



}
