using UnityEngine;
/// <summary>
/// Keeps this object facing the object named "Player" every frame.
/// </summary>
public class HeadRotate : MonoBehaviour {


    Transform m_Target;
    float Timer=0;




	// Use this for initialization
	void Start () {

        // Needs an object named "Player" present at Start, or LookAt gets a null target.
        m_Target=GameObject.Find("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {

        transform.LookAt(m_Target);
	}
}
