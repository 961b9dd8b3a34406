using UnityEngine;

public class roadside_plane_script : MonoBehaviour {

    GameObject holderGO;
    float speed;

	// Use this for initialization
	void Start () {
        holderGO = TNUtils.GetChildGO(gameObject, "Holder");
        // A random start angle and speed keep neighbouring props from turning in step.
        holderGO.transform.Rotate(new Vector3(0, TNRandom.RandCircleDegrees(), 0));
        speed = TNRandom.RandBetweenFloat(90, 270);
	}

    // Update is called once per frame
    void Update() {
        // Update runs per frame, so deltaTime makes this speed degrees per second, between 90 and
        // 270.
        holderGO.transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
    }
}
