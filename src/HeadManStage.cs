/*
 * Spawns the big-head stage by kill count, capping each of three types per KillCnt band against
 * its live MyCnt. From 150 kills, once no monster remains, it shows the clear text and goes to the
 * lobby.
 */
using UnityEngine;

public class HeadManStage : GameManager
{
    /// <summary>
    /// The values index enemy, so the array must list BigHead1, BigHead2 and BigHead3 prefabs in
    /// that order.
    /// </summary>
    private enum MonsterType { BIGHEAD1, BIGHEAD2, BIGHEAD3 }
    public GameObject[] enemy;

    void BigHeadTable()
    {
        if (KillCnt < 10)
        {
            if (BigHead1.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.BIGHEAD1], 5, 10, 1.1f);
        }
        else if (KillCnt < 20)
        {
            if (BigHead1.MyCnt < 3) CreateMonster(enemy[(int)MonsterType.BIGHEAD1], 6, 10, 1.1f);
        }
        else if (KillCnt < 30)
        {
            // From 20 to 29 kills only BigHead2 spawns, one at a time, with no BigHead1.
            if (BigHead2.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.BIGHEAD2], 15, 30, 1.2f);
        }
        else if (KillCnt < 50)
        {
            if (BigHead1.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.BIGHEAD1], 5, 10, 1.2f);

            if (BigHead2.MyCnt < 2) CreateMonster(enemy[(int)MonsterType.BIGHEAD2], 15, 30, 1.2f);
        }
        else if (KillCnt < 70)
        {
            if (BigHead1.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.BIGHEAD1], 6, 20, 1.3f);

            if (BigHead2.MyCnt < 3) CreateMonster(enemy[(int)MonsterType.BIGHEAD2], 20, 30, 1.3f);

        }
        else if (KillCnt < 110)
        {
            if (BigHead1.MyCnt < 2) CreateMonster(enemy[(int)MonsterType.BIGHEAD1], 6, 10, 1.3f);

            if (BigHead2.MyCnt < 3) CreateMonster(enemy[(int)MonsterType.BIGHEAD2], 20, 40, 1.3f);
        }
        else if (KillCnt < 125)
        {
            // From 110 to 124 kills the sole spawn is a single BigHead3, so this band advances
            // only through its kills.
            if (BigHead3.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.BIGHEAD3], 10, 300, 1.5f);
        }
        else if (KillCnt < 150)
        {
            if (BigHead2.MyCnt < 3) CreateMonster(enemy[(int)MonsterType.BIGHEAD2], 20, 50, 1.3f);
            // Same single BigHead3 cap as the band before, now beside up to three BigHead2.
            if (BigHead3.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.BIGHEAD3], 20, 500, 1.5f);
        }
        else // 150킬이상인경우 몬스터 없엇을떄 게임 클리어
        {
            // For example, at KillCnt 160 with two monsters alive, nothing happens until both are
            // gone.
            if (MonsterCnt == 0)
            {
                ClearText.SetActive(true);
                Invoke("GotoLobby", 3.5f);
            }
        }
    }
}
