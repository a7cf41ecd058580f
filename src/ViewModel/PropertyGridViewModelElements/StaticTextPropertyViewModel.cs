/*
 * A read-only text row whose background is transparent normally and light red while IsWarning is
 * set.
 */
using WPFFramework.ViewModel;
using System.Windows.Media;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
	public class StaticTextPropertyViewModel : BasePropertyViewModel
	{
		/// <summary>
		/// The colour is static and shared; each instance builds its own pair of brushes from it.
		/// </summary>
		private static Color _warnRed = Color.FromRgb(255, 96, 96);
		private Brush _brushBackgroundStd = new System.Windows.Media.SolidColorBrush((Color)System.Windows.Media.Colors.Transparent);
		private Brush _brushBackgroundWarn = new System.Windows.Media.SolidColorBrush(_warnRed);
		private bool _isWarning;

		public StaticTextPropertyViewModel()
		{
		}

		public override Brush BackgroundColor
		{
			get
			{
				if (_isWarning)
				{
					return _brushBackgroundWarn;
				}
				return _brushBackgroundStd;
			}
		}

		public bool IsWarning
		{
			get { return _isWarning; }
			set 
			{ 
				_isWarning = value;
				OnPropertyChanged(() => BackgroundColor);
                // BackgroundColorBool is notified as well, alongside BackgroundColor.
                OnPropertyChanged(() => BackgroundColorBool);
			}
		}
	}

}
