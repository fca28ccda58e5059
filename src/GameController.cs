using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary> 
/// Handles the singular game scene in the game.
/// Keeps track of the players score, powerUps, ect.
/// </summary>
public class GameController : Pausable
{
    public static GameController gc;                            //makes the gc a singleton
    public float secondsBetweenSpawn = 4;                       //how long to wait between each spawn
    public int pointsPerKill = 3;                               //how many points per enemy killed
    public int pointsPerSecond = 1;                             //how many points per second old
    public static float screenWidth;                            //universal width
    public static float screenHeight;                           //universal height
    public static float playspaceHeight;                        //playspace height for wall bounce
    public static float playspaceWidth;                         //playspace width
    public static float bannerHeight = 2;                       //add on to the total screen height for the banner height
    public Camera cam;                                          //the camera in the scene
    public ParticleSystem ps;                                   //the particle system in the scene
    private ParticleSystem[] recylcedPS;                        //the particle system is pooled here
    public Text scoreText;                                      //the text that will show scores
    public Text waveCompleteText;                               //the text that gives a wave number when waveComplete is called
    public Text continueTap;                                    //text that repeats until tapped
    public Player player;                                       //the goat prefab
    public Player currentPlayer;                                //current goat in the scene
    private PowerUp[] powerUps;                                 //array of current bought and usable powerups that are retrived on awake
    public GameObject freezeScreen;                             //activated during time powerUp, changes visual 
    public GameObject moneyScreen;                              //activates when double season powerUp is being used
    public Animator waveCompleteScreen;                         //activated when the wave is complete
    public Animator daytimeBackground;                          //animator for the daytime background
    public bool doublePoints;                                   //determines if score is being doubled
    private float secondsLeft;                                  //temp amount of seconds
    private int spotInPs;                                       //the postion in the particle pool for next hit - iterates until it is full
    private Touch[] touches;                                    //holds the touches made by the user - close by to be used in different methods
    public WaveManager waveManager;                             //the reference to the scene's wave manager
    public AudioClip waveCompleteSound;                         //sound played when wave is complete
    public AudioClip hitSound1;                                 //the first hit to an enimy
    public AudioClip hitSound2;                                 //iteratively higher in sound
    public AudioClip hitSound3;
    public AudioClip hitSound4;
    public AudioClip hitSound5;
    public AudioClip hitSound6;
    public AudioClip hitSound7;
    public AudioClip hitSound8;
    public AudioClip hitSound9;
    public AudioClip hitSound10;                                //the cap of the sound - above 8 in a row it will play this one
    public AudioClip goatCapturedScream;                        //played at the end of everygame
    public AudioSource audioSource;                             //the audio source for the game
    public AudioClip stopTime;                                  //sound when freeze is activated
    public AudioClip startTime;                                 //sound when freeze is ended
    public bool milkGame;                                       //determines if the milkGame subroutine is running - this method gets milk from the default goat                              
    public Image milkImage;                                     //this is the image that the milk bottles will float toward when they have been collected
    public GameObject milkImageLocation;                        //the location of the milk image so that the milk bottles will know where to float toward
    private float timer = 3;                                    //the time alotted to the milk game
    private float staticTimer = 10;                             //the time alotted to the minetimes teh milk minigame will last
    private int amountAdding;                                   //this is the amount of milk the player gets (*used for a visual effect)
    public bool failed;                                         //if the player has lost that round
    public static bool usingPowerUp;                            //determines if any powerUps are being activated
    private float offset = 0.35f;                               //the offset to control the walls of the game
    public static bool freezeTimePowerUp;                       //this is a static refererence to the global currently using the freeze PowerUp
    private bool firstWolfTapped;                               //lets the game know the player has tapped a wolf (used for tutorial)
    public GameObject touchIcon;                                //tutoral asset
    public Transform firstWolfStart;                            //tutorial asset
    public GameObject ninaPanel;                                //the tutoral text holder
    public Text ninaHelpText;                                   //the tutorial text
    private float countdown = 8;                                //timer for freezeTime powerUp
    private float decreaseAmount = 0.005f;                      //the rate at which the tutoral method freezes
    public GameObject rainbow;                                  //nuke graphic thingy
    public GameObject pauseMenu;                                //pause menu rawimage full screen for phones
    public GameObject pauseButton;                              //pause button so phone will not intercept while paused
    private float fillSpeed = 1.3f;                             //the rate at which the rainbow fills for nuke so it emlpoys a random distance
    public bool pausedGame;                                     //this is not static so other scripts in the game can view if paused or not
    private static Dictionary<string, int> pu;                  //what powerups have been purchased and are currently being used

