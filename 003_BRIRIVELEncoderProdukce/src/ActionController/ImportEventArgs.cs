/*
 * Event argument types that each carry a pair of values, such as old and new team shortcuts, team
 * names, or import source and statistics flag, for the handlers of those changes.
 */
namespace BRIRIVEL.Encoder.Produkce.ActionController
{
    public class TeamsShortcutChangeEventsArgs : System.EventArgs
    {
        public string HomeShortcut { get; set; }
        public string AwayShortcut { get; set; }
    }

    public class TeamsNameChangeEventsArgs : System.EventArgs
    {
        public string HomeName { get; set; }
        public string AwayName { get; set; }
    }

    /// <summary>
    /// Old and new values travel together so a handler can tell which of them changed.
    /// </summary>
    public class ImportSystemTypeEventsArgs : System.EventArgs
    {
        public ImportSystemType OldImportSystemType { get; set; }
        public ImportSystemType NewImportSystemType { get; set; }
        public bool OldImportAltavelWebStatistics { get; set; }
        public bool NewImportAltavelWebStatistics { get; set; }
    }
}
