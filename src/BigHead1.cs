/*
 * Drives a walking monster that keeps a live count, turns on trigger contacts and moves along its
 * facing. OnEnable picks a side, or a forward heading at height zero, and raises the spawn flag.
 * The first Way trigger clears that flag and starts AIRoop, which each second sets walk or run
 * through the Animator's Run bool and turns left or right at random. Update reads bDir, m_bSpwan
 * and Run to decide whether to move and how fast.
 */
using UnityEngine;
using System.Collections;

public class BigHead1 : MonsterBase
{
    /// <summary>
    /// Shared by every instance: OnEnable raises it and OnDisable lowers it, so it tracks how many
    /// are active, which HeadManStage compares with its caps.
    /// </summary>
    public static int MyCnt = 0;


    private Animator m_Anim;
    private bool m_bJump = false;

    void OnDisable()
    {
        MyCnt--;
        bDir = DirState.NON;
        this.StopCoroutine("AIRoop");
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.tag == "Floor")// 宝爹俊辑父 绵 啊瓷窍啊
        {
            m_bJump = true;
        }
    }
    

    void Awake()
    {
        m_Anim = GetComponent<Animator>();
        m_Rigid = GetComponent<Rigidbody>();

    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Wall")
        {
            // Walls only reverse a sideways heading; a forward or unset heading is left as it is.
            if (bDir == DirState.RIGHT)
            {
                OnLeftMove();
            }
            else if (bDir == DirState.LEFT)
            {
                OnRightMove();
            }
        }
        else if (other.tag == "Way")
        {
            // Only the first Way contact after a spawn starts the turn loop.
            if (m_bSpwan)
            {
                StartCoroutine(AIRoop());
            }
            m_bSpwan = false;

            if (bDir == DirState.FORWORD)
            {
                if (Random.Range(0, 2) == 0)
                {
                    OnLeftMove();
                }
                else
                {
                    OnRightMove();
                }
            }

        }
        else if (other.tag == "Err" && bDir == DirState.FORWORD)
        {
            // Only reacts while heading forward: snaps z to -1, keeps x and y, then sends the
            // monster sideways at random.
            Vector3 pos = new Vector3(transform.position.x, transform.position.y, -1f);
            transform.position = pos;
            if (Random.Range(0, 2) == 0)
            {
                OnLeftMove();
            }
            else
            {
                OnRightMove();
            }
        }
    }

    IEnumerator AIRoop()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // While the Animator's Jump bool is true, this tick neither re-rolls the pace nor
            // turns.
            if (m_Anim.GetBool("Jump") == false)
            {
                RandSpeed();
                if (Random.Range(0, 2) == 0)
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

    void RandSpeed()
    {
        // Integer Random.Range excludes the upper bound, so n is 0 or 1, giving an even chance of
        // running or walking.
        int n = Random.Range(0, 2);
        if (n == 0)
        {
            m_Anim.SetBool("Run", true);

        }
        else
        {
            m_Anim.SetBool("Run", false);
        }
    }

    void OnEnable()
    {
        MyCnt++;
        bDir = DirState.NON;

        if (Random.Range(0, 2) == 0)
        {
            OnLeftMove();
        }
        else
        {
            OnRightMove();
        }

        // Exact float test: only a spawn at precisely y = 0 replaces the random side with a
        // forward heading.
        if (transform.position.y == 0)
        {
            OnForWordMove();
        }


        m_bSpwan = true;
    }

    void Update()
    {
        // Until its first Way contact, a monster moves only if it faces forward.
        if (m_bSpwan == false || bDir == DirState.FORWORD)
        {
            if (m_Anim.GetBool("Run") == true)
            {
                // Run doubles the step: with m_fSpeed 8 it covers 16 units a second instead of 8.
                transform.Translate(transform.forward * Time.deltaTime * m_fSpeed * 2f, Space.World);
            }
            else
            {
                transform.Translate(transform.forward * Time.deltaTime * m_fSpeed, Space.World);
            }
        }
    }
}
