// The host's level scenes (Nivel0 … Nivel19) and GameOver.
public static partial class Host
{
    static void RegisterLevels()
    {
    }
}
