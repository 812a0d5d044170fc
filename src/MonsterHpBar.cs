using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps a world-space slider in step with a monster's State hit points.
/// </summary>
public class MonsterHpBar : MonoBehaviour {

    public State Monster;
    public Slider m_HpBar;


	// Use this for initialization
	void Start () {
        // Max is read only here, so a later change to m_iMaxHp is not reflected.
        m_HpBar.value = Monster.m_iHp;
        m_HpBar.maxValue = Monster.m_iMaxHp;
        
	}
	
	// Update is called once per frame
	void Update () {

        if(m_HpBar.value!=Monster.m_iHp)
        {
            m_HpBar.value = Monster.m_iHp;
        }
	}


}
