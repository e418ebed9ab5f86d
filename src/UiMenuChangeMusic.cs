/*
 * Switches to the slow menu music whenever this object is enabled, if the music player exists.
 */
using UnityEngine;

public class UiMenuChangeMusic : MonoBehaviour
{
    void OnEnable()
    {
        if (UiMusic.music)
        {
            UiMusic.music.MenuSlow();
        }
    }
}
