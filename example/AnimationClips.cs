using UnityEngine;

/// <summary>
/// Plays the two parts that animation clips play in the real game, which has clips where this has
/// none: the goat's Scream clip sets Player.rainbow once it has played, and the end of the
/// wave-complete clip calls GameController.waveStart(false).
/// </summary>
public class AnimationClips : MonoBehaviour
{
    public float screamLength = 1;                              //seconds the Scream clip plays before the rainbow
    public float waveCompleteLength = 2;                        //seconds the wave-complete clip plays once closed
    private float screaming;                                    //how long the goat has screamed
    private float closing;                                      //what is left of the wave-complete clip
    private bool waveActive = true;                             //the wave-complete screen's WaveActive last frame

    void Update()
    {
        GameController gc = GameController.gc;
        Player goat = gc.currentPlayer;
        screaming = goat.anim.GetBool("Scream") ? screaming + Time.deltaTime * goat.anim.speed : 0;
        goat.rainbow = screaming >= screamLength;
        bool active = gc.waveCompleteScreen.GetBool("WaveActive");
        if (waveActive && !active)
        {
            closing = waveCompleteLength;
        }
        waveActive = active;
        if (!active && closing > 0)
        {
            closing -= Time.deltaTime;
            if (closing <= 0)
            {
                gc.waveStart(false);
            }
        }
    }
}
