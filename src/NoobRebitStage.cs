/*
 * Spawns only Rabi through CreateNoFlyMonster, with the cap and arguments set by the KillCnt band.
 * From 100 kills it clears the stage once no monsters remain.
 */
using UnityEngine;

public class NoobRebitStage : GameManager
{
    /// <summary>
    /// Rabi is index 0, so enemy needs its prefab first.
    /// </summary>
    private enum MonsterType { Rabi }
    public GameObject[] enemy;

    void NoobRebitTable()
    {
        if (KillCnt < 10)
        {
            if (Rabi.MyCnt < 1) CreateNoFlyMonster(enemy[(int)MonsterType.Rabi], 1, 3, 1f);

        }
        else if (KillCnt < 30)
        {
            if (Rabi.MyCnt < 3) CreateNoFlyMonster(enemy[(int)MonsterType.Rabi], 1, 3, 1f);

        }
        else if (KillCnt < 40)
        {
            // From 30 to 39 kills the cap drops back to one Rabi while the arguments rise.
            if (Rabi.MyCnt < 1) CreateNoFlyMonster(enemy[(int)MonsterType.Rabi], 2, 4, 1.2f);

        }
        else if (KillCnt < 100)
        {
            if (Rabi.MyCnt < 3) CreateNoFlyMonster(enemy[(int)MonsterType.Rabi], 2, 4, 1.2f);

        }
        else // 100킬이상인경우 몬스터 없엇을떄 게임 클리어
        {
            // No spawns happen here, so clearing waits for MonsterCnt 0.
            if (MonsterCnt == 0)
            {
                ClearText.SetActive(true);
                Invoke("GotoLobby", 3.5f);
            }

        }
    }
}
