namespace GALRALIX.SludgeEngine.Base
{
    /// <summary>
    /// Game-wide settings held by GameInformation.Configuration.
    /// </summary>
    [System.Serializable]
    public class GameConfiguration
    {
    }
}
