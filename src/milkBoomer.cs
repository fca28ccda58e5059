using System.Collections;
using UnityEngine;

public class milkBoomer : MonoBehaviour
{
    private Animator myAni { get { return GetComponent<Animator>(); } } //sweet picture animation
    private float countdown = 2f;                               //the countdown to go off
    /// <summary>
    /// starts the timer
    /// </summary>
    void Start()
    {
        StartCoroutine("boomStart");
    }

    /// <summary>
    /// repeat until the time is complete
    /// </summary>
    /// <returns></returns>
    private IEnumerator boomStart()
    {
        // Wolves turn toward this decoy for as long as it is alive.
        Enemy.targ = transform;
        float tempCounter = countdown;
        while (tempCounter > 0)
        {
            // The yield here only skips one frame; the timer still runs down on the same pass.
            if (Pausable.isPaused())
            {
                yield return null;
            }
            tempCounter -= Time.deltaTime;
            yield return null;
        }
        StartCoroutine("boomBoom");
    }

    /// <summary>
    /// explode
    /// </summary>
    /// <returns></returns>
    private IEnumerator boomBoom()
    {
        
        myAni.SetBool("boom", true);
        // Scaled time; the bomb is removed after the explosion animation.
        yield return new WaitForSeconds(0.75f);
        Destroy(gameObject);
    }

    /// <summary>
    /// change the target of the enemies back
    /// </summary>
    private void OnDestroy()
    {
       // If another decoy is still there, the wolves target it; otherwise they go back to the
       // goat.
       if (GameObject.FindGameObjectWithTag("PowerUpExtra") != null)
        {
            Enemy.targ = GameObject.FindGameObjectWithTag("PowerUpExtra").GetComponent<milkBoomer>().transform;
        }else
        {
            Enemy.targ = GameController.gc.currentPlayer.transform;
        }
    }
}
