/*
 * Bobs the object up and down between its starting height and Wave above it, at a rate set by
 * speed, keeping x and z.
 */
using UnityEngine;

public class easyPingpong : MonoBehaviour {
	
	float Vy;
	public float Wave;
	public float speed;
	void Start () {
		// The height at Start is the bottom of the bounce.
		Vy = this.transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		float t =Time.time * speed;
		this.transform.position = new Vector3(this.transform.position.x,Mathf.PingPong(t, Wave)+Vy,this.transform.position.z);
	}
}
