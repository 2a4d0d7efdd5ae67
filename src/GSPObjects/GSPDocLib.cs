namespace GSPMigratorCore.GSPObjects
{
    /// <summary>
    /// A document library of a SharePoint site.
    /// </summary>
    public class GSPDocLib
    {
        public string Title { get; set; }
        public string WebFullUrl { get; set; }
    }
}
