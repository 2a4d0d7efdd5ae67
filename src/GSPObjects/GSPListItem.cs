namespace GSPMigratorCore.GSPObjects
{
    /// <summary>
    /// A file in a document library.
    /// </summary>
    public class GSPListItem
    {
        public string FileName { get; set; }
        public string WebFullUrl { get; set; }
    }
}
