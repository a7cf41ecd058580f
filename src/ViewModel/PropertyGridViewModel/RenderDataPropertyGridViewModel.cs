/*
 * Base for property grids that show a colour principle. It holds one Render record and a helper
 * that derives the material colour principle data and the material image from that record. Derived
 * classes call LoadRenderData to switch the record and then GetRenderMatImage for the picture.
 */
using EnumShare;
using imos.Data.Model.Basisdaten;
using imos.Data;
using System.Windows.Media.Imaging;
using ElementManagerControl.HelperClassen;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	public abstract class RenderDataPropertyGridViewModel : BasePropertyGridViewModel
	{		
		protected MatFarbPrinzipienHelper _matFarbprinzipienHelper;
		protected imos.Data.Model.Basisdaten.Render _render;

		/// <summary>
		/// Tells whether the last LoadRenderData call read a record; LoadRenderData uses it to
		/// decide whether stale fields must be cleared.
		/// </summary>
		bool _successfullyLoaded;
		protected bool SupportingMaterialDwg { get { return _matFarbprinzipienHelper.SupportingMaterialDwg; } }
		protected MatFarbPrinzipien MatFarbprinzipien { get { return _matFarbprinzipienHelper.MatFarbPrinzipien; } }

		protected RenderDataPropertyGridViewModel()
		{
			// The helper is created with null and gets its data only through
			// UpdateMatFarbprinzipien.
			_matFarbprinzipienHelper = new MatFarbPrinzipienHelper(null);
		}

		public virtual void LoadRenderData(string renderName)
		{
			if (_render == null)
			{
				_render = new imos.Data.Model.Basisdaten.Render(_sqlConnect);
			}
			bool wasSuccesfull = _successfullyLoaded;
			// A load counts as successful only for a non-blank name whose Read returns more than
			// zero.
			_successfullyLoaded = !string.IsNullOrWhiteSpace(renderName) && _render.Read(renderName) > 0;

			// Fields are cleared only when a good load is followed by a failed one. Trace: "X"
			// succeeds, then "" fails, so the fields of X are emptied; two failures in a row clear
			// nothing more.
			if (!_successfullyLoaded && wasSuccesfull)
				_render.ReadEmptyFields();

			// The helper is refreshed after every load, including failed ones, so its data always
			// follows the current _render fields.
			UpdateMatFarbprinzipien();
		}


		protected void UpdateMatFarbprinzipien()
		{
			_matFarbprinzipienHelper.UpdateMatFarbprinzipien(_render);
		}

		protected BitmapImage GetRenderMatImage()
		{
			return _matFarbprinzipienHelper.GetRenderMatImage(_render);
		}

	}
}
