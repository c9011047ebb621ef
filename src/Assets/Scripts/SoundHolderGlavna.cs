/*
 * Plays the UI sound effects for this scene, each gated by the global sound flag in
 * SoundHolderBiranje. Most of them also vibrate the device when the vibration flag is set.
 * pustiRandom plays a sequence of six clips through the AudioSource on the object found at
 * Dugmici/PrekrijPozadinuMece.
 */
using UnityEngine;

public class SoundHolderGlavna : MonoBehaviour {

    public AudioSource DugmeZvuk;
    public AudioSource SlikanjeZvuk;
    public AudioSource ShuffleZvuk;
    public AudioSource MagijaZvuk;
    public AudioSource DugmiciElemGrave;

    public AudioSource Click;
    public AudioSource PadajuciMenu;
    public AudioSource PromenaMenu;


    public AudioClip sound1;
    public AudioClip sound2;
    public AudioClip sound3;
    public AudioClip sound4;
    public AudioClip sound5;
    public AudioClip sound6;

    /// <summary>
    /// Index of the next clip pustiRandom plays; it persists between calls.
    /// </summary>
    int i;

    AudioClip[] sounds;

    void Start()
    {
        // pustiRandom writes into this array, so Start must run before pustiRandom is called.
        sounds = new AudioClip[6];
    }
    public void PlayPadMenu()
    {
        if (SoundHolderBiranje.zvuk == true)
        {
            PadajuciMenu.Play();
        }
        if (SoundHolderBiranje.vibracija == true)
        { Handheld.Vibrate(); }
    }

    public void PlayPromenaMenu()
    {
        if (SoundHolderBiranje.zvuk == true)
        {
            // Volume is forced to half on every play.
            PromenaMenu.volume = 0.5f;
            PromenaMenu.Play();
        }
        if (SoundHolderBiranje.vibracija == true)
        { Handheld.Vibrate(); }
    }

    public void PlayClick()
    {
        if (SoundHolderBiranje.zvuk == true)
        {
            Click.Play();
        }
        if (SoundHolderBiranje.vibracija == true)
        { Handheld.Vibrate(); }
    }

    public void PlayDugmeElemGrave()
    {
        if (SoundHolderBiranje.zvuk == true)
        {
            DugmiciElemGrave.Play();
        }
        if (SoundHolderBiranje.vibracija == true)
        { Handheld.Vibrate(); }
    }
    /// <summary>
    /// Stopping is skipped when sound is off, but the vibration check still runs.
    /// </summary>
    public void StopDugmeElemGrave()
    {
        if (SoundHolderBiranje.zvuk == true)
        {
            DugmiciElemGrave.Stop();
        }
        if (SoundHolderBiranje.vibracija == true)
        { Handheld.Vibrate(); }
    }
    public void PustiZvukDugme()
    {
        if (SoundHolderBiranje.zvuk == true)
        {
            DugmeZvuk.Play();
        }
        if (SoundHolderBiranje.vibracija == true)
        { Handheld.Vibrate(); }
    }

    public void PustiSlikaj()
    {
        if (SoundHolderBiranje.zvuk == true)
        {
            SlikanjeZvuk.Play();
        }
        if (SoundHolderBiranje.vibracija == true)
        { Handheld.Vibrate(); }
    }

    public void PustiShuffle()
    {
        if (SoundHolderBiranje.zvuk == true)
        {
            ShuffleZvuk.Play();
        }
        if (SoundHolderBiranje.vibracija == true)
        { Handheld.Vibrate(); }
    }

    /// <summary>
    /// Unlike the other play methods, this one never vibrates.
    /// </summary>
    public void Magija()
    {
        if (SoundHolderBiranje.zvuk == true)
        {
            MagijaZvuk.Play();
        }
    }

    public void pustiRandom()
    {
        sounds[0] = sound1;
        sounds[1] = sound2;
        sounds[2] = sound3;
        sounds[3] = sound4;
        sounds[4] = sound5;
        sounds[5] = sound6;

        // Looked up by hierarchy path on each call, so the object must exist under Dugmici for the
        // calls below.
        GameObject Medved = GameObject.Find("Dugmici/PrekrijPozadinuMece");

        if (SoundHolderBiranje.zvuk == false)
        {
            // A disabled AudioSource stays silent, so Play below makes no sound while sound is
            // off, yet the clip index still advances.
            Medved.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            Medved.GetComponent<AudioSource>().enabled = true;
        }

        // Clips play in a fixed order: calls one through six use sound1..sound6, and the seventh
        // wraps back to sound1.
        if (i == 6)
        {
            i = 0;
        }

        Medved.GetComponent<AudioSource>().clip = sounds[i];
        i++;
        Medved.GetComponent<AudioSource>().Play();
    }
}
