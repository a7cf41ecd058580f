namespace ElementManagerControl.Dialogs.Variable.Model
{
    /// <summary>
    /// The names of the global and detail spec with the version hash each had in the database.
    /// </summary>
    public class DesignSpecState
    {
        public string GlobalSpecName { get; set; }

        public string DetailSpecName { get; set; }

        public string GlobalSpecHash { get; set; }

        public string DetailSpecHash { get; set; }
    }
}
