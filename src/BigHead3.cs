/*
 * Drives a monster that walks, runs and can jump twice between floor contacts, counting live
 * instances in MyCnt. OnEnable sets a side, or a forward heading at height zero, and marks the
 * monster as spawned. Its first Way trigger starts AIRoop, which each second rolls a pace or a
 * jump and turns left or right at random. Floor collisions refill a jump counter that the roll
 * spends. Update moves along the facing, doubling the step while Run is set.
 */
using UnityEngine;
using System.Collections;

public class BigHead3 : MonsterBase
{
    public static int MyCnt = 0;

    private Animator m_Anim;
    /// <summary>
    /// Jumps left before the next Floor contact; it starts at 0, so no jump is possible until the
    /// monster touches the floor.
    /// </summary>
    private int m_iJump = 0;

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
            // Refills to two, which allows a double jump: landing gives 2, a jump roll leaves 1,
            // and a second jump roll in the air leaves 0.
            m_iJump = 2;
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
            // Walls reverse only a sideways heading.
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
            // Only while heading forward: z is pinned to -1 and a random side is chosen.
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
        // Outcomes 0, 1 and 2 each have a one-in-three chance: run, jump if any remain, walk.
        int n = Random.Range(0, 3);
        if (n == 0)
        {
            m_Anim.SetBool("Run", true);

        }
        else if (n == 1)
        {

            // Once the counter is spent, outcome 1 sets walking instead, and Run is left unchanged
            // when a jump fires.
            if (m_iJump > 0)
            {
                m_iJump--;
                m_Anim.SetTrigger("Jump");
                // AddForce in its default mode, so the height gained depends on the Rigidbody's
                // mass.
                m_Rigid.AddForce(Vector3.up * 1700f);
            }
            else
            {
                m_Anim.SetBool("Run", false);
            }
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

        // Only an exact y of 0 gives a forward heading at spawn.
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
                transform.Translate(transform.forward * Time.deltaTime * m_fSpeed * 2f, Space.World);
            }
            else
            {
                transform.Translate(transform.forward * Time.deltaTime * m_fSpeed, Space.World);
            }
        }
    }
}
