/*
 * Exposes the read-only width of the property view's value column.
 */
namespace ElementManagerControl.Services.Views.Constraints
{
    public interface IPropertyViewRootContainer
    {
        double ValueColumnWidth { get; }
    }
}
