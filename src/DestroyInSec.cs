/*
 * Destroys its own GameObject sec seconds after Start, two by default.
 */
using UnityEngine;

public class DestroyInSec : MonoBehaviour {

    public float sec = 2f;

	void Start () {
        if (gameObject != null) {
            Destroy (gameObject, sec);    
        }
    }
	
	void Update () {
		
	}
}
