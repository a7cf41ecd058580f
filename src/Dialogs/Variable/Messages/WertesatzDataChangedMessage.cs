/*
 * Empty class with no members or interface, so it carries no data.
 */
namespace ElementManagerControl.Dialogs.Variable.Messages
{
    public class WertesatzDataChangedMessage
    {
    }
}
