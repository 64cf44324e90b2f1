/*
 * Holds inspector-assigned audio clips and exposes the most recently awoken instance statically so
 * other scripts can fetch them.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    public static Sounds instance;

    public AudioClip specialme;
    public AudioClip specialai;
    public AudioClip broke;
    public AudioClip block;
    public AudioClip[] punch;
    public AudioClip background;
    public AudioClip lose;
    public AudioClip aplause;

    void Awake()
    {
        instance = this;
    }
}