    //getters
    public List<Milk> milkList = new List<Milk>();              //list to have a reference to all the milk bottles generated on the field

    /// <summary>
    /// Center of the full play area; only valid after Start has doubled screenWidth and
    /// screenHeight.
    /// </summary>
    public Vector2 centerScreen {
        get { return new Vector2(screenWidth / 2, screenHeight / 2); }
    }
    /// <summary>
    /// Searches the whole scene by the "Milk" tag on every read, and the milk loop reads it every
    /// frame.
    /// </summary>
    public bool anyMilkLeft {
        get { 
            return GameObject.FindGameObjectWithTag("Milk") ? true : false; }
    }
    public static bool tutorialDone
    {
        get { return PlayerDataController.getInstance().getTutoralDone(); }
    }

    private void Awake()
    {
    }

    /*
     * Ensure there is a singular instance of the game controller - set the references - instantiate the goat
     */ 
    void Start()
    {
        //ensure singleton
        if (gc == null)
        {
            // The first controller to start keeps the static reference; later copies destroy
            // themselves before any setup runs.
            gc = this;
            addSelf(this);
            // A game left while freeze or nuke ran leaves these static flags set; a new game has none.
            usingPowerUp = false;
            freezeTimePowerUp = false;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        //instantiate pool
        recylcedPS = new ParticleSystem[5];
        // Five hit effects are reused in turn, so a sixth kill in quick succession moves the
        // effect that played five kills earlier.
        for (int i = 0; i < recylcedPS.Length; i++)
        {
            recylcedPS[i] = Instantiate(ps).GetComponent<ParticleSystem>();
        }

        //ad setups
        AdManager.INSTANCE.requestRewardedVideo();
        // A missing counter reads as 5, so the interstitial is preloaded only when the stored
        // count is already at 1 or less.
        if (PlayerPrefs.GetInt("GameOverCounter", 5) <= 1)
        {
            AdManager.INSTANCE.requestInterstitialAd();
        }

        //grab powerups
        powerUps = PlayerDataController.getInstance().getPurchasedPowerUps();

        //ensure screen and player setup
        screenHeight = cam.orthographicSize;                //math to ensure the full screen is visible while using other phones
        screenWidth = screenHeight * cam.aspect;
        // With the half extents, the camera is placed so that world (0,0) is the bottom-left
        // corner of the view.
        cam.transform.position = new Vector3(screenWidth, screenHeight, -10f);
        // The goat is spawned at the half extents, which is the screen center in world units.
        Player ply = Instantiate(player, new Vector3(screenWidth, screenHeight, 0.0f), Quaternion.identity).GetComponent<Player>();  //spawn player in the middle of the screen
        currentPlayer = ply;       //set the reference to the player for other processes
        Enemy.targ = ply.transform; //set the enemies to run at the goats
        // From here on screenWidth and screenHeight are full extents. Example: orthographicSize 5
        // at aspect 0.5 gives 10 by 5, and the camera sits at (2.5, 5).
        screenWidth *= 2;
        screenHeight *= 2;
        //initiate waves
        waveManager.setUp();

        //ensure wall bounce
        playspaceHeight = screenHeight - bannerHeight;
        playspaceWidth = screenWidth;

        //start score handler
        ScoreHandler.newGame();
        setupInvokes();
    }

    /*
     * Watch for user touching something in the game, determine if it's an enemy, a powerUp, or just a miss
     */ 
    void Update()
    {
        if (Input.GetButtonDown("SkipWave"))
        {
            ScoreHandler.addScore(100);
        }
        //tap checker
        if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
        {
            touches = Input.touches;
            bool touchHit = false;
            for (int i = 0; i < touches.Length; i++)
            {
                // The 0.25 radius gives taps some slack; only the first collider found in the
                // circle is used.
                if (Physics2D.OverlapCircle(cam.ScreenToWorldPoint(Input.GetTouch(i).position), 0.25f) != null
                    && Input.touches[i].phase == TouchPhase.Began)
                {
                    touchHit = true;
                    hitSomething(Physics2D.OverlapCircle(cam.ScreenToWorldPoint(Input.GetTouch(i).position), 0.25f));
                }
            }
            // A tap that hits nothing while paused does not break the streak.
            if (!touchHit && !Pausable.paused)
            {
                ScoreHandler.missed();
            }
        }
        //increment the milk number
        if (milkImage.gameObject.activeSelf)
        {
            milkImage.GetComponentInChildren<Text>().text = "" + PlayerDataController.getInstance().getCurrency();
        }
        else if (!milkImage.gameObject.activeSelf && amountAdding > 0)
        {
            amountAdding = 0;
        }
    }

    /// <summary>
    /// start time based score and possible powerUp
    /// </summary>
    public void setupInvokes()
    {
        // Scores a point every second, starting one second after this call; spawnPowerUp fires
        // once, and only setupInvokes schedules it again.
        InvokeRepeating("timeBasedScore", 1, 1);
        Invoke("spawnPowerUp", UnityEngine.Random.Range(4f, 10f));
    }

    /*
     * Perform the proper action for the type of object hit
     */ 
    public void hitSomething(Collider2D targ)
    {
        switch (targ.tag)
        {
            //if an enemy, play hitting sound & add to score
            case "Enemy":
                if (!firstWolfTapped)
                {
                    firstWolfTapped = true;
                }

                // The particle effect plays only when the hit kills the wolf; the hit sound plays
                // on every wolf hit.
                if (targ.GetComponent<Enemy>().hitKilled())
                {

	                if (recylcedPS != null)
		                {
			                recylcedPS[spotInPs].transform.position = targ.transform.position;
			                recylcedPS[spotInPs].Play();
		                }
                    // The index wraps around the pool size, so it stays in 0 to 4.
                    spotInPs = (spotInPs + 1) % recylcedPS.Length;

                }
               
                playHitSound();
                break;
            //the sheild powerUp - if the goat already has a sheild do not start a new one - must use the patience powerUp to do get more use

            case "Sheild":
                Destroy(targ.gameObject);
                // A second shield pickup while shielded is used up and gives nothing.
                if (currentPlayer.getShielded() ==  false)
                {
                    Player.powerUp(PowerUp.Effect.Sheild);
                }
                break;
            //time stop powerUp     
            case "Time":
                Destroy(targ.gameObject);
                StartCoroutine("timeStop");
                break;
            //double score
            case "Double":
                Destroy(targ.gameObject);
                StartCoroutine("doubleSeason");
                break;
            //goat
            case "Player":
                break;

            //sweet night release powerUp
            case "Nuke":
                // The coroutine is started before the pickup is destroyed; screamNuke may wait for
                // enemies before doing anything.
                StartCoroutine("screamNuke");
                Destroy(targ.gameObject);
                break;
            //the milk game only
            case "Milk":
                targ.GetComponent<Milk>().pickUp();
                break;
            //mynway to retrive the goat if it cant be retrieved by hitting it
            case "Decoy":
                // extraAction gets the pickup's transform before the pickup is destroyed.
                targ.GetComponent<PowerUp>().extraAction(targ.transform);
                Destroy(targ.gameObject);
                break;
        }
    }

    /// <summary>
    /// The sound of the hit depends on how many hits in a row - after a certain amount have been made the pitch stays the same
    /// </summary>
    public void playHitSound()
    {
        // A streak of 1 to 8 plays sounds 2 to 9, any streak above 8 plays sound 10, and 0 or a
        // negative value plays sound 1.
        int hitStreak = ScoreHandler.getHitStreak();
        if (hitStreak > 8)
                {
                    audioSource.PlayOneShot(hitSound10);
                }
                else
                {
                    switch (hitStreak)
                    {
                        case 1:
                            {
                                audioSource.PlayOneShot(hitSound2);

                                break;
                            }
                        case 2:
                            {
                                audioSource.PlayOneShot(hitSound3);

                                break;
                            }
                        case 3:
                            {
                                audioSource.PlayOneShot(hitSound4);

                                break;
                            }
                        case 4:
                            {
                                audioSource.PlayOneShot(hitSound5);

                                break;
                            }
                        case 5:
                            {
                                audioSource.PlayOneShot(hitSound6);
                                break;
                            }
                        case 6:
                            {
                                audioSource.PlayOneShot(hitSound7);
                                break;
                            }
                        case 7:
                            {
                                audioSource.PlayOneShot(hitSound8);
                                break;
                            }
                        case 8:
                            {
                                audioSource.PlayOneShot(hitSound9);
                                break;
                            }
                        default:
                            {
                                audioSource.PlayOneShot(hitSound1);
                                break;
                            }
                    }
                }
    }

    /// <summary>
    /// Stop the current wave while adding the points
    /// Start the milk game, start the wave complete animation, make the enemies stop
    /// </summary>
    public void waveComplete()
    {
        // Finishing a wave after the goat is caught gives no reward and does not start the milk
        // game.
        if (failed)
        {
            return;
        }
        PlayerDataController.getInstance().addToWaves(); //add to waves
        // Bottle reward grows by two per day. Example: wave 1 adds 1 and wave 4 adds 7. Unspent
        // rewards carry over.
        ScoreHandler.amountRewarded += 1 + ((waveManager.Wave - 1) * 2); //add the points
        ScoreHandler.setScoreTillNow(ScoreHandler.getScore());           //make sure the points are securred
        currentPlayer.setMoveAllow(false);                               //freeze the goat in the center
        // Stops the power-up coroutines of this controller before the milk game starts its own.
        StopAllCoroutines();                                             //stop everything
        milkGame = true;                                                 //start the milk game
        ScoreHandler.setWave(waveManager.Wave);                          //set the wave
        waveCompleteText.text = "Day " + waveManager.Wave + " Complete"; //chaneg the text
        currentPlayer.anim.SetBool("WaveActive", false);                 //start default anims
        // Stops the per-second score and the pending power-up spawn; waveStart schedules them
        // again.
        CancelInvoke();                                                  //stop any invokes
        Pausable.pauseAll(true);                                         //pause everything
        audioSource.PlayOneShot(waveCompleteSound);                      //sound
        daytimeBackground.SetBool("WaveActive", false);                  //background anims start
        StartCoroutine("milkMiniGame");                                  //starts the milk game
    }

    /// <summary>
    /// Wave animation at the end of the wave - not used as much as I hoped
    /// </summary>
    /// <returns></returns>
    public IEnumerator waveAnimation()
    {
        yield return new WaitForSecondsRealtime(1.5f);
        waveCompleteScreen.SetBool("WaveActive", false);
    }

    public void addToAmount()
    {
        amountAdding++;
    }
    /// <summary>
    /// Minigame that will run inbetween rounds - player clicks once to spawn a milk bottle.  
    /// After some amount of time the bottles will float off the goat into the play area.  
    /// After a short short amount of time the bottles will rise to the milk bottle image in the corner - giving the player #
    /// bottles equal to the amount of days they survived
    /// </summary>
    /// <returns></returns>
    public IEnumerator milkMiniGame()
    {
        // Every bottle spawned lowers amountRewarded by one, so the value goes back to zero once
        // all bottles are out.
        int milkSpawn = ScoreHandler.amountRewarded;                                            //how many bottles to spawn this round
        while (milkGame)                                                                        //while the minigame is active
        {
            if(Vector2.Distance(currentPlayer.transform.position, centerScreen) > 0.2f)         //the player will move to the center of the screen - giving the effect of milking it
            {
                currentPlayer.moveToCenter();
            }
            else if (Vector2.Distance(currentPlayer.transform.position, centerScreen) <= 0.2f)  //when they get to the center - play the milk animation
            {
                if (!currentPlayer.anim.GetBool("GoatPop"))
                {
                    currentPlayer.anim.SetBool("GoatPop", true); //play the milk animation
                    // Waits in scaled time for the milk animation; the state length read here is
                    // taken right after the bool is set.
                    yield return new WaitForSeconds(currentPlayer.anim.GetCurrentAnimatorStateInfo(0).length + 0.5f); //wait for the length of the animation + a little cushion
                    // One bottle is spawned per frame.
                    while (milkSpawn > 0)
                    {
                        currentPlayer.makeMilk();               //spawn a bottle
                        milkSpawn--;
                        ScoreHandler.amountRewarded--;
                        yield return null;
                    }
                    currentPlayer.anim.SetBool("GoatPop", false);//while all the bottles spawning happens make the minigame go on for longer
                }
                yield return null;    
            }
            // The local countdown hides the countdown field that the power-ups use.
            float countdown = timer;                            //two timers equal to time
            float staticCountdown = staticTimer;
            while (anyMilkLeft && (countdown >= 0))             //as long as the is milk and the counter is above 0
            {
                while (pausedGame)
                {
                    yield return null;
                }
                // Takes a fixed 0.01 off each frame, whatever the frame rate, so the tap window
                // depends on frame rate. staticCountdown uses real delta time and caps the wait at
                // staticTimer seconds.
                countdown -= 0.01f;                             //subtrack to the timer
                staticCountdown -= Time.deltaTime;

                // Each frame with a touch adds 0.2, but only while countdown is below its starting
                // value.
                if (Input.touchCount > 0 && countdown < timer)  //if the player is tapping - make the minigame go longer
                {
                    countdown += 0.2f;
                }
                // Set on every pass, so the outer loop stops once this inner loop ends.
                milkGame = false;
                if (staticCountdown <= 0)                       //if the player is alive long enough the milk game will end
                {
                    milkGame = false;
                    break;
                }
                yield return null;
            }
            yield return null;
        }
        // Bottles left untapped are also sent to the counter, so every bottle is paid for.
        if (anyMilkLeft)                                        //if any milk is left - the little bottle will float to the image in the corner and add 1 each - telling the player the amoun of money 
        {
            if (!milkImage.gameObject.activeSelf)
            {
                milkImage.gameObject.SetActive(true);           //activate the image so the player knows that is their money amount
            }
            foreach (Milk m in milkList)
            {
                if (!m.getCollected())
                {
                    m.StartCoroutine("addToCounter");
                }
            }
        }
        // Each bottle destroys itself on reaching the counter, which is what ends this wait.
        yield return new WaitUntil(() => !anyMilkLeft);         //once all the milk is where it needs to be - close the animation - start the wave
        StartCoroutine("waveAnimation");
    }

    /// <summary>
    /// True when tapped skipped - otherwise the transition is automatic
    /// </summary>
    /// <param name="skipped"></param>
    public void waveStart(bool skipped)
    {
        if (skipped)                                            //change the animator if the wave was skipped
        {
            waveCompleteScreen.SetTrigger("Skipped");
            daytimeBackground.SetTrigger("Skipped");
        }
        currentPlayer.anim.SetBool("WaveActive", true);
        waveCompleteScreen.SetBool("WaveActive", true);
        daytimeBackground.SetBool("WaveActive", true);
        // Uses the prefab's z, not the current goat's z.
        currentPlayer.transform.position = new Vector3(screenWidth / 2, screenHeight / 2, player.transform.position.z);
        currentPlayer.setMoveAllow(true);
        if (milkImage.gameObject.activeSelf)
        {
            milkImage.gameObject.SetActive(false);
        }
        setupInvokes();
        Pausable.pauseAll(false);
    }

    /// <summary>
    /// Invoke method
    /// </summary>
    private void timeBasedScore()
    {
        // Uses non-short-circuit &; no score is given while paused, while a power-up runs, or
        // after failing.
        if (!pausedGame & !usingPowerUp & !failed)
        {
            scoreUpdate(pointsPerSecond);
        }
    }

    /// <summary>
    /// updates the score and displays it
    /// </summary>
    /// <param name="score"></param>
    /// <param name="hit"></param>
    public void scoreUpdate(int score, bool hit = false)
    {
        ScoreHandler.addScore(score, hit);
        scoreText.text = "Score: " + ScoreHandler.getScore();
    }

    /// <summary>
    /// Goat revive - purchase - ad
    /// </summary>
    /// <param name="trigger"></param>
    /// <returns></returns>
    public static IEnumerator gameEnded(Enemy trigger)
    {
        // Static because it is started from outside; it works through the singleton gc.
        gc.audioSource.PlayOneShot(gc.goatCapturedScream);
        gc.CancelInvoke();
        gc.waveManager.stopRepeaters();
        gc.failed = true;
        // Undoes any slowdown left over from the tutorial or freeze before the wait below.
        Time.timeScale = 1;
        Enemy[] enemies = FindObjectsOfType<Enemy>();
        for (int i = 0; i < enemies.Length; i++)
        {
            gc.waveManager.enemieKilled(enemies[i]);
        }
        gc.powerUpCleanUp();
        Pausable.pauseSpeed(true);
        gc.currentPlayer.setMoveAllow(false);
        gc.pausedGame = true;
        gc.currentPlayer.anim.SetBool("Caught", true);
        // Scaled time, so this wait needs timeScale above 0, which the line above ensures.
        yield return new WaitForSeconds(2f);
        SceneController.getSceneController().loadAdditiveScene("Continue");
        // Waits for the Continue scene to set done; if the player continues, this returns and
        // leaves done for that scene to reset.
        while (!ContinueBuddy.done)
        {
            yield return null;
        }
        if (ContinueBuddy.answer)
        {
            yield break;
        }
        PlayerDataController.getInstance().addGamesPlayed();
        SceneController.getSceneController().targetScene("ScoreScene");
        // A missing counter reads as -1, so the ad shows at once and a new count of 2 to 4 is
        // drawn, since Range with ints leaves out the top value.
        int gameOverCounter = PlayerPrefs.GetInt("GameOverCounter", -1);
        gameOverCounter--;
        if (gameOverCounter < 1)
        {
            gameOverCounter = UnityEngine.Random.Range(2, 5);
            AdManager.INSTANCE.showAd("YOUR_AD_UNIT_ID");
        }
        if (PlayerDataController.getInstance().getGamesPlayed() > 3 && !PlayerDataController.getInstance().getDidRate())
        {
            SceneController.getSceneController().loadAdditiveScene("RateApp");
        }
        PlayerDataController.getInstance().setHighestScore();
        PlayerPrefs.SetInt("GameOverCounter", gameOverCounter);
        ContinueBuddy.done = false;
    }

    /// <summary>
    /// PowerUp spawn algorithm
    /// </summary>
    public void spawnPowerUp()
    {
        // No spawn and no new schedule while the tutorial is running, after a failure, or during
        // freeze or another power-up; the next chance comes from setupInvokes.
        if (powerUps.Length == 0 || freezeTimePowerUp 
            || !tutorialDone || failed || usingPowerUp)
        {
            return;
        }
        Vector3 startLocation;
        //change the starting position depending on the device these are pretty universal
        startLocation = new Vector3(UnityEngine.Random.Range(0, GameController.screenWidth - offset),
            UnityEngine.Random.Range(0, GameController.playspaceHeight), 0);
        Instantiate(powerUps[UnityEngine.Random.Range(0, powerUps.Length)], startLocation, Quaternion.identity);
    }

    /// <summary>
    /// PowerUp that doubles the score
    /// </summary>
    /// <returns></returns>
    private IEnumerator doubleSeason()
    {
        doublePoints = true;
        moneyScreen.SetActive(true);
        // Double score lasts half as long as freeze, using the countdown field of 8 seconds, so 4
        // seconds.
        float tempCountdown = countdown / 2;
        while (tempCountdown > 0)
        {
            // The yield here only skips one frame; time still runs down on the next line in the
            // same pass.
            if (paused)
            {
                yield return null;
            }
            // Ends early when the wave ends.
            if (waveManager.getWaveEnding())
            {
                break;
            }
            tempCountdown -= Time.deltaTime;
            yield return null;
        }
        moneyScreen.SetActive(false);
        doublePoints = false;
    }

    /// <summary>
    /// Nuke ability - kills all enemies on the map - unfortunately gives the player more points than it should
    /// </summary>
    private void nukeEnemies() {
        Enemy[] enemies = FindObjectsOfType<Enemy>();
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i].onDeath();
        }
        // Points are given for every Enemy found, including ones already dying.
        scoreUpdate(pointsPerKill * enemies.Length);
    }

    /// <summary>
    /// Freeze powerUp - freezes everything for a small amount
    /// </summary>
    /// <returns></returns>
    private IEnumerator timeStop()
    {
        // && binds before ||: it quits if another power-up is active, or if no enemies are alive
        // while the wave is ending.
        if (usingPowerUp || !waveManager.enemiesActuallyAlive && waveManager.getWaveEnding())
        {
            yield break;
        }
        // Lower pitch is the audio cue for the freeze; it is set back to 1 at the end.
        audioSource.pitch = 0.5f;
        freezeTimePowerUp = true;
        usingPowerUp = true;
        freezeScreen.SetActive(true);
        currentPlayer.setMoveAllow(false);
        Pausable.pauseSpeed(true);
        Pausable.pauseAnimation(true);
        float tempCountdown = countdown;
        while (tempCountdown > 0)
        {
            if (paused)
            {
                yield return null;
            }
            if (waveManager.getWaveEnding())
            {
                break;
            }
            tempCountdown -= Time.deltaTime;
            yield return null;
        }
        Pausable.pauseAnimation(false);
        Pausable.pauseSpeed(false);
        currentPlayer.setMoveAllow(true);
        freezeScreen.SetActive(false);
        usingPowerUp = false;
        audioSource.pitch = 1;
        freezeTimePowerUp = false;
    }

   /// <summary>
   /// if the app goes to the background - the game will pause until put back in focus
   /// </summary>
   /// <param name="pause"></param>
    private void OnApplicationPause(bool pause)
    {
        // Pauses when the app goes to the background, but does not resume when it comes back; the
        // player must resume.
        if (pause && !pausedGame)
        {
            pauseScene();
        }
    }

    /// <summary>
    /// manager to see what sort of pause is happenign and where
    /// </summary>
    public void pauseManager()
    {
        // During the tutorial the game is already stopped, so this only swaps which overlay is
        // shown.
        if (tutorialDone)
        {
            if (pausedGame)
            {
                resumeScene();
            }
            else
            {
                pauseScene();
            }
        }
        else
        {
            pauseMenu.SetActive(!pauseMenu.activeSelf);
            touchIcon.SetActive(!touchIcon.activeSelf);
        }
    }

    /// <summary>
    /// get rid of all powerUps on the scene when the round ends
    /// </summary>
    public void powerUpCleanUp() {
        foreach (PowerUp p in FindObjectsOfType<PowerUp>()) {
            p.kamakazi();
        }
    }

    /// <summary>
    /// pause the scene
    /// </summary>
    void pauseScene()
    {
        // timeScale 0 stops scaled waits and deltaTime-based coroutines; WaitForSecondsRealtime
        // keeps running.
        Time.timeScale = 0;
        pausedGame = true;
        Pausable.paused = true;
        pauseMenu.SetActive(true);
    }

    /// <summary>
    /// resume the game - set the time scale back to 1
    /// </summary>
    void resumeScene()
    {
        Time.timeScale = 1;
        pausedGame = false;
        Pausable.paused = false;
        pauseMenu.SetActive(false);
    }

    /// <summary>
    /// go back to the start of the game
    /// </summary>
    public void backToHome()
    {
        SceneController.getSceneController().targetScene("Title");
        // A missing counter reads as 3 here, but as -1 in gameEnded.
        int gameOverCounter = PlayerPrefs.GetInt("GameOverCounter", 3);
        gameOverCounter--;
        if (gameOverCounter < 1)
        {
            gameOverCounter = UnityEngine.Random.Range(2, 5);
            AdManager.INSTANCE.showAd("YOUR_AD_UNIT_ID");
        }
        PlayerPrefs.SetInt("GameOverCounter", gameOverCounter);
        // Puts timeScale back to 1 so the next scene does not start frozen.
        resumeScene();
    }

    /// <summary>
    /// the tutorial coroutine to run on the first playthough of the game
    /// </summary>
    /// <param name="enemy"></param>
    /// <returns></returns>
    private IEnumerator tutorial(Enemy enemy)
    {
        // Slows time bit by bit with a step that grows each frame. Example: steps of 0.005, then
        // 0.00625, then 0.0075, until what is left is smaller than the step.
        float decreaseNumber = decreaseAmount;
        while (Time.timeScale > 0)
        {
            if (Time.timeScale < decreaseNumber) {
                Time.timeScale = 0;
                break;
            }
            else {
                Time.timeScale -= decreaseNumber;
                decreaseNumber += decreaseAmount / 4;
                yield return null;
            }
        }
        touchIcon.transform.position = enemy.transform.position;
        ninaHelpText.text = "Give That Wolf A Tap To Teach It A Lesson!";
        ninaPanel.SetActive(true);
        touchIcon.SetActive(true);
        // Time runs again so the UI animates; wolves stay still through the Pausable flags.
        Time.timeScale = 1;  
        Pausable.pauseAnimation(true);
        Pausable.pauseSpeed(true);
        Pausable.paused = true;
        pausedGame = true;
        yield return new WaitUntil(() => firstWolfTapped == true);
        ninaPanel.SetActive(false);
        touchIcon.SetActive(false);
        // Both pauses set above are undone, so every wolf runs again.
        Pausable.pauseAnimation(false);
        Pausable.pauseSpeed(false);
        Pausable.paused = false;
        pausedGame = false;
        PlayerDataController.getInstance().setTutoralDone(true);
    }

    /// <summary>
    /// Nuke subroutine - screen enlarges after it starts filling up - after its fully enlarged - goat lets out an great scream
    /// All enemies are killed - nuke ends
    /// </summary>
    /// <returns></returns>
    private IEnumerator screamNuke()
    {
        if (usingPowerUp)
        {
            yield break;
        }
        // Waits until enemies exist, unless the wave is ending, in which case it gives up below.
        if (!waveManager.enemiesActuallyAlive && !waveManager.getWaveEnding())
        {
            yield return new WaitUntil(() => waveManager.enemiesActuallyAlive);
        }
        if (!waveManager.enemiesActuallyAlive)
        {
            yield break;
        }
        Pausable.pauseAnimation(true);
        usingPowerUp = true;
        Pausable.pauseSpeed(true);
        currentPlayer.setMoveAllow(false);
        currentPlayer.anim.speed = 1;
        currentPlayer.anim.SetBool("Scream", true);
        audioSource.PlayOneShot(goatCapturedScream);
        rainbow.transform.position = currentPlayer.transform.position;
        // The goat's scream animation sets rainbow; until it does, nothing fills.
        yield return new WaitUntil(() => currentPlayer.rainbow == true);
        while (rainbow.GetComponent<Image>().fillAmount < 1)
        {
            if (!paused)
            {
                rainbow.GetComponent<Image>().fillAmount += fillSpeed * Time.deltaTime;
                // Scale grows by a fixed amount each frame, not by time, so how big the rainbow
                // gets depends on frame rate.
                rainbow.transform.localScale += new Vector3((fillSpeed / 2.8f), (fillSpeed / 2.8f), 0);
            }
            yield return null;
        }
        nukeEnemies();
        yield return new WaitForSeconds(1);
        currentPlayer.anim.SetBool("Scream", false);
        // Resets the fill and scale so the next nuke starts from empty.
        rainbow.GetComponent<Image>().fillAmount = 0;
        rainbow.transform.localScale = new Vector3(1, 1, 1);
        Pausable.pauseSpeed(false);
        Pausable.pauseAnimation(false);
        currentPlayer.setMoveAllow(true);
        usingPowerUp = false;
    }

    /// <summary>
    /// If at anytime the goat is failed - retry the wave to attempt to get better scores
    /// </summary>
    public void retryWave() {
        // Score goes back to the value saved by setScoreTillNow at the last finished wave.
        ScoreHandler.restartScoreForRound();
        scoreText.text = "Score: " + ScoreHandler.getScore();
        currentPlayer.recenter();
        pausedGame = false;
        setupInvokes();
        failed = false;
        currentPlayer.setMoveAllow(true);
        currentPlayer.anim.SetBool("Caught", false);
        waveManager.restartWave();
    }
}
