namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Carries whether the search of the folder tree is enabled.
    /// </summary>
    public class SearchEnabledMessage : ISearchEnabledMessage
    {
        public bool IsEnabled { get; set; }
    }
}
