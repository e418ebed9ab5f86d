/*
 * Loads the menu's settings into the sliders and toggle on enable. Each handler writes its control
 * back to GeneralVars, and the two volume handlers apply the new volume at once.
 * UiMainMenu.SaveOptions persists the values, and CloseOptions reverts them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiOptions : MonoBehaviour
{
    public Slider music;
    public Slider fx;
    public Slider cam;
    public Toggle aim;

    void Awake()
    {

    }

    void OnEnable()
    {
        music.value = GeneralVars.nMusic;
        fx.value = GeneralVars.nFx;
        cam.value = GeneralVars.nCamDistace;

        // nAiming 0 means off and any other value means on; AimingTogle writes back only 0 or 1.
        if(GeneralVars.nAiming == 0)
        {
            aim.isOn = false;
        }
        else
        {
            aim.isOn = true;
        }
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

    public void AimingTogle()
    {
        if (aim.isOn == false)
        {
            GeneralVars.nAiming = 0;
        }
        else
        {
            GeneralVars.nAiming = 1;
        }
    }
}
