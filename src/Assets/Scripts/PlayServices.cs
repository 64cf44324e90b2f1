/*
 * Static wrappers around Unity's Social API that report achievements as fully complete (100) and
 * post scores, ignoring the success result.
 */
using UnityEngine;

public class PlayServices
{
    public static void unlockCampaignAchivement()
    {
        Social.ReportProgress("YOUR_CAMPAIGN_ACHIEVEMENT_ID", 100.0f, (bool success) => { });
    }

    public static void unlockCharacterAchivement(string character)
    {
        // E.g. "ninja" becomes YOUR_NINJA_ACHIEVEMENT_ID.
        Social.ReportProgress("YOUR_" + character.ToUpper() + "_ACHIEVEMENT_ID", 100.0f, (bool success) => { });
    }

    public static void putscore(string leaderboard, int score)
    {
        Social.ReportScore(score, leaderboard, (bool success) => { });
    }
}
