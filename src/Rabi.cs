/*
 * Moves an enemy by moving the transform ParTrans rather than itself. Each enable counts it in the
 * shared MyCnt and faces ParTrans forward, 180° about Y. Update moves it only while heading
 * forward. A "Way" trigger sets the animator's Jump flag and, if still heading forward, turns it
 * left or right at random, after which Update no longer moves it. Walls swap left and right.
 */
using UnityEngine;

public class Rabi : MonoBehaviour {

	public enum DirState{NON=0,LEFT,RIGHT,FORWORD}
    public Transform ParTrans;
    float m_fSpeed=3;
    DirState bDir=DirState.FORWORD;
    public static int MyCnt=0;

    void OnTriggerEnter(Collider other)
    {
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
			// The Animator is looked up on this object or its parents on every Way contact.
			GetComponentInParent<Animator>().SetBool("Jump",true);
            if(bDir==DirState.FORWORD)
            {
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
    

	// Use this for initialization
	void Awake () {

        // Both Awake and OnEnable set the speed to 15, overriding the field's initial 3.
        m_fSpeed=15;


	}

    void OnEnable()
    {
        MyCnt++;

        OnForWordMove();
		m_fSpeed=15;
    }

    void OnDisable()
    {
        MyCnt--;
    }
	
	// Update is called once per frame
	void Update () {

        if(bDir==DirState.FORWORD)
        {
            // ParTrans is translated, but along this object's forward vector rather than
            // ParTrans's.
            ParTrans.Translate(transform.forward*Time.deltaTime*m_fSpeed,Space.World);
        }
	}

    public void OnRunUp()
    {
    }

	public void OnJump()
	{
	
	}
	
	public void OnLeftMove()
	{
		bDir=DirState.LEFT;
		ParTrans.rotation=Quaternion.Euler(0,-90,0);
	}

    public void OnForWordMove()
    {

		bDir=DirState.FORWORD;
		ParTrans.rotation=Quaternion.Euler(0,180,0);
    }

	public void OnRightMove()
	{
		bDir=DirState.RIGHT;
		ParTrans.rotation=Quaternion.Euler(0,90,0);
	}



}
