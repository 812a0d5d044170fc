/*
 * Drives a monster that walks sideways or forward with no timed turning, counting live instances
 * in MyCnt. OnEnable sets a side, or a forward heading at height zero, and resets its speed. A Way
 * trigger only clears the spawn flag and, if the monster faces forward, turns it to a random side.
 * After that, only walls change its heading.
 */
using UnityEngine;

public class Chicken : MonoBehaviour
{
    public static int MyCnt = 0;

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
    /// The 3 is overwritten with 15 in Awake and OnEnable, so the effective speed is 15 units a
    /// second.
    /// </summary>
    private float m_fSpeed = 3f;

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
            // No coroutine starts here, unlike the other monsters, so sideways walking continues
            // until a wall.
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


    void Awake()
    {
        m_Rigid = GetComponent<Rigidbody>();
        m_fSpeed = 15f;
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
        // Set again on each enable, so any change made to m_fSpeed while active is dropped when
        // the monster is reused.
        m_fSpeed = 15f;

        m_bSpwan = true;

    }

    void OnDisable()
    {
        MyCnt--;
        bDir = DirState.NON;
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
        bDir = DirState.LEFT;
        transform.rotation = Quaternion.Euler(0f, -90f, 0f);
    }

    // 固府 规氢
    public void OnForWordMove()
    {
        bDir = DirState.FORWORD;
        transform.rotation = Quaternion.Euler(0, 180f, 0f);

    }

    // 坷弃 规氢
    public void OnRightMove()
    {
        bDir = DirState.RIGHT;
        transform.rotation = Quaternion.Euler(0f, 90f, 0f);
    }
}
