using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the wolves in waves: one comes in from the edge of the screen every
/// GameController.secondsBetweenSpawn, more in each wave, and the last wolf of a wave completes it.
/// </summary>
public class WaveManager : MonoBehaviour
{
    public Enemy enemy;                                         //the wolf prefab
    public int Wave;                                            //the wave being played, from 1
    private int spawned;                                        //wolves of this wave spawned so far
    private List<Enemy> alive = new List<Enemy>();              //wolves on the field
    private bool tutorialStarted;                               //the first wolf has started the tutorial
    private float margin = 0.5f;                                //how far off the screen wolves appear

    public bool enemiesActuallyAlive
    {
        get { return alive.Count > 0; }
    }

    /// <summary>
    /// start the first wave
    /// </summary>
    public void setUp()
    {
        Wave = 1;
        restartWave();
    }

    /// <summary>
    /// true once every wolf of this wave has been sent
    /// </summary>
    /// <returns></returns>
    public bool getWaveEnding()
    {
        return spawned >= 1 + Wave * 2;
    }

    /// <summary>
    /// the current wave starts over - all its wolves come again
    /// </summary>
    public void restartWave()
    {
        spawned = 0;
        InvokeRepeating("spawn", GameController.gc.secondsBetweenSpawn, GameController.gc.secondsBetweenSpawn);
    }

    public void stopRepeaters()
    {
        CancelInvoke();
    }

    /// <summary>
    /// one wolf just off the left, right or bottom edge - none while time is frozen
    /// </summary>
    private void spawn()
    {
        if (GameController.freezeTimePowerUp)
        {
            return;
        }
        float x = UnityEngine.Random.Range(0, GameController.screenWidth);
        float y = UnityEngine.Random.Range(0, GameController.playspaceHeight - margin);
        Vector3[] edges = { new Vector3(-margin, y), new Vector3(GameController.screenWidth + margin, y), new Vector3(x, -margin) };
        Enemy wolf = Instantiate(enemy, edges[UnityEngine.Random.Range(0, edges.Length)], Quaternion.identity);
        alive.Add(wolf);
        spawned++;
        if (getWaveEnding())
        {
            stopRepeaters();
        }
        if (!GameController.tutorialDone && !tutorialStarted)
        {
            tutorialStarted = true;
            StartCoroutine(tutorialOnScreen(wolf));
        }
    }

    /// <summary>
    /// the first wolf of a game before the tutorial is done starts it once it is on the screen
    /// </summary>
    /// <param name="wolf"></param>
    /// <returns></returns>
    private IEnumerator tutorialOnScreen(Enemy wolf)
    {
        yield return new WaitUntil(() => wolf.transform.position.x > margin && wolf.transform.position.x < GameController.screenWidth - margin
            && wolf.transform.position.y > margin);
        GameController.gc.StartCoroutine("tutorial", wolf);
    }

    /// <summary>
    /// remove and destroy a dead wolf - the last one of a wave that has sent all its wolves completes it
    /// once no power-up is running (a nuke that killed it ends first), and the next wave starts once
    /// waveStart has set the goat going again
    /// </summary>
    /// <param name="enemy"></param>
    public void enemieKilled(Enemy enemy)
    {
        Destroy(enemy.gameObject);
        if (alive.Remove(enemy) && alive.Count == 0 && getWaveEnding() && !GameController.gc.failed)
        {
            StartCoroutine(nextWave());
        }
    }

    private IEnumerator nextWave()
    {
        while (GameController.usingPowerUp)
        {
            yield return null;
        }
        GameController.gc.waveComplete();
        Wave++;
        yield return new WaitUntil(() => GameController.gc.currentPlayer.anim.GetBool("WaveActive"));
        restartWave();
    }
}
