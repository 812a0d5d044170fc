/*
 * Spawns Chick and Chicken by kill band, each capped against its live MyCnt. From 100 kills, once
 * nothing is left alive, it shows the clear text and returns to the lobby.
 */
using UnityEngine;

public class NoobStage : GameManager
{
    /// <summary>
    /// The values index enemy: Chick prefab at 0, Chicken at 1.
    /// </summary>
    private enum MonsterType { chick, chickken }
    public GameObject[] enemy;

    void NoobTable()
    {
        if (KillCnt < 10)
        {
            if (Chick.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.chick], 1, 1, 0.9f);

        }
        else if (KillCnt < 40)
        {
            if (Chick.MyCnt < 3) CreateMonster(enemy[(int)MonsterType.chick], 1, 1, 0.9f);

        }
        else if (KillCnt < 70)
        {
            if (Chick.MyCnt < 3) CreateMonster(enemy[(int)MonsterType.chick], 1, 1, 0.9f);

            // Chicken first appears from 40 to 69 kills, limited to one.
            if (Chicken.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.chickken], 1, 2, 0.9f);

        }
        else if (KillCnt < 100)
        {
            // For example, KillCnt 80 with two Chicks and two Chickens alive requests one Chick
            // and no Chicken.
            if (Chick.MyCnt < 3) CreateMonster(enemy[(int)MonsterType.chick], 1, 2, 1f);

            if (Chicken.MyCnt < 2) CreateMonster(enemy[(int)MonsterType.chickken], 1, 3, 1f);
        }
        else // 100킬이상인경우 몬스터 없엇을떄 게임 클리어
        {
            // No spawning happens here.
            if (MonsterCnt == 0)
            {
                ClearText.SetActive(true);
                Invoke("GotoLobby", 3.5f);
            }
        }
    }
}
