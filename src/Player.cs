using UnityEngine;

/// <summary>
/// Goat that runs around the scene
/// </summary>
public class Player : Pausable
{
    private static Player me;                                   //private reference to current player - mofified by poweUps
    public float maxSpd = 4;                                    //max speed of player
    public float maxFrc = 0.5f;                                 //max force of player wander
    private Vector2 acc;                                        //the acceleration vector 2
    private float sqrMag;                                       //the sqaure maginitude of the vector
    private AudioSource shieldSound { get { return GetComponentInChildren<AudioSource>(); } } //shield sound upon hit
    public Rigidbody2D rb;                                      //rigidBody to run the movements from
    public Animator anim;                                       //set of animations for the player
    private bool flipped;                                       //if the player is fliped to go a new direction
    public bool rainbow;                                        //if the nuke has activated
    private bool shielded;                                      //if the player has a sheild
    private bool moveAllowed = true;                            //boolean to let player move
    public static int bannerHeight = 2;                         //banner height
    private float offset = 0.35f;                               //default offset of goat to study the walls

    /// <summary>
    /// Pausing only zeroes velocity; acceleration is kept, and move starts it again on resume.
    /// </summary>
    protected override void pause(bool pause)
    {
        if (pause)
        {
            rb.velocity = Vector2.zero;
        }
    }

    /// <summary>
    /// Setup the control of player then invoke against idleing
    /// </summary>
    void Start()
    {
        addSelf(this);
        me = this;
        // Saved squared so the speed cap can be checked without a square root.
        sqrMag = maxSpd * maxSpd;
        // The wander interval is drawn once per goat and stays the same until the goat is gone.
        InvokeRepeating("wander", 0, UnityEngine.Random.Range(0.5f, 2));
    }

    /// <summary>
    /// Move if allowed and not paused
    /// </summary>
    void Update()
    {
        if (Pausable.paused == false && moveAllowed)
        {
            move();
        }
    }

    /// <summary>
    /// set allower for player movement
    /// </summary>
    /// <param name="set"></param>
    public void setMoveAllow(bool set) {
        moveAllowed = set;
    }

    /// <summary>
    /// move the player using the rigidbody - set what direction the player is going based on velocity
    /// </summary>
    public void move()
    {

        // Acceleration is added each frame with no deltaTime, so faster frame rates build speed
        // faster up to maxSpd.
        rb.velocity = rb.velocity + acc;
        if (rb.velocity.SqrMagnitude() > sqrMag)
        {
            rb.velocity = rb.velocity.normalized * maxSpd;
        }
        // Facing is based on acceleration, not velocity, and sprites face left by default.
        if (acc.x < 0 && flipped)
        {
            GetComponent<SpriteRenderer>().flipX = false;
            flipped = false;
        }
        else if (acc.x > 0 && !flipped)
        {
            GetComponent<SpriteRenderer>().flipX = true;
            flipped = true;
        }
       
        anim.SetFloat("VerticalVelocity", rb.velocity.y);
        wallLock();
    }

    /// <summary>
    /// move the player to the center screen for the milk minigame
    /// </summary>
    public void moveToCenter()
    {
        transform.position = Vector2.Lerp(transform.position, GameController.gc.centerScreen, 2f * Time.deltaTime);
    }

    /// <summary>
    /// start the simple milknew game - see minigame coroutine in GameController
    /// </summary>
    public void makeMilk() {
        Milk.newInstance(transform.position);
    }

    /// <summary>
    /// the completley random forces
    /// </summary>
    public void wander() {
        acc.x = UnityEngine.Random.Range(-1f, 1f);
        acc.y = UnityEngine.Random.Range(-1f, 1f);
        acc = acc.normalized * maxFrc;
    }

    /// <summary>
    /// put the player back in the center of the screen
    /// </summary>
    public void recenter() {
        transform.position = new Vector3(GameController.screenWidth / 2, GameController.screenHeight / 2, transform.position.z);
    }

    /// <summary>
    ///locks the player on the screen - will not allow them to go outside of it
    /// </summary>
    public void wallLock()
    {
        Vector3 pos = transform.position;
        // Side and bottom walls are held back by offset; the top is held at playspaceHeight with
        // no offset.
        if (pos.x <= offset)
        {
            pos.x = offset;
        }
        else if (pos.x >= GameController.screenWidth - offset)
        {
            pos.x = GameController.screenWidth - offset;
        }
        if (pos.y <= offset)
        {
            pos.y = offset;
        }
        else if (pos.y >= GameController.playspaceHeight)
        {
            pos.y = GameController.playspaceHeight;
        }
        transform.position = pos;
    }

    /// <summary>
    /// wall switch experiment - puts goat on other end of the wall if gone off screen
    /// </summary>
    public void wallSwitch() {
        Vector3 pos = transform.position;
        if (pos.x <= 0)
        {
            pos.x = GameController.screenWidth - 0.2f;
        }
        else if (pos.x >= GameController.screenWidth)
        {
            pos.x = 0.2f;
        }
        if (pos.y <= 0)
        {
            pos.y = GameController.playspaceHeight - 0.2f;
        }
        else if (pos.y >= GameController.playspaceHeight)
        {
            pos.y = 0.2f;
        }
        transform.position = pos;
    }

    /// <summary>
    /// Start a powerUp
    /// </summary>
    /// <param name="effect"></param>
    public static void powerUp(PowerUp.Effect effect)
    {

        switch (effect)
        {
            // Uses the static reference me, so it acts on the goat that started last.
            case PowerUp.Effect.Sheild:
                {
                    me.shielded = true;
                    me.shieldSound.Play();
                    me.anim.SetTrigger("Sheild");
                    break;
                }
        }
    }

    /// <summary>
    /// powerUp timer ends
    /// </summary>
    /// <param name="effect"></param>
    public static void powerUpEnded(PowerUp.Effect effect)
    {

        switch (effect)
        {
            case PowerUp.Effect.Sheild:
                {
                    me.anim.SetTrigger("SheildEnd");
                    me.shielded = false;
                    break;
                }
        }

    }

    /// <summary>
    /// Getter for scripts
    /// </summary>
    /// <returns></returns>
    public bool getShielded()
    {
        return shielded;
    }

}
