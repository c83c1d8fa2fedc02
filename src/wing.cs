using UnityEngine;

public class wing : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public GameObject me;
	float z = 0;
	// Update is called once per frame
	void Update () {
		z += Time.deltaTime *10;
		// z grows by 10 degrees per second without wrapping, which Euler accepts as any angle.
		me.transform.rotation = Quaternion.Euler(me.transform.localEulerAngles.x,me.transform.localEulerAngles.y,z);
	}
}
