/*
 * Holds no logic: the constructor builds the view from its XAML and no other code-behind runs.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.View.Root
{
	/// <summary>
	/// Interaction logic for UserGrouprightsManagerVisibilityGroupPropertyView.xaml
	/// </summary>
	public partial class UserGrouprightsManagerVisibilityGroupPropertyView : UserControl
	{
		/// <summary>
		/// Nothing in the view can be used until InitializeComponent returns.
		/// </summary>
		public UserGrouprightsManagerVisibilityGroupPropertyView()
		{
			this.InitializeComponent();
		}
	}
}
