/*
 * Holds the direction, spawn flag, Rigidbody and speed shared by the BigHead monsters, plus the
 * turns that set a heading and matching rotation together.
 */
using UnityEngine;

public class MonsterBase : MonoBehaviour
{
    protected enum DirState
    {
        NON,
        LEFT,
        RIGHT,
        FORWORD,
    }

    protected bool m_bSpwan;
    protected DirState bDir;
    protected Rigidbody m_Rigid;

    /// <summary>
    /// Public, so the inspector can tune it for each prefab.
    /// </summary>
    public float m_fSpeed = 8.0f;

    void Awake() {
        m_Rigid = GetComponent<Rigidbody>();
    }

    // 对绢长绰 规氢
    public void OnLeftMove()
    {
        bDir = DirState.LEFT;
        // A yaw of -90 makes transform.forward point along -x.
        transform.rotation = Quaternion.Euler(0f, -90f, 0f);
    }

    // 固府 规氢
    public void OnForWordMove()
    {
        bDir = DirState.FORWORD;
        // A yaw of 180 makes transform.forward point along -z.
        transform.rotation = Quaternion.Euler(0, 180f, 0f);
        
    }

    // 坷弃 规氢
    public void OnRightMove()
    {
        bDir = DirState.RIGHT;
        // A yaw of 90 makes transform.forward point along +x.
        transform.rotation = Quaternion.Euler(0f, 90f, 0f);
    }
}
