/*
 * Pushes this object's Rigidbody upward each frame for three seconds after entering a
 * "Thrust"-tagged trigger, but only while it moves at speed 20 or more.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThrustEffect : MonoBehaviour {

    Rigidbody rb;
    /// <summary>
    /// Counts open three-second windows; overlapping trigger entries each add one, so thrust lasts
    /// until the last window expires.
    /// </summary>
    int thrusting;

    public float thrustValue = 2f;

    // Use this for initialization
    void Start () {

        rb = GetComponent<Rigidbody>();
		
	}
	
	// Update is called once per frame
	void Update () {

        if (thrusting > 0) {

            // Slower bodies get no force, even inside a window.
            if (rb.velocity.magnitude >= 20f)
            {
                rb.AddForce(Vector3.up * thrustValue);

                Debug.Log("Thrust Effect Working " + rb.velocity.magnitude);
            }

               
        }

		
	}
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Thrust") {

            Debug.Log("Thrust Effect Worked");

            StartCoroutine(StartThrusting());
            
        }
    }

    IEnumerator StartThrusting() {

        thrusting++;
        yield return new WaitForSeconds(3);
        thrusting--;
    
    }
}
