namespace GooglePlayGames
{
    /// <summary>
    /// Version constants of the Google Play Games plugin.
    /// </summary>
    public class PluginVersion
    {
        public const int VersionInt = 2306;
        public const string VersionString = "0.9.02";

        /**Currently the oldest GMS core version our game supports/works with.*/
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
