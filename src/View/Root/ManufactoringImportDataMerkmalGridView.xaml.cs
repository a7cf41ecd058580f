/*
 * Plain code-behind: the control carries no logic beyond loading the elements declared in its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.View.Root
{
	/// <summary>
	/// Interaction logic for ManufactoringImportDataMerkmalGridView.xaml
	/// </summary>
	public partial class ManufactoringImportDataMerkmalGridView : UserControl
	{
		/// <summary>
		/// Named XAML elements are unset until InitializeComponent returns.
		/// </summary>
		public ManufactoringImportDataMerkmalGridView()
		{
			this.InitializeComponent();
		}
	}
}
