/*
 * Sends a "LobbyStart" analytics custom event carrying seven player stats by name, after setting
 * the user's gender to unknown and using the device's unique identifier as the user id. GameEnd,
 * Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class UnityEventan : MonoBehaviour {
    public void GameEnd()
    {
    }

    public static void LobbyStart(int Level,int hp,int wp,int atk,int mp,int Gold,int Exp)
    {
        Analytics.SetUserGender(Gender.Unknown);
        // The Level argument is passed as the birth year.
        Analytics.SetUserBirthYear(Level);
        Analytics.SetUserId(SystemInfo.deviceUniqueIdentifier);

        string eventname = "LobbyStart";
        Dictionary<string, object> eventvalue = new Dictionary<string, object>();

        eventvalue.Add("Level", Level);
        eventvalue.Add("hp", hp);
        eventvalue.Add("wp", wp);
        eventvalue.Add("atk", atk);
        eventvalue.Add("mp", mp);
        eventvalue.Add("Gold", Gold);
        eventvalue.Add("Exp", Exp);
        Analytics.CustomEvent(eventname, eventvalue);

        
    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
