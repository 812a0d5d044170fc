/*
 * Forwards UI button presses to the Player component on the scene object named "Player", looked up
 * once in Start and kept in a static field.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
	public static Player m_Player;
	// Use this for initialization
	void Start () {
		m_Player = null;
		m_Player = GameObject.Find ("Player").GetComponent<Player> ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void OnSkillStart(){
		m_Player.OnSkillStart ();
	}
	public void OnRunUp(){
		m_Player.OnRunUp ();
	}
	public void OnJump(){
		m_Player.OnJump ();
	}
	public void OnLeftMove(){
		m_Player.OnLeftMove ();
	}
	public void OnRightMove(){
		m_Player.OnRightMove ();
	}
}
