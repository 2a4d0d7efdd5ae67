namespace GSPMigratorCore.Misc
{
    /// <summary>
    /// Level of a log line.
    /// </summary>
    public enum LogLevel
    {
        Info,
        Error
    }
}
