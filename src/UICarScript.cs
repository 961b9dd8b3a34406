using UnityEngine;

public class UICarScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Called every physics step
	void FixedUpdate () 
	{
		// Time.deltaTime inside FixedUpdate gives the fixed step, so this is 50 degrees per
		// second.
		transform.Rotate( new Vector3(0, 50 * Time.deltaTime, 0) );
	}
}
