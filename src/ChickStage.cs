/*
 * Spawns the Chick stage by kill count. Each KillCnt band sets a cap per monster type and requests
 * one more of a type when its live MyCnt is below the cap. Above 150 kills, once no monsters
 * remain, it shows the clear text and returns to the lobby.
 */
using UnityEngine;

public class ChickStage : GameManager
{
    /// <summary>
    /// The values index enemy, so the inspector array must hold the Chick, Chicken and Rabi prefabs
    /// in that order.
    /// </summary>
    private enum MonsterType { Chick, Chicken, Rabi }
    public GameObject[] enemy;

    void ChickTable()
    {
        if (KillCnt < 10)
        {
            // For example, KillCnt 5 with no live Chick requests one; with one alive it requests
            // none.
            if (Chick.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.Chick], 1, 2, 1f);
        }
        else if (KillCnt < 20)
        {
            if (Chick.MyCnt < 3) CreateMonster(enemy[(int)MonsterType.Chick], 1, 3, 1f);
        }
        else if (KillCnt < 35)
        {
            if (Chick.MyCnt < 5) CreateMonster(enemy[(int)MonsterType.Chick], 2, 3, 1f);
        }
        else if (KillCnt < 50)
        {
            if (Chick.MyCnt < 4) CreateMonster(enemy[(int)MonsterType.Chick], 2, 3, 1f);

            // From 35 to 49 kills the Chicken first appears, capped at one beside up to four
            // Chicks.
            if (Chicken.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.Chicken], 3, 5, 1f);
        }
        else if (KillCnt < 70)
        {
            if (Chick.MyCnt < 4) CreateMonster(enemy[(int)MonsterType.Chick], 2, 4, 1f);

            if (Chicken.MyCnt < 2) CreateMonster(enemy[(int)MonsterType.Chicken], 3, 5, 1f);

        }
        else if (KillCnt < 100)
        {
            if (Chick.MyCnt < 3) CreateMonster(enemy[(int)MonsterType.Chick], 2, 4, 1f);

            if (Chicken.MyCnt < 2) CreateMonster(enemy[(int)MonsterType.Chicken], 3, 5, 1f);

            // Rabi is the only type here spawned through CreateNoFlyMonster.
            if (Rabi.MyCnt < 1) CreateNoFlyMonster(enemy[(int)MonsterType.Rabi], 3, 10, 1f);
        }
        else if (KillCnt < 150)
        {
            if (Chick.MyCnt < 4) CreateMonster(enemy[(int)MonsterType.Chick], 2, 4, 1.2f);
            if (Chicken.MyCnt < 3) CreateMonster(enemy[(int)MonsterType.Chicken], 3, 5, 1.2f);
            if (Rabi.MyCnt < 2) CreateNoFlyMonster(enemy[(int)MonsterType.Rabi], 3, 10, 1f);
        }
        else
        {
            // Reached at KillCnt 150 or more, where nothing new spawns, so the stage ends only
            // once MonsterCnt falls to 0.
            if (MonsterCnt == 0)
            {
                ClearText.SetActive(true);
                Invoke("GotoLobby", 3.5f);
            }
        }
    }
}
