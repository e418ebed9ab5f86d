/*
 * In-game settings panel that snapshots music, effects and camera values each time it is enabled.
 * The sliders change GeneralVars live and apply volumes immediately. Reset restores the snapshot;
 * nothing here writes PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiOptionsGame : MonoBehaviour
{
    public Slider music;
    public Slider fx;
    public Slider cam;

    private float musicP;
    private float fxP;
    private float camP;

    void Awake()
    {

    }

    void OnEnable()
    {
        musicP = GeneralVars.nMusic;
        fxP = GeneralVars.nFx;
        camP = GeneralVars.nCamDistace;

        music.value = GeneralVars.nMusic;
        fx.value = GeneralVars.nFx;
        cam.value = GeneralVars.nCamDistace;
    }

    public void MusicLevel()
    {
        GeneralVars.nMusic = music.value;

        if (UiMusic.music)
        {
            UiMusic.music.VolumeMusic();
        }
    }

    public void FxLevel()
    {
        GeneralVars.nFx = fx.value;

        if (UiAudioFx.audioFX)
        {
            UiAudioFx.audioFX.ChangeVol();
        }
    }

    public void CamLevel()
    {
        GeneralVars.nCamDistace = cam.value;
    }

    public void Reset()
    {
        // Restores the values captured at the last OnEnable and reapplies both volumes.
        GeneralVars.nMusic = musicP;
        GeneralVars.nFx = fxP;
        GeneralVars.nCamDistace = camP;

        if (UiMusic.music)
        {
            UiMusic.music.VolumeMusic();
        }

        if (UiAudioFx.audioFX)
        {
            UiAudioFx.audioFX.ChangeVol();
        }
    }
}
