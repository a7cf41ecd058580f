/*
 * Event signatures for an item being added to or removed from a list, with the sender typed as
 * EditableVariableFamilyWerteListPolicy.
 */
namespace ElementManagerControl.HelperClassen.FieldGenerators.Handler
{
    public delegate void ItemAddedEvent(EditableVariableFamilyWerteListPolicy sender, ItemAddedEventArgs eventArgs);

    public delegate void ItemRemovedEvent(EditableVariableFamilyWerteListPolicy sender, ItemRemovedEventArgs eventArgs);
}
