using UnityEngine;

/// <summary>
/// Base of the stage classes: runs the stage's table method, spawns monsters from the pool,
/// counts kills and keeps the stage's earnings until they are saved.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager current;

    public int KillCnt;
    // Monsters alive.
    public int MonsterCnt;
    public GameObject ClearText;

    /// <summary>
    /// The stage's table method, called by name every TableTime seconds.
    /// </summary>
    public string TableName;
    public float TableTime = 1f;
    // Drop points above the floor; a no-fly monster starts on the ground line below one.
    public Transform[] SpawnPos;

    int m_iScore;
    int m_iGold;

    void Awake()
    {
        current = this;
    }

    void Start()
    {
        InvokeRepeating(TableName, 0f, TableTime);
    }

    protected void CreateMonster(GameObject prefab, int damage, int hp, float scale)
    {
        Spawn(prefab, damage, hp, scale, SpawnPos[Random.Range(0, SpawnPos.Length)].position);
    }

    protected void CreateNoFlyMonster(GameObject prefab, int damage, int hp, float scale)
    {
        Vector3 Pos = SpawnPos[Random.Range(0, SpawnPos.Length)].position;
        Pos.y = 0;
        Spawn(prefab, damage, hp, scale, Pos);
    }

    /// <summary>
    /// Stats are set while the monster is inactive, so State.OnEnable fills its HP from them.
    /// </summary>
    void Spawn(GameObject prefab, int damage, int hp, float scale, Vector3 Pos)
    {
        GameObject Obj = ObjectPool.current.GetPooledObject(prefab);
        State MonState = Obj.GetComponent<State>();
        MonState.m_iDamage = damage;
        MonState.m_iMaxHp = hp;
        Obj.transform.localScale = new Vector3(scale, scale, scale);
        Obj.transform.position = Pos;
        Obj.SetActive(true);
        MonsterCnt++;
    }

    public void AddKillCnt()
    {
        KillCnt++;
        MonsterCnt--;
    }

    public void AddScore(int Score)
    {
        m_iScore += Score;
    }

    public void AddGold(int Gold)
    {
        m_iGold += Gold;
    }

    /// <summary>
    /// Saves the earnings, gold to GOLD and score to EXP, and returns to the lobby at normal
    /// speed.
    /// </summary>
    void GotoLobby()
    {
        Time.timeScale = 1f;
        XmlTest.inst().GetLoadData();
        XmlTest.inst().characters[0].GOLD += m_iGold;
        XmlTest.inst().characters[0].EXP += m_iScore;
        XmlTest.inst().SetSaveData();
        m_iGold = 0;
        m_iScore = 0;
        Application.LoadLevel(0);
    }

    /// <summary>
    /// The player died: spawning stops and the lobby comes back after a short delay.
    /// </summary>
    public void Die()
    {
        CancelInvoke(TableName);
        Invoke("GotoLobby", 2f);
    }
}
