/*
 * A projectile launched along its parent's forward direction that wrecks the first intact civilian
 * car it touches in an "Enemy"-tagged trigger and then removes itself.
 */
using UnityEngine;

public class SlotCarMissileScript : BaseGO 
{
    public void Fire(GameObject parent, float parentVel)
    {
		Rigidbody rigg = GetComponentInChildren<Rigidbody>();
        float forMag = 100;
		// With VelocityChange the mass is ignored, so the missile gains 100 units per second along
		// the parent's facing.
		Vector3 force = parent.transform.rotation * Vector3.forward * forMag;
		rigg.AddForce (force, ForceMode.VelocityChange);
    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            SlotCarCivvieScript ccs = other.gameObject.GetComponentInChildren<SlotCarCivvieScript>();
            // Only an intact car is hit; otherwise the missile passes through and survives.
            if (ccs.state == 0)
            {
                ccs.HitByMissile(gameObject);
                DestroyObject(gameObject);
            }
        }
    }
}
