/*
 * Gates entry to a stage. A player collision shows a prompt and a button, and any collision stops
 * the player's movement. Leaving hides them again. OnYes loads the scene named by StageName only
 * while the prompt is showing.
 */
using UnityEngine;


public class Quest : MonoBehaviour {

	public GameObject Mal;
    public GameObject Button;
    public Player m_Player;

	public string StageName;

    

	// Use this for initialization
	public void Start () {

        m_Player=GameObject.Find("Player").GetComponent<Player>();



	}
	
	public void OnYes () {

		if(Mal.activeSelf)
		{
			Application.LoadLevel(StageName);
		}

	}

	void OnCollisionEnter(Collision other)
	{
		if(other.collider.tag=="Player")
		{
			Mal.SetActive(true);    
            Button.SetActive(true);
            
		}
        

        // Runs for any colliding object, not only the player, and relies on the Player found in
        // Start.
        m_Player.Stop();	
	}


	void OnCollisionExit(Collision other)
	{
		if(other.collider.tag=="Player")
		{
			Mal.SetActive(false); 
            Button.SetActive(false);
		}
	}
}
