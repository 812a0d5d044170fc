/*
 * Mirrors the player's State into three sliders and three "current/max" labels for HP, SP and MP.
 * Update calls Init every frame until an object named Player exists. Init sets each slider's value
 * and range. After that, each bar and label is rewritten only when its value differs from the
 * slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHpBar : MonoBehaviour {

    public State m_Player;
    public Slider m_HpBar;
	public Slider m_SpBar;
	public Slider m_MpBar;
	public Text m_Hptext;
	public Text m_Sptext;
	public Text m_Mptext;

	// Use this for initialization
	void Start () {
		
	}

    void Init()
    {
        GameObject Player=GameObject.Find("Player");
        if(Player==null)
        {
            return;
        }
        m_Player=Player.GetComponent<State>();
        // Setting value before maxValue means a value above the old maximum gets clamped. The next
        // Update sees the mismatch and sets it again.
        m_HpBar.value = m_Player.m_iHp;
		m_HpBar.maxValue = m_Player.m_iMaxHp;

		m_SpBar.value = m_Player.m_fSp;
		m_SpBar.maxValue = m_Player.m_fMaxSp;
		
		m_MpBar.value = m_Player.m_fMp;
		m_MpBar.maxValue = m_Player.m_fMaxMp;

		m_Hptext.text=m_Player.m_iHp.ToString()+"/"+m_Player.m_iMaxHp.ToString();
		// SP and MP are floats that regenerate continuously, so they are shown truncated: 42.7
		// displays as 42.
		m_Sptext.text=((int)m_Player.m_fSp).ToString()+"/"+m_Player.m_fMaxSp.ToString();
		m_Mptext.text=((int)m_Player.m_fMp).ToString()+"/"+m_Player.m_fMaxMp.ToString();

    }

	// Update is called once per frame
	void Update () {
		
		// m_Player stays null until Init finds a Player object, and the bars stay unset until
		// then.
		if(m_Player==null)
		{
			Init();
			return;
		}

        // Comparing first avoids rebuilding the label string on frames where the value has not
        // changed.
        if(m_HpBar.value!=m_Player.m_iHp)
        {
            m_HpBar.value = m_Player.m_iHp;		
			m_Hptext.text=m_Player.m_iHp.ToString()+"/"+m_Player.m_iMaxHp.ToString();
        }
		if(m_SpBar.value!=m_Player.m_fSp)
		{
			m_SpBar.value = m_Player.m_fSp;
			m_Sptext.text=((int)m_Player.m_fSp).ToString()+"/"+m_Player.m_fMaxSp.ToString();
		}

		if(m_MpBar.value!=m_Player.m_fMp)
		{
			m_MpBar.value = m_Player.m_fMp;		
			m_Mptext.text=((int)m_Player.m_fMp).ToString()+"/"+m_Player.m_fMaxMp.ToString();
		}
	}

   



}
