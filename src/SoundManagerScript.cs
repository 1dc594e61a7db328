/*
 * Holds one audio source and four clips, all set when the scene is built.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour
{
    public AudioSource AS;
    public AudioClip correct;
    public AudioClip wrong;
    public AudioClip DanceGirl;
    public AudioClip WinAudio;
}
