/*
 * Holds the audio sources set in the scene and publishes itself through the static instance in
 * Awake, so other scripts reach them without a lookup.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public AudioSource main;
    public AudioSource gameOver;
    public AudioSource win;
    public AudioSource WinGame;
    public AudioSource ballThrow;
    public AudioSource basket;
    public AudioSource bounceBoard;
    public AudioSource bounceFloor;
    public AudioSource bounceNet;
    public AudioSource netBurning;
    public AudioSource powerUp;
    public AudioSource ballFlames;
    public AudioSource level_collision;
    public AudioSource perfect;
    public AudioSource Epic;
    public AudioSource welldone;
    public AudioSource Amezing;

    void Awake()
    {
        // A later Awake overwrites this, so the last SoundManager to wake wins.
        instance = this;
    }
}
