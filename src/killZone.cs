using UnityEngine;

/// <summary>
/// Kills the enemy in the invisible kill zone
/// </summary>
public class killZone : MonoBehaviour {

    /// <summary>
    /// If its an enemy it gets killed
    /// </summary>
    /// <param name="other"></param>
	void OnTriggerEnter2D (Collider2D other) {
        // Anything with another tag that enters the zone is left alone.
        if (other.tag == "Enemy")
        {
            other.GetComponent<Enemy>().onDeath();
        }
	}
}
