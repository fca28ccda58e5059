using System.Collections;
using UnityEngine;

public class Milk : Pausable
{
    /// <summary>
    /// Stops a bottle from paying twice: a tap and the end-of-game sweep both start addToCounter.
    /// </summary>
    private bool collected;                                     //this makes sure that the player will not collect it twice

    public Rigidbody2D myRb;                                    //reference to the rigidbody used to bounce milk around
    public AudioSource mySound { get { return GetComponent<AudioSource>(); } }   //reference to the audio source for the milk

    /// <summary>
    /// Used to spawn milk based on where the player is - sets a reference in the GameController for future use in the milk game
    /// </summary>
    /// <param name="playerLocation"></param>
    public static void newInstance(Vector3 playerLocation)
    {
        GameObject g = Instantiate(Resources.Load("MilkStuff/Milk")) as GameObject;
        g.transform.position = playerLocation;
        Milk m = g.GetComponent<Milk>();
        // Range with ints leaves out the top value, so clip 1, 2 or 3 is picked.
        m.mySound.clip = Resources.Load("MilkStuff/BottlePop/BottlePop" + UnityEngine.Random.Range(1, 4)) as AudioClip;
        m.StartCoroutine("outFromGoat");
        // Registered so the controller can send uncollected bottles to the counter; OnDestroy
        // removes it again.
        GameController.gc.milkList.Add(m);
    }

    /// <summary>
    /// Getter for scripts
    /// </summary>
    /// <returns></returns>
    public bool getCollected()
    {
        return collected;
    }

    /// <summary>
    /// boolean to ensure the player cannot collect twice
    /// </summary>
    public void pickUp()
    {
        if (!collected)
        {
            StartCoroutine("sound");
        }
    }

    /// <summary>
    /// play a bottle sound upon being collected
    /// </summary>
    /// <returns></returns>
    public IEnumerator sound()
    {
        // Set before the coroutine yields, so a second tap in the same frame is ignored.
        collected = true;   
        GetComponent<CircleCollider2D>().enabled = false; //make the object stop being hit
        mySound.PlayOneShot(mySound.clip);
        StartCoroutine("addToCounter");
        yield return new WaitForSeconds(mySound.clip.length);
    }

    /// <summary>
    /// spawn the milk bottles out from the player when they are created
    /// </summary>
    /// <returns></returns>
    public IEnumerator outFromGoat()
    {
        bool done = false;
        Vector2 direction = new Vector2(UnityEngine.Random.Range(-1f, 1f),
            UnityEngine.Random.Range(-1f, 1f)) ;    //random direction for the bottles
        float randomDistance = UnityEngine.Random.Range(1f, 2.5f);                                          //random distance at which to stop the bottles from going out
        while (!done)
        {
            float distanceFromGoat = Vector3.Distance(GameController.gc.currentPlayer.transform.position, gameObject.transform.position); //measure out from goat
            // The speed number is reused as the stop distance, so bottles that go farther also fly
            // faster.
            myRb.velocity = direction.normalized * randomDistance;
            // The distance is measured from the goat's current position, not from where the bottle
            // was spawned.
            if (distanceFromGoat > randomDistance)                                                           //when far enough away - stop all       
            {
                myRb.velocity = Vector2.zero;
                done = true;
            }
            yield return null;
        }
    }

    /// <summary>
    /// upon being collected the gameObject goes toward the image in the corner - when it gets close enough the render will become
    /// active and the GameController will use its money image and number ot begin counting
    /// </summary>
    /// <returns></returns>
    public IEnumerator addToCounter()
    {
        bool done = false;
        if (!GameController.gc.milkImage.gameObject.activeSelf)
        {
            GameController.gc.milkImage.gameObject.SetActive(true);
        }
        while (!done) {
            float distanceFromCounter = Vector2.Distance(GameController.gc.milkImageLocation.transform.position, gameObject.transform.position);
            // The Lerp moves 2*deltaTime of what is left each frame, so bottles slow down as they
            // get close; within 0.5 they pay one unit and are destroyed.
            if (distanceFromCounter >= 0.5f)
            {
                transform.position = Vector2.Lerp(gameObject.transform.position, GameController.gc.milkImageLocation.transform.position, 2f * Time.deltaTime);
            }
            else
            {
                PlayerDataController.getInstance().addCurrency(1);
                done = true;
                GameController.gc.addToAmount();
                Destroy(gameObject);
            }      
            yield return null;
        }
    }

    /// <summary>
    /// remove this from the GameControllers list to avoid nulls
    /// </summary>
    private void OnDestroy()
    {
        // Uses gc without a check, so destroying a bottle when there is no controller fails here.
        GameController.gc.milkList.Remove(this);
    }
}
