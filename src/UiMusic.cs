/*
 * Plays music on one AudioSource, which other code reaches through a static instance set in Awake.
 * Volume comes from GeneralVars.nMusic, and VolumeMusicP sets a level directly. PlayGame starts a
 * random non-looping track only when nothing is playing and only on half of its draws; a delayed
 * fade then stops that track. The menu methods switch to a looping clip, fading out any music that
 * is playing first. LevelComplet and GameOver fade out more slowly, then play a single non-looping
 * win or lose clip.
 */
using UnityEngine;
using System.Collections;

public class UiMusic : MonoBehaviour {

    public AudioClip[] menu = new AudioClip[5];

    public AudioClip menuFast;
    public AudioClip menuSlow;

    public AudioClip win;
    public AudioClip lose;

    /// <summary>
    /// Holds the most recently awakened instance.
    /// </summary>
    public static UiMusic music;

    private AudioSource audioMusic;

    // Use this for initialization
    void Awake() {

        music = this;
        audioMusic = GetComponent<AudioSource>();
        audioMusic.volume = GeneralVars.nMusic;

    }

    public void VolumeMusic(){

        audioMusic.volume = GeneralVars.nMusic;

    }

    public void VolumeMusicP(float num){

        audioMusic.volume = num;

    }

    public void PlayGame(){

        StartCoroutine(GameP());

    }

    IEnumerator GameP(){

        if (!audioMusic.isPlaying) {

            // An integer Range excludes its maximum, so this gives 0 to 9. Only 0 to 4 index menu,
            // so half the calls start nothing.
            int track = Random.Range(0, 10);

            if (track < 5){

                audioMusic.loop = false;
                audioMusic.clip = menu[track];
                audioMusic.volume = 0;
                audioMusic.Play();

                // Fades in at 0.1 every 0.025 s after Play, so a setting of 1 takes about 10
                // steps, about 0.25 s.
                while (audioMusic.volume < GeneralVars.nMusic) {

                    audioMusic.volume += 0.1f;
                    yield return new WaitForSeconds(0.025f);

                }

                audioMusic.volume = GeneralVars.nMusic;

                // Starts the delayed fade-out for this track.
                StartCoroutine(AudioFade());

            }

        }

    }

    IEnumerator AudioFade() {

        AudioClip clip = audioMusic.clip;
        // If the clip is shorter than this wait, it ends on its own because loop is false.
        yield return new WaitForSeconds(55f);

        // Steps 0.01 every 0.05 s, so fading from 1 takes about 100 steps, roughly 5 s. Only the
        // track it was started for is faded and stopped, not music that has replaced it.
        while (audioMusic.clip == clip && audioMusic.volume > 0.009f) {

            audioMusic.volume -=0.01f;
            yield return new WaitForSeconds(0.05f);

        }

        if (audioMusic.clip == clip)
            audioMusic.Stop();

    }

    public void MenuFast () {

        // Does nothing when menuFast is already the clip, so repeated calls don't restart it.
        if (audioMusic.clip != menuFast) {

            if (!audioMusic.isPlaying) {

                audioMusic.loop = true;
                audioMusic.clip = menuFast;
                audioMusic.volume = GeneralVars.nMusic;
                audioMusic.Play();

            } else {

                StartCoroutine(MenuFastRutine());

            }

        }

    }

    IEnumerator MenuFastRutine () {

        // Drops 0.1 every 0.025 s until the volume is below 0.09. From 1 that takes 10 steps,
        // about 0.25 s. The new clip then starts at the full setting, with no fade in.
        while (audioMusic.volume > 0.09f) {

            audioMusic.volume -= 0.1f;
            yield return new WaitForSeconds(0.025f);

        }

        audioMusic.loop = true;
        audioMusic.clip = menuFast;
        audioMusic.volume = GeneralVars.nMusic;

        audioMusic.Play();

    }

    public void MenuSlow () {

        // Like MenuFast, this skips when menuSlow is already the clip.
        if (audioMusic.clip != menuSlow) {

            if (!audioMusic.isPlaying) {

                audioMusic.loop = true;
                audioMusic.clip = menuSlow;
                audioMusic.volume = GeneralVars.nMusic;
                audioMusic.Play();

            } else {

                StartCoroutine(MenuSlowRutine());

            }

        }

    }

    IEnumerator MenuSlowRutine () {

        // Uses the same fade as MenuFastRutine.
        while (audioMusic.volume > 0.09f) {

            audioMusic.volume -= 0.1f;
            yield return new WaitForSeconds(0.025f);

        }

        audioMusic.loop = true;
        audioMusic.clip = menuSlow;
        audioMusic.volume = GeneralVars.nMusic;

        audioMusic.Play();

    }

    public void LevelComplet(){

        StartCoroutine (Fin());

    }

    IEnumerator Fin () {

        // A slower fade of 0.1 every 0.1 s, so starting from 1 it takes about 1 s before the win
        // clip plays.
        while (audioMusic.volume > 0.09f) {

            audioMusic.volume -= 0.1f;
            yield return new WaitForSeconds(0.1f);

        }

        audioMusic.loop = false;
        audioMusic.clip = win;
        audioMusic.volume = GeneralVars.nMusic;
        audioMusic.Play();

    }

    public void GameOver(){

        StartCoroutine (Over());

    }

    IEnumerator Over () {

        // Uses the same 1 s fade as Fin, ending on the lose clip.
        while (audioMusic.volume > 0.09f) {

            audioMusic.volume -= 0.1f;
            yield return new WaitForSeconds(0.1f);

        }

        audioMusic.loop = false;
        audioMusic.clip = lose;
        audioMusic.volume = GeneralVars.nMusic;
        audioMusic.Play();

    }

}
