/*
 * Drives a standalone monster with its own direction state, a live count in MyCnt and one fixed
 * walking speed. OnEnable chooses a side, or a forward heading at height zero, and marks it as
 * spawned. Its first Way trigger starts AIRoop, which turns it left or right at random every
 * second. Walls flip a sideways heading, and Update steps along the facing.
 */
using UnityEngine;
using System.Collections;

public class Chick : MonoBehaviour
{
    public static int MyCnt = 0;

    /// <summary>
    /// Kept separate from MonsterBase's enum, which this class does not inherit.
    /// </summary>
    public enum DirState
    {
        NON,
        LEFT,
        RIGHT,
        FORWORD,
    }

    private bool m_bJump = false;
    private DirState bDir;

    private bool m_bSpwan;
    private Rigidbody m_Rigid;
    /// <summary>
    /// Sole speed: Update never scales it, so the monster covers 8 units a second.
    /// </summary>
    private float m_fSpeed = 8.0f;

    void OnTriggerEnter(Collider other)
    {

        // Walls reverse only a sideways heading.
        if (other.tag == "Wall")
        {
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
            // Only while heading forward: z becomes -1, x and y stay, and a random side follows.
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
            // Turns every second with no Animator check, so there is no skipping while a jump is
            // under way.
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

    void Awake()
    {
        m_Rigid = GetComponent<Rigidbody>();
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

        // Exact float test: only a spawn at precisely y = 0 heads forward.
        if (transform.position.y == 0)
        {
            OnForWordMove();
        }
        m_bSpwan = true;
    
    }

    void OnDisable()
    {
        MyCnt--;
        bDir = DirState.NON;
        StopCoroutine(AIRoop());
    }

    void Update()
    {

        // Before its first Way contact the monster moves only when facing forward.
        if (m_bSpwan == false || bDir == DirState.FORWORD)
        {
            transform.Translate(transform.forward * Time.deltaTime * m_fSpeed, Space.World);
        }
    }

    // 作绰芒
    public void OnRunUp()
    {

    }

    // 暮访
    public void OnJump()
    {
        if (m_bJump == true)
        {
            m_bJump = false;
            m_Rigid.AddForce(Vector3.up * 1700f);
          
        }
    }
    // 对绢长绰 规氢
    public void OnLeftMove()
    {
        // A yaw of -90 points transform.forward along -x, which Update uses as the walk direction.
        bDir = DirState.LEFT;
        transform.rotation = Quaternion.Euler(0f, -90f, 0f);
    }

    // 固府 规氢
    public void OnForWordMove()
    {
        bDir = DirState.FORWORD;
        // A yaw of 180 points transform.forward along -z.
        transform.rotation = Quaternion.Euler(0, 180f, 0f);

    }

    // 坷弃 规氢
    public void OnRightMove()
    {
        bDir = DirState.RIGHT;
        // A yaw of 90 points transform.forward along +x.
        transform.rotation = Quaternion.Euler(0f, 90f, 0f);
    }
}
