/*
 * Supplies the two column labels for the info grid, each fetched through Translate with a numeric
 * key and a German text.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
	public class FertigungsprinzipienInfoCollectionGridTranslationViewModel : ViewModelBaseTranslate
	{
		#region Properties
		
		public string LabelInfoName
		{
			get
			{
				return Translate( 1219, "Name" );
			}
		}

		public string LabelInfoValue
		{
			get
			{
				return Translate( 4126, "Wert" );
			}
		}
		
		#endregion

		#region Constructor

		public FertigungsprinzipienInfoCollectionGridTranslationViewModel()
		{
			
		} 
		#endregion

	}
}
