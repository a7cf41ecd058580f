/*
 * Code-behind for a date-time picker view that, after loading its markup, hands its grid and
 * picker to the shared column-width helper.
 */
using System.Windows.Controls;
using ElementManagerControl.Services.Views;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    public partial class DateTimePickerVarPropertyView : UserControl
    {
        public DateTimePickerVarPropertyView()
        {
            InitializeComponent();
            // The helper instance is not stored; it gets this control, its layout grid and the
            // picker element.
            new PropertyViewColumnWidths().Init(this, dateTimePickerGrid, DateTimePickerValue);
        }
    }
}
