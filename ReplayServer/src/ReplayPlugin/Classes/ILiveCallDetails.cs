namespace ReplayPlugin.Classes
{
    /// <summary>
    /// Details of a live call for display
    /// </summary>
    public interface ILiveCallDetails
    {
        /// <summary>
        /// This is the id of the call being acquired live, with its display text.
        /// </summary>
        uint CallId { get; }
        string DisplayText { get; }

    }
}
