using UnityEngine;

/// <summary>
/// Shared game state: the saved settings, the chosen hero's stats and the current run. The saved
/// values are loaded when the class is first used.
/// </summary>
public static class GeneralVars
{
    // Ajustes
    public static int nLanguage;
    public static float nMusic;
    public static float nFx;
    public static float nCamDistace;
    public static int nAiming;

    // Personaje
    public static string nPersonaje;
    public static int nLevel;
    public static float nXP;
    public static int nPoints;
    public static int nHealth;
    public static int nArmor;
    public static int nDamage;
    public static int nSpeed;
    public static string nWeapon0;
    public static string nWeapon1;
    public static string nRobot;

    // Progreso
    public static int nProgreso;
    public static int nPantalla;
    public static int nCoinsTotal;
    public static int nDiamondsTotal;

    // Partida
    public static int nVidas;
    public static int nCoins;
    public static int nDiamonds;
    public static int nAliensKilled;
    public static int nAdd;
    public static float nUpDamage;
    public static bool nPompa;
    public static bool nPause;
    public static bool nSeasonStarted;
    public static int nDificultad;

    /// <summary>
    /// Layer mask of the obstacles that aliens look for: the breakable props stand on the default
    /// layer.
    /// </summary>
    public static int nAlienObsctacule = 1 << 0;

    static GeneralVars()
    {
        Load();
    }

    /// <summary>
    /// Reads the saved settings, progress and the saved hero's stats; the run starts afresh.
    /// </summary>
    public static void Load()
    {
        // Sin idioma guardado: -1, se abre el panel de idiomas.
        nLanguage = PlayerPrefs.GetInt("sLanguage", -1);
        nMusic = PlayerPrefs.GetFloat("sMusic", 1f);
        nFx = PlayerPrefs.GetFloat("sFx", 1f);
        nCamDistace = PlayerPrefs.GetFloat("sCamDis", 1f);
        nAiming = PlayerPrefs.GetInt("sAiming", 1);

        nPersonaje = PlayerPrefs.GetString("sPersonaje", string.Empty);
        nLevel = PlayerPrefs.GetInt(nPersonaje + "Level", 0);
        nXP = PlayerPrefs.GetFloat(nPersonaje + "XP", 0f);
        nPoints = PlayerPrefs.GetInt(nPersonaje + "Points", 0);
        nHealth = PlayerPrefs.GetInt(nPersonaje + "Health", 0);
        nArmor = PlayerPrefs.GetInt(nPersonaje + "Armor", 0);
        nDamage = PlayerPrefs.GetInt(nPersonaje + "Damage", 0);
        nSpeed = PlayerPrefs.GetInt(nPersonaje + "Speed", 0);
        nWeapon0 = PlayerPrefs.GetString(nPersonaje + "Weapon0", "Gun");
        nWeapon1 = PlayerPrefs.GetString(nPersonaje + "Weapon1", string.Empty);
        nRobot = PlayerPrefs.GetString("sRobotActive", string.Empty);

        nProgreso = PlayerPrefs.GetInt("sProgreso", 0);
        nPantalla = 0;
        nCoinsTotal = PlayerPrefs.GetInt("sCoinsTotal", 0);
        nDiamondsTotal = PlayerPrefs.GetInt("sDiamondsTotal", 0);

        nVidas = 5;
        nCoins = 0;
        nDiamonds = 0;
        nAliensKilled = 0;
        nAdd = -1;
        nUpDamage = 1f;
        nPompa = false;
        nPause = false;
        nSeasonStarted = false;
        nDificultad = 0;
    }
}
