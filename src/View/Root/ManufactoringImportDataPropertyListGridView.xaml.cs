/*
 * Only builds the elements declared in its XAML; the class adds no handlers or state.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.View.Root
{
	/// <summary>
	/// Interaction logic for ManufactoringImportDataPropertyListGridView.xaml
	/// </summary>
	public partial class ManufactoringImportDataPropertyListGridView : UserControl
	{
		/// <summary>
		/// InitializeComponent loads the compiled XAML and connects its named fields.
		/// </summary>
		public ManufactoringImportDataPropertyListGridView()
		{
			this.InitializeComponent();
		}
	}
}
