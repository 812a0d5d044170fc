/*
 * Spawns Chick, Chicken and Rabi by kill band, requesting one more of a type whenever its live
 * MyCnt is below the band's cap. From 150 kills, once no monster remains, it clears the stage.
 */
using UnityEngine;

public class RebitStage : GameManager
{
    /// <summary>
    /// The values index enemy, so prefabs must be ordered Chick, Chicken, Rabi.
    /// </summary>
    private enum MonsterType { Chick, Chicken, Rabi }
    public GameObject[] enemy;

    void RebitTable()
    {
        if (KillCnt < 10)
        {
            if (Chick.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.Chick], 10, 30, 1.2f);

        }
        else if (KillCnt < 20)
        {
            if (Chick.MyCnt < 3) CreateMonster(enemy[(int)MonsterType.Chick], 25, 50, 1.3f);

        }
        else if (KillCnt < 50)
        {
            if (Chick.MyCnt < 2) CreateMonster(enemy[(int)MonsterType.Chick], 20, 30, 1.2f);
            // Rabi goes through CreateNoFlyMonster, unlike the other two types.
            if (Rabi.MyCnt < 3) CreateNoFlyMonster(enemy[(int)MonsterType.Rabi], 25, 50, 1.3f);
        }
        else if (KillCnt < 150)
        {
            if (Chick.MyCnt < 1) CreateMonster(enemy[(int)MonsterType.Chick], 20, 30, 1.2f);
            // Chicken joins only from 50 to 149 kills.
            if (Chicken.MyCnt < 2) CreateMonster(enemy[(int)MonsterType.Chicken], 30, 60, 1.2f);
            if (Rabi.MyCnt < 3) CreateNoFlyMonster(enemy[(int)MonsterType.Rabi], 30, 70, 1.4f);
        }
        else // 150킬이상인경우 몬스터 없엇을떄 게임 클리어
        {
            // Reached at 150 kills or more; with no new spawns, it waits for MonsterCnt 0.
            if (MonsterCnt == 0)
            {
                ClearText.SetActive(true);
                Invoke("GotoLobby", 3.5f);
            }

        }
    }
}
