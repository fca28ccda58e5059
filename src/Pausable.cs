using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of everything the game can pause: a static pause flag, and the registered objects whose
/// speed and animation are paused together.
/// </summary>
public class Pausable : MonoBehaviour
{
    public static bool paused;                                  //true while the game is paused
    private static List<Pausable> pausables = new List<Pausable>(); //every registered pausable

    public static bool isPaused()
    {
        return paused;
    }

    /// <summary>
    /// register to be reached by pauseSpeed and pauseAnimation
    /// </summary>
    /// <param name="pausable"></param>
    protected static void addSelf(Pausable pausable)
    {
        pausables.Add(pausable);
    }

    /// <summary>
    /// pause or resume the flag, the speed and the animation of everything
    /// </summary>
    /// <param name="pause"></param>
    public static void pauseAll(bool pause)
    {
        paused = pause;
        pauseSpeed(pause);
        pauseAnimation(pause);
    }

    /// <summary>
    /// tell each live registered pausable to stop or start moving
    /// </summary>
    /// <param name="pause"></param>
    public static void pauseSpeed(bool pause)
    {
        foreach (Pausable p in livePausables())
        {
            p.pause(pause);
        }
    }

    /// <summary>
    /// stop or start the animator of each live registered pausable
    /// </summary>
    /// <param name="pause"></param>
    public static void pauseAnimation(bool pause)
    {
        foreach (Pausable p in livePausables())
        {
            Animator anim = p.GetComponent<Animator>();
            if (anim)
            {
                anim.speed = pause ? 0 : 1;
            }
        }
    }

    /// <summary>
    /// destroyed pausables are dropped from the register
    /// </summary>
    /// <returns></returns>
    private static List<Pausable> livePausables()
    {
        pausables.RemoveAll(p => p == null);
        return new List<Pausable>(pausables);
    }

    /// <summary>
    /// what pausing the speed does to this object - nothing unless overridden
    /// </summary>
    /// <param name="pause"></param>
    protected virtual void pause(bool pause)
    {
    }
}
