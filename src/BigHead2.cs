/*
 * Drives a monster that walks, runs or jumps and counts live instances in MyCnt. OnEnable sets a
 * side, or a forward heading at height zero, and marks the monster as spawned. Its first Way
 * trigger starts AIRoop, which each second rolls a pace and turns at random. A Floor collision
 * arms m_bJump, and the roll can spend it on one upward push, so there is no second jump before
 * the next floor contact. Update moves along the facing, twice as fast while Run is set.
 */
using UnityEngine;
using System.Collections;

public class BigHead2 : MonsterBase
{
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
            // Each Floor collision re-arms the single jump.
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
        // Three outcomes, each one in three: 0 runs, 1 tries a jump, 2 walks.
        int n = Random.Range(0, 3);
        if (n == 0)
        {
            m_Anim.SetBool("Run", true);

        }
        else if (n == 1)
        {

            // While the jump is unarmed, outcome 1 falls back to walking, so walking has a
            // two-in-three chance.
            if (m_bJump == true)
            {
                m_bJump = false;
                // Run is not touched here, so the pace from the previous roll carries through the
                // jump.
                m_Anim.SetTrigger("Jump");
                // AddForce in its default mode, so the lift depends on the Rigidbody's mass and
                // the physics step.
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

        // Only an exact y of 0 switches the spawn to a forward heading.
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
