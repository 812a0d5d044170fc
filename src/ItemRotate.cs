using UnityEngine;

/// <summary>
/// Spins the item about world up at 100 degrees per second.
/// </summary>
public class ItemRotate : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{		
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (Vector3.up,Time.deltaTime*100);
	}
}
