namespace Ixsato.Revit.DB
{
    /// <summary>
    /// Chooses between the Delayed and Auto modes of updater creation.
    /// </summary>
    public enum UpdaterFactoryMode
    {
        Delayed,
        Auto,
        // The updater instance is handed in later through RevitUpdaterService.RegisterUpdater.
        Manual = Delayed
    }
}
