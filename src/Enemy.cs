using UnityEngine;

/// <summary>
/// A wolf: runs at the target, dies from a tap or the kill zone, and catches the goat it reaches.
/// </summary>
public class Enemy : Pausable
{
    public static Transform targ;                               //what the wolves run at - the goat or a decoy
    private float speed = 1.5f;                                 //how fast the wolf runs
    private bool speedPaused;                                   //stopped by a powerUp or the tutorial
    private bool dead;                                          //killed and waiting to be destroyed

    void Start()
    {
        addSelf(this);
    }

    /// <summary>
    /// run at the target unless paused
    /// </summary>
    void Update()
    {
        Rigidbody2D rb = GetComponent<Rigidbody2D>();
        if (paused || speedPaused || dead || !targ)
        {
            rb.velocity = Vector2.zero;
            return;
        }
        Vector2 direction = targ.position - transform.position;
        rb.velocity = direction.normalized * speed;
    }

    protected override void pause(bool pause)
    {
        speedPaused = pause;
    }

    /// <summary>
    /// a tap on the wolf - true when it kills it, which scores the kill as a hit
    /// </summary>
    /// <returns></returns>
    public bool hitKilled()
    {
        if (dead)
        {
            return false;
        }
        GameController.gc.scoreUpdate(GameController.gc.pointsPerKill, true);
        onDeath();
        return true;
    }

    /// <summary>
    /// the wolf dies - the wave manager removes it
    /// </summary>
    public void onDeath()
    {
        dead = true;
        GameController.gc.waveManager.enemieKilled(this);
    }

    /// <summary>
    /// reaching the goat - a shield takes the blow, otherwise the goat is caught
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (dead || other.tag != "Player")
        {
            return;
        }
        if (GameController.gc.currentPlayer.getShielded())
        {
            Player.powerUpEnded(PowerUp.Effect.Sheild);
            onDeath();
        }
        else if (!GameController.gc.failed)
        {
            GameController.gc.StartCoroutine(GameController.gameEnded(this));
        }
    }
}
