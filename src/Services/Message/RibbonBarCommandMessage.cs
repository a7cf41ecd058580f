namespace ElementManagerControl.Services.Message
{
    /// <summary>
    /// Carries the command of a ribbon bar button; it starts as NONE.
    /// </summary>
    public class RibbonBarCommandMessage : IRibbonBarCommandMessage
    {
        public RIBBON_BAR_COMMAND Command { get; set; }
    }
}
