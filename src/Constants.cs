public static class Constants
{
    /// <summary>
    /// The level slot being played.
    /// </summary>
    public static int selectedLevel;
}
