using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Continue scene, opened over the game when the goat is caught: continue the wave or give up.
/// GameController.gameEnded waits for done and reads answer.
/// </summary>
public class ContinueBuddy : MonoBehaviour
{
    public static bool done;                                    //the player has answered
    public static bool answer;                                  //true to continue, false to give up

    /// <summary>
    /// a new question each time the scene opens
    /// </summary>
    private void Awake()
    {
        done = false;
    }

    /// <summary>
    /// continue button - retry the wave
    /// </summary>
    public void continuePlaying()
    {
        answer = true;
        close();
        GameController.gc.retryWave();
    }

    /// <summary>
    /// give up button - the game ends
    /// </summary>
    public void giveUp()
    {
        answer = false;
        close();
    }

    private void close()
    {
        done = true;
        SceneManager.UnloadSceneAsync(gameObject.scene.name);
    }
}
