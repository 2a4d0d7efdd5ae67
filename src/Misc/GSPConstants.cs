namespace GSPMigratorCore.Misc
{
    /// <summary>
    /// Constants shared by the migrator.
    /// </summary>
    public static class GSPConstants
    {
        public static class TreeView
        {
            /// <summary>
            /// Separates "__FILE" from the local path in a file node's tag; "|" never occurs in a
            /// Windows path.
            /// </summary>
            public static readonly string[] TreeViewDelimiter = { "|" };
        }
    }
}
