/*
 * Marks the level complete when a Player-tagged collider enters this trigger, unless
 * ChainLink.isLevelFail is set. On Link-tagged objects it spawns SparkEffect one second after
 * touching ground, while the level is neither complete nor failed.
 */
using UnityEngine;

public class CheckTrigger : MonoBehaviour {
    public GameObject LevelComplete;
    /// <summary>
    /// Static, so it is shared by every instance and reset by each instance's Start.
    /// </summary>
    public static bool isLevelComplete;
    public GameObject SparkEffect;

    void Start () {
        isLevelComplete = false;
        if (this.LevelComplete != null) {
            this.LevelComplete.SetActive (false);
        }
    }
	
    void Update () {
		
    }

    void OnTriggerEnter (Collider col) {
        if (col.CompareTag ("Player") && !ChainLink.isLevelFail) {
            isLevelComplete = true;
            this.LevelComplete.SetActive (true);
        }
    }

    void OnCollisionEnter (Collision col) {
        if (gameObject.CompareTag ("Link") && col.gameObject.CompareTag ("ground")) {
            if (!isLevelComplete && !ChainLink.isLevelFail) {
                Invoke ("PlaySparkSound", 1);
            }
        }
    }

    void PlaySparkSound () {
        Instantiate (this.SparkEffect, transform.position, Quaternion.identity);
    }
}
