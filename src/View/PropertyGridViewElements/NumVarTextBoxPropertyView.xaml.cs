/*
 * Code-behind for a text-box property row that keeps selection, context menus and validation in
 * step with its view model. Gaining keyboard focus selects all the text unless a context menu is
 * showing. Each selection change is sent as a message through the message broker. An allowed
 * context menu first pushes the typed text to the bound source. On load, the view model's
 * OnValidate event is hooked to force that same push, and the validation rule's shared proxy is
 * filled with this row's flags.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.Services.Views;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View.PropertyGridViewElements
{
	/// <summary>
	/// Code behind for <see cref="NumVarTextBoxPropertyView"/>
	/// Grid: |<see cref="TextBox"/>|
	/// </summary>
	public partial class NumVarTextBoxPropertyView : UserControl
	{
		/// <summary>
		/// Stays null when no broker resolves, and TextBox_SelectionChanged then sends nothing.
		/// </summary>
		private IMessageBroker _messageBroker;
		/// <summary>
		/// True from an allowed context-menu opening until the menu closes. While it is set,
		/// SelectAllText leaves the current selection alone.
		/// </summary>
		internal bool showingContextMenu = false;

		public NumVarTextBoxPropertyView()
		{
			InitializeComponent();
			this.GotFocus += TextBoxPropertyView_GotFocus;
            ServiceLocator.TryResolve(out _messageBroker);
			// The final true registers for handled events too, so select-all still runs when an
			// inner element has already marked GotKeyboardFocus handled.
			this.AddHandler(UIElement.GotKeyboardFocusEvent, new RoutedEventHandler(SelectAllText), true);
			
			new PropertyViewColumnWidths().Init(this, textBoxGrid, TextBoxValue);
		}

		void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
		{
			textBox.SelectionStart = 0;
			textBox.SelectionLength = 0;
			e.Handled = true;
		}

		private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
		{
			TextBox textBox = sender as TextBox;
			imos.MVVMHelper.ViewModelBase viewModel = this.DataContext as imos.MVVMHelper.ViewModelBase;

			if (_messageBroker != null && textBox != null && viewModel != null)
			{
				// The message carries the selection and the sending view model. For example,
				// selecting "12" in "x+12" gives start 2 and length 2.
				INumVarTextBoxSelectionChangedMessage selectionChangeElement = new NumVarTextBoxSelectionChangedMessage();
				selectionChangeElement.SelectedText = textBox.SelectedText;
				selectionChangeElement.Length = textBox.SelectionLength;
				selectionChangeElement.StartPosition = textBox.SelectionStart;
				selectionChangeElement.Sender = this.DataContext as imos.MVVMHelper.ViewModelBase;

                _messageBroker.Receive<INumVarTextBoxSelectionChangedMessage>(selectionChangeElement);
			}
		}

		private static void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
		{
			// Walks up the visual tree from the clicked element to the nearest TextBox. If that
			// box lacks keyboard focus, it is focused and the click is consumed, so the press does
			// not also move the caret.
			DependencyObject parent = e.OriginalSource as UIElement;
			while (parent != null && !(parent is TextBox))
				parent = VisualTreeHelper.GetParent(parent);

			if (parent != null)
			{
				var textBox = (TextBox)parent;
				if (!textBox.IsKeyboardFocusWithin)
				{
					textBox.Focus();
					e.Handled = true;
				}
			}
		}
		private void SelectAllText(object sender, RoutedEventArgs e)
		{
            if (showingContextMenu == false)
            {
                var textBox = e.OriginalSource as TextBox;
                if (textBox != null)
                {
                    textBox.SelectAll();
                }
            }
		}
	
		private void textBox_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// Set before the visibility check, and cleared again when the menu is suppressed
			// below.
			showingContextMenu = true;
			BasePropertyViewModel propertyView = this.DataContext as BasePropertyViewModel;
			if (propertyView != null)
			{
				if (propertyView.ContextMenuVisibility == true)
				{					
					// Pushing the current text to the source first lets menu commands see the
					// typed value rather than the last committed one.
					BindingExpression expression = textBox.GetBindingExpression(TextBox.TextProperty);
					if (expression != null)
					{
						expression.UpdateSource();
					}
				}
				else
				{
					showingContextMenu = false;
					e.Handled = true;
				}
			}
		}

		private void textBox_ContextMenuClosing(object sender, ContextMenuEventArgs e)
		{
			showingContextMenu = false;
		}

		/// <summary>
		/// Invoked through the view model's OnValidate event. Updating the source runs the
		/// binding's validation on the current text.
		/// </summary>
		private void ValidateFields(object sender, EventArgs args)
		{
			BindingExpression expression = textBox.GetBindingExpression(TextBox.TextProperty);
			expression.UpdateSource();
		}

		private void textBox_Loaded(object sender, RoutedEventArgs e)
		{
			// Only a NumVarTextBoxPropertyViewModel DataContext hooks validation, and any other
			// type leaves the proxy as it was.
			NumVarTextBoxPropertyViewModel propertyView = this.DataContext as NumVarTextBoxPropertyViewModel;
			if (propertyView != null)
			{
				propertyView.OnValidate += ValidateFields;
				// The value's rule checks the text against the field's flags, so it gets them with the field.
				ValueValidationRule.ValueProxy = new ValueProxy { PropertyViewModel = propertyView, IsEmptyValueValid = propertyView.IsEmptyValueValid, IsZeroValueValid = propertyView.IsZeroValueValid, IsLinDivValid = propertyView.IsLinDivValid, IsDescriptorValid = propertyView.IsDescriptorValid, CalculationContextType = propertyView.CalculationContextType, SeparatorItems = propertyView.SeparatorItems };
			}
		}
	}
}
