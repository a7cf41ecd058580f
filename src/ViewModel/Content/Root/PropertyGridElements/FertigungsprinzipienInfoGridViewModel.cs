/*
 * Shows the info collection as an expandable property-grid group labelled "Merkmale", with an
 * image and a New button. The group hosts the collection view model as its snap-in and passes
 * enable, new-row and save requests on to it.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
	public class FertigungsprinzipienInfoGridViewModel : GroupWithUserControlPropertyViewModel
	{
		private FertigungsprinzipienInfoCollectionGridViewModel _FertigungsInfoCollection;

		public FertigungsprinzipienInfoGridViewModel( string infoPrinzip )
		{
			Label = Translate( 4116, "Merkmale" );
			Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MANUINF_MERKMALE);

			ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
			OnNewButtonClick += NewButtonClickMethod;

			_FertigungsInfoCollection = new FertigungsprinzipienInfoCollectionGridViewModel( infoPrinzip );
			SnapIn = _FertigungsInfoCollection;
		}

		protected override void SetEnabled( bool value )
		{
			base.SetEnabled( value );
			if( _FertigungsInfoCollection != null )
			{
				_FertigungsInfoCollection.SetEnabled( value );
			}
		}

		private void NewButtonClickMethod( object sender, EventArgs e )
		{
			_FertigungsInfoCollection.AddNewStep();
		}

		/// <summary>
		/// The group's change state comes from the collection alone.
		/// </summary>
		protected override bool GetDataChanged()
		{
			return _FertigungsInfoCollection.DataChanged;
		}

		public void SaveAll()
		{
			if( _FertigungsInfoCollection != null )
			{
				_FertigungsInfoCollection.SaveAll();
			}

			// The group's flag is cleared even when no collection exists.
			DataChanged = false;
		}

		public void SaveAs( string workflowName )
		{
			if( _FertigungsInfoCollection != null )
			{
				_FertigungsInfoCollection.SaveAs( workflowName );
			}

			DataChanged = false;
		}
	}
}
