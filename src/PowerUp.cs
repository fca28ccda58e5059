/*
 * Spawned power-up that destroys itself three seconds after Start and can spawn its extras prefab
 * at a given position.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {

    public GameObject PowerUpExtras;

    private void Start ()
    {
        Invoke("kamakazi",3);
    }

    public void extraAction(Transform location)
    {
        Instantiate(PowerUpExtras, location.position, Quaternion.identity);
    }

    public void kamakazi()
    {
        Destroy(gameObject);
    }
	
	public enum Effect
	{
		Sheild,
		TimeStop,
		Double
	}
}
