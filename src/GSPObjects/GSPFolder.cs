namespace GSPMigratorCore.GSPObjects
{
    /// <summary>
    /// A folder in a document library.
    /// </summary>
    public class GSPFolder
    {
        public string Name { get; set; }
        public string SiteSlashParentFolder { get; set; }
    }
}
