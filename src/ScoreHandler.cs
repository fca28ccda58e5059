/// <summary>
/// Keeps the score of the game being played, the hit streak and the score at the last finished wave.
/// </summary>
public static class ScoreHandler
{
    public static int amountRewarded;                           //milk bottles owed for the waves finished
    private static int score;                                   //current score
    private static int scoreTillNow;                            //score secured at the end of the last wave
    private static int hitStreak;                               //hits in a row without a miss
    private static int wave;                                    //the last wave finished

    public static void newGame()
    {
        score = 0;
        scoreTillNow = 0;
        hitStreak = 0;
        wave = 0;
        amountRewarded = 0;
    }

    /// <summary>
    /// add to the score - doubled during the double score powerUp - a hit adds to the streak
    /// </summary>
    /// <param name="score"></param>
    /// <param name="hit"></param>
    public static void addScore(int score, bool hit = false)
    {
        if (GameController.gc.doublePoints)
        {
            score *= 2;
        }
        ScoreHandler.score += score;
        if (hit)
        {
            hitStreak++;
        }
    }

    public static int getScore()
    {
        return score;
    }

    /// <summary>
    /// a tap that hit nothing ends the streak
    /// </summary>
    public static void missed()
    {
        hitStreak = 0;
    }

    public static int getHitStreak()
    {
        return hitStreak;
    }

    public static void setScoreTillNow(int score)
    {
        scoreTillNow = score;
    }

    /// <summary>
    /// the score goes back to what it was when the last wave was finished
    /// </summary>
    public static void restartScoreForRound()
    {
        score = scoreTillNow;
    }

    public static void setWave(int wave)
    {
        ScoreHandler.wave = wave;
    }

    public static int getWave()
    {
        return wave;
    }
}
