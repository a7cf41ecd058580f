/*
 * Code-behind for a read-only text row that re-lays out its grid whenever a grid-column
 * size-change message arrives. The receiver is registered with the message broker on Loaded and
 * removed on Unloaded. Nothing is registered when no broker resolves.
 */
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
	public partial class StaticTextPropertyView : UserControl
	{
		public StaticTextPropertyView()
		{
			InitializeComponent();
			this.GotFocus += StaticTextPropertyView_GotFocus;
		}

		void StaticTextPropertyView_GotFocus(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
		}

		private void SizeRefresh(IGridColumnSizeChange elem)
		{
			// UpdateLayout forces an immediate measure and arrange, so the text follows the new
			// column width.
			statictextGrid.UpdateLayout();
		}
				
		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			IMessageBroker messageBroker;
			if (ServiceLocator.TryResolve(out messageBroker))
			{
				// The same method group that Loaded added is removed here, so this view stops
				// receiving size changes once unloaded.
				messageBroker.RemoveReceiver<IGridColumnSizeChange>(SizeRefresh);
			}	
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			IMessageBroker messageBroker;
			if (ServiceLocator.TryResolve(out messageBroker))
			{
				messageBroker.AddReceiver<IGridColumnSizeChange>(SizeRefresh);
			}
		}
	}
}
