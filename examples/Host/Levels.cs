// The host's level scenes (Nivel0 … Nivel19) and GameOver.
using UnityEngine.SceneManagement;

public static partial class Host
{
    static void RegisterLevels()
    {
        for (int n = 0; n < 20; n++) SceneManager.Register("Nivel" + n, Level);
        SceneManager.Register("GameOver", () => { });
    }

    static void Level()
    {
    }
}
