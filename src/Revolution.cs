using UnityEngine;

public class Revolution : MonoBehaviour {
    Transform ParPos;
	// Use this for initialization
	void Start () {
        // Cached here because ParOut later sets transform.parent to null, and Update still follows
        // this launcher after it is detached.
        ParPos = transform.parent;
        Invoke("ParOut", 3f);
	}
    private void ParOut() {
        transform.parent = null;
    }
	// Update is called once per frame
	void Update () {
        transform.position = Vector3.Lerp(transform.position, ParPos.position, Time.deltaTime);
	}
}
