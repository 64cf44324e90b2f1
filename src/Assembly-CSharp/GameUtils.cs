/*
 * Static helpers that restart an AudioSource on a clip from time 0, either once or looping, and
 * stop it.
 */
using UnityEngine;

public class GameUtils
{
    //Use this class for functions commonly used in the game 

    public static void playSound(AudioClip clip, AudioSource audio)
    {
        // Stopping first drops whatever the shared source was playing; callers then chain clips by
        // polling isPlaying.
        audio.Stop();
        audio.clip = clip;
        audio.loop = false;
        audio.time = 0;
        audio.Play();
    }

    public static void playSoundBackGround(AudioClip clip, AudioSource audio)
    {
        audio.Stop();
        audio.clip = clip;
        // Looping keeps isPlaying true, so clip chains that wait for silence do not run while
        // background music plays.
        audio.loop = true;
        audio.time = 0;
        audio.Play();
    }

    public static void stopsound(AudioSource audio)
    {
        audio.Stop();
    }


}
