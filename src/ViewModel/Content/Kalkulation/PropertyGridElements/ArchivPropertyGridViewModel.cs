/*
 * Shows one archive record in a grouped property grid and writes edits, copies and deletions of it
 * back to the database. FillPropertyGrid and FillPropertyGridByID both route through FillTheGrid,
 * which loads the record into _archiv by NAME or ID, sets the header name and image, and then
 * calls CreateProperies to build six groups from that record. Each group's text boxes carry a
 * FIELD_ID, and the generic base overrides dispatch that key to private switch methods that read,
 * write, size or decorate one field of the record. _archiv is the shared state behind every group,
 * save, copy and delete, so a record must be loaded, or created through GetMainDataBaseItem,
 * before those calls do anything.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements
{
	public class ArchivPropertyGridViewModel : BasePropertyGridViewModel
	{
		/// <summary>
		/// The record currently shown. It is null until FillTheGrid, GetMainDataBaseItem or the
		/// Archiv setter assigns it. Each group builder and each save or delete method is a no-op
		/// on null.
		/// </summary>
		protected CmsArchive _archiv;

		/// <summary>
		/// Setting this only swaps the record. The grid is not rebuilt until CreateProperies runs,
		/// and no change notification is raised.
		/// </summary>
		public CmsArchive Archiv
		{
			get { return _archiv; }
			set { _archiv = value; }
		}

		/// <summary>
		/// Defaults to true and is exposed as a plain flag with no change notification.
		/// </summary>
		protected bool _isInternalMode = true;

		public bool IsInternallMode
		{
			get
			{
				return _isInternalMode;
			}
			set
			{
				_isInternalMode = value;
			}
		}

		/// <summary>
		/// Keys for the record's fields. The read, write, image and length switches all select
		/// their branch with this value. ID has no write case, and DATECREATE, LCHANGE and ID have
		/// no length case, so they fall back as described at those methods.
		/// </summary>
		private enum FIELD_ID
		{
			ID,
			ARCHUSER,
			LOCATION,
			FILENAME,
			ARCHDATE,
			NAME,
			COMM,
			ARTNO,
			CLIENT,
			PROGRAM,
			EMPLOYEE,
			SHORTTEXT,
			TEXT,
			COLOUR1,
			COLOUR2,
			COLOUR3,
			COLOUR4,
			COLOUR5,
			INFO1,
			INFO2,
			INFO3,
			INFO4,
			INFO5,
			INFO6,
			INFO7,
			INFO8,
			INFO9,
			INFO10,
			DATECREATE,
			LCHANGE,
			DELIVERY_DATE,
		}			

		/// <summary>
		/// Mode 1 makes FillTheGrid look the record up by its ID column instead of its name.
		/// </summary>
		public void FillPropertyGridByID(string _ID)
		{
			FillTheGrid(_ID, 1);
		}

		/// <summary>
		/// Mode 0 makes FillTheGrid look the record up by the NAME column.
		/// </summary>
		public override void FillPropertyGrid(string name)
		{
			FillTheGrid(name, 0);
		}

		/// <summary>
		/// Any iMode other than 0 selects the ID lookup; for example, 2 behaves like 1. The header
		/// image is reset and Image2 is cleared on every fill, even when no record is found.
		/// </summary>
		public void FillTheGrid(string name, int iMode)
		{
			Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CONTACTS);
			Image2 = null;

			// The shown loaders always return an object, even for an empty key, so _archiv is
			// non-null here unless an override returns null.
			if (iMode == 0)
				_archiv = LoadArchivData(name);
			else
				_archiv = LoadArchivDataByID(name);

			if (_archiv != null)
			{
				Name = _archiv.Name;
				// The name editor's limit comes from the database column metadata, so it tracks
				// the NAME column size rather than a fixed number.
				NameMaxLength = _archiv.GetFieldInfo("NAME").ColumnSize;
			}
			// Runs even when _archiv is null, which yields six empty but still visible groups.
			CreateProperies();
		}

		/// <summary>
		/// Lazily creates a blank record with ReadEmptyFields when nothing is loaded. Because that
		/// record is also stored in _archiv, later SaveData, SaveAs or DeleteData calls act on it.
		/// </summary>
		public override ImosDataBase GetMainDataBaseItem()
		{
			if (_archiv == null)
			{
				_archiv = new CmsArchive(_sqlConnect);
				_archiv.ReadEmptyFields();
			}
			return _archiv;
		}

		public void CreateProperies()
		{
			// New groups are collected here first, so the bound Properties value changes in a
			// single assignment.
			ObservableCollection<WPFFramework.ViewModel.BasePropertyViewModel> tmpProperies = new ObservableCollection<WPFFramework.ViewModel.BasePropertyViewModel>();

			// Archivinformationen
			GroupPropertyViewModel archiv = FillGroupProperty_Archiv();
			archiv.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPORDERINFO_16);
			tmpProperies.Add(archiv);

			// Auftraginformationen
			GroupPropertyViewModel order = FillGroupProperty_Order();
			order.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPORDERINFO_16);
			tmpProperies.Add(order);

			// Farbinformationen
			GroupPropertyViewModel farb = FillGroupProperty_Farbinfo();
			farb.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCOLORCODE_16);
			tmpProperies.Add(farb);

			// Zusatzinformationen
			GroupPropertyViewModel zusatz = FillGroupProperty_Zusatzinformationen();
			zusatz.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPADDITIONALINFO_16);
			tmpProperies.Add(zusatz);

			// Verlauf
			GroupPropertyViewModel verlauf = FillGroupProperty_Verlauf();
			verlauf.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPHISTORY_16);
			tmpProperies.Add(verlauf);

			// Termine
			GroupPropertyViewModel term = FillGroupProperty_Termine();
			term.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCALENDAR_16);
			tmpProperies.Add(term);

			// The previous properties are torn down only after the replacement set is fully built,
			// just before the swap.
			DestroyProperties();
			Properties = tmpProperies;
			// Both notifications are needed: one for the new collection and one because grid
			// visibility is reported through a separate property.
			OnPropertyChanged(() => Properties);
			OnPropertyChanged(() => PropertyGridVisible);
		}

		/// <summary>
		/// LoadArchivDataByID
		/// </summary>
		public virtual CmsArchive LoadArchivDataByID(string _ID)
		{
			// On a null or empty key, Read is skipped and an unread record object is returned, not
			// null.
			CmsArchive archiv = new CmsArchive(_sqlConnect);

			WhereTemplate where1 = new WhereTemplate();
			// Filters on the ID column equal to the given value.
			where1.ID = "ID";
			where1.Value = _ID;
			if (!String.IsNullOrEmpty(_ID))
				archiv.Read(new WhereTemplate[] { where1 });
			return archiv;
		}

		/// <summary>
		/// LoadArchivData
		/// </summary>
		public virtual CmsArchive LoadArchivData(string ElementName)
		{
			// Same pattern as the ID lookup but filtered on NAME. An empty name returns an unread
			// record instead of querying.
			CmsArchive archiv = new CmsArchive(_sqlConnect);

			WhereTemplate where1 = new WhereTemplate();
			where1.ID = "NAME";
			where1.Value = ElementName;
			if (!String.IsNullOrEmpty(ElementName))
				archiv.Read(new WhereTemplate[] { where1 });
			return archiv;
		}

		/// <summary>
		/// SaveData
		/// </summary>
		public void SaveData()
		{
			// Writes the current field values of the loaded record. Edits made through the grid
			// setters reach the database only here.
			if (_archiv != null)  _archiv.Update ();
		}

		/// <summary>
		/// SaveAs
		/// </summary>
		public void SaveAs ( string newname )
		{
			if (_archiv != null) 
            { 
				// The loaded record itself is turned into the copy with a fresh Guid and the new
				// name. Afterwards the view model points at the inserted record, so later SaveData
				// calls update the copy, and unsaved edits go into the copy rather than the
				// original row.
				_archiv.Id = Guid.NewGuid();   
				_archiv.Name = newname;     
				_archiv.Insert(); 
            }
		}

		/// <summary>
		/// DeleteData
		/// </summary>
		public void DeleteData()
		{
			if (_archiv != null) 
            {  
				// Deletes by the record's Id. _archiv stays assigned afterwards, so the grid still
				// shows the deleted values until it is refilled.
				WhereTemplate where = new WhereTemplate();
				where.ID = "ID";
				where.Value = _archiv.Id;
				_archiv.Delete(new WhereTemplate[] { where });    
			}
		}

		/// <summary>
		/// Handles only FIELD_ID keys on ICmsArchive data and throws NotSupportedException for
		/// anything else. The double cast through object is required because a generic T cannot be
		/// cast straight to the enum.
		/// </summary>
		protected override string GetStringValue<T>(IimosData fields, T type)
		{
			if (type is FIELD_ID && fields is ICmsArchive)
				return GetStringValue((ICmsArchive)fields, (FIELD_ID)(object)type);
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns an empty string for any key no case matches. Date fields are formatted with
		/// ToShortDateString in the current culture, while DELIVERY_DATE is stored as text and
		/// returned unchanged.
		/// </summary>
		private string GetStringValue(ICmsArchive archiv, FIELD_ID type)
		{
			string res = string.Empty;

			switch (type)
			{
				case FIELD_ID.ID:
                    res = archiv.Id.ToString();
					break;
				case FIELD_ID.ARCHUSER:
					res = archiv.ArchUser;
					break;
				case FIELD_ID.LOCATION:
					res = archiv.Location;
					break;
				case FIELD_ID.FILENAME:
					res = archiv.FileName;
					break;
				case FIELD_ID.ARCHDATE:
					res = archiv.ArchDate.ToShortDateString();
					break;
				case FIELD_ID.NAME:
					res = archiv.Name;
					break;
				case FIELD_ID.COMM:
					res = archiv.Comm;
					break;
				case FIELD_ID.ARTNO:
					res = archiv.Articleno;
					break;
				case FIELD_ID.CLIENT:
					res = archiv.Client;
					break;
				case FIELD_ID.PROGRAM:
					res = archiv.Program;
					break;
				case FIELD_ID.EMPLOYEE:
					res = archiv.Employee;
					break;
				case FIELD_ID.SHORTTEXT:
					res = archiv.Text_Short;
					break;
				case FIELD_ID.TEXT:
					res = archiv.Text_Long;
					break;
				case FIELD_ID.COLOUR1:
					res = archiv.Colour1;
					break;
				case FIELD_ID.COLOUR2:
					res = archiv.Colour2;
					break;
				case FIELD_ID.COLOUR3:
					res = archiv.Colour3;
					break;
				case FIELD_ID.COLOUR4:
					res = archiv.Colour4;
					break;
				case FIELD_ID.COLOUR5:
					res = archiv.Colour5;
					break;
				case FIELD_ID.INFO1:
					res = archiv.Info1;
					break;
				case FIELD_ID.INFO2:
					res = archiv.Info2;
					break;
				case FIELD_ID.INFO3:
					res = archiv.Info3;
					break;
				case FIELD_ID.INFO4:
					res = archiv.Info4;
					break;
				case FIELD_ID.INFO5:
					res = archiv.Info5;
					break;
				case FIELD_ID.INFO6:
					res = archiv.Info6;
					break;
				case FIELD_ID.INFO7:
					res = archiv.Info7;
					break;
				case FIELD_ID.INFO8:
					res = archiv.Info8;
					break;
				case FIELD_ID.INFO9:
					res = archiv.Info9;
					break;
				case FIELD_ID.INFO10:
					res = archiv.Info10;
					break;
				case FIELD_ID.DATECREATE:
					res = archiv.Datecreate.ToShortDateString();
					break;
				case FIELD_ID.LCHANGE:
					res = archiv.Lchange.ToShortDateString();
					break;
				case FIELD_ID.DELIVERY_DATE:
					res = archiv.Delivery_Date;
					break;
			}
			return res;
		}

		/// <summary>
		/// Same dispatch rule as the getter: anything other than a FIELD_ID key on ICmsArchive data
		/// raises NotSupportedException.
		/// </summary>
		protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
		{
			if (type is FIELD_ID && fields is ICmsArchive)
				SetStringValue((ICmsArchive)fields, (FIELD_ID)(object)type, newValue);
			else
				throw new NotSupportedException();
		}

		/// <summary>
		/// Keys without a case, such as ID, are silently ignored, so the identifier cannot be
		/// changed through the grid. ARCHDATE, DATECREATE and LCHANGE are parsed with
		/// Convert.ToDateTime, which throws FormatException on text it cannot read, including an
		/// empty string. It returns DateTime.MinValue for null.
		/// </summary>
		private void SetStringValue(ICmsArchive archiv, FIELD_ID type, string newValue)
		{
			switch (type)
			{
				case FIELD_ID.ARCHUSER:
					archiv.ArchUser = newValue;
					break;
				case FIELD_ID.LOCATION:
					archiv.Location = newValue;
					break;
				case FIELD_ID.FILENAME:
					archiv.FileName = newValue;
					break;
				case FIELD_ID.ARCHDATE:
					archiv.ArchDate = Convert.ToDateTime(newValue);
					break;
				case FIELD_ID.NAME:
					archiv.Name = newValue;
					break;
				case FIELD_ID.COMM:
					archiv.Comm = newValue;
					break;
				case FIELD_ID.ARTNO:
					archiv.Articleno = newValue;
					break;
				case FIELD_ID.CLIENT:
					archiv.Client = newValue;
					break;
				case FIELD_ID.PROGRAM:
					archiv.Program = newValue;
					break;
				case FIELD_ID.EMPLOYEE:
					archiv.Employee = newValue;
					break;
				case FIELD_ID.SHORTTEXT:
					archiv.Text_Short = newValue;
					break;
				case FIELD_ID.TEXT:
					archiv.Text_Long = newValue;
					break;
				case FIELD_ID.COLOUR1:
					archiv.Colour1 = newValue;
					break;
				case FIELD_ID.COLOUR2:
					archiv.Colour2 = newValue;
					break;
				case FIELD_ID.COLOUR3:
					archiv.Colour3 = newValue;
					break;
				case FIELD_ID.COLOUR4:
					archiv.Colour4 = newValue;
					break;
				case FIELD_ID.COLOUR5:
					archiv.Colour5 = newValue;
					break;
				case FIELD_ID.INFO1:
					archiv.Info1 = newValue;
					break;
				case FIELD_ID.INFO2:
					archiv.Info2 = newValue;
					break;
				case FIELD_ID.INFO3:
					archiv.Info3 = newValue;
					break;
				case FIELD_ID.INFO4:
					archiv.Info4 = newValue;
					break;
				case FIELD_ID.INFO5:
					archiv.Info5 = newValue;
					break;
				case FIELD_ID.INFO6:
					archiv.Info6 = newValue;
					break;
				case FIELD_ID.INFO7:
					archiv.Info7 = newValue;
					break;
				case FIELD_ID.INFO8:
					archiv.Info8 = newValue;
					break;
				case FIELD_ID.INFO9:
					archiv.Info9 = newValue;
					break;
				case FIELD_ID.INFO10:
					archiv.Info10 = newValue;
					break;
				case FIELD_ID.DATECREATE:
					archiv.Datecreate = Convert.ToDateTime(newValue);
					break;
				case FIELD_ID.LCHANGE:
					archiv.Lchange = Convert.ToDateTime(newValue);
					break;
				case FIELD_ID.DELIVERY_DATE:
					archiv.Delivery_Date = newValue;
					break;
			}
		}

		/// <summary>
		/// Unlike the other overrides, data that is not ICmsArchive is ignored here instead of
		/// raising NotSupportedException.
		/// </summary>
		protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
		{
			if (fields is ICmsArchive)
				SetComboBoxValue((ICmsArchive)fields, (FIELD_ID)(object)type, newValue);
		}

		private void SetComboBoxValue(ICmsArchive archiv, FIELD_ID type, DataListElement newValue)
		{
        }

		protected override object GetComboBoxValue<T>(IimosData fields, T type)
		{
			if (type is FIELD_ID && fields is ICmsArchive)
				return GetComboBoxValue((ICmsArchive)fields, (FIELD_ID)(object)type);
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns null for every key.
		/// </summary>
		private object GetComboBoxValue(ICmsArchive archiv, FIELD_ID type)
		{
            object res = null;

            return res;
		}

		/// <summary>
		/// Same dispatch rule as the string overrides: non-matching arguments throw
		/// NotSupportedException.
		/// </summary>
		protected override ImageSource GetImage<T>(IimosData fields, T type)
		{
			if (type is FIELD_ID && fields is ICmsArchive)
				return GetImage((ICmsArchive)fields, (FIELD_ID)(object)type);
			throw new NotSupportedException();
		}

		/// <summary>
		/// Every listed field gets the NO_IMAGE resource. ID is not listed, so it yields null.
		/// </summary>
		private ImageSource GetImage(ICmsArchive archiv, FIELD_ID type)
		{
			ImageSource res = null;

			switch (type)
			{
				case FIELD_ID.ARCHUSER:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.LOCATION:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.FILENAME:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.ARCHDATE:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.NAME:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.COMM:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.ARTNO:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.CLIENT:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.PROGRAM:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.EMPLOYEE:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.SHORTTEXT:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.TEXT:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.COLOUR1:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.COLOUR2:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.COLOUR3:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.COLOUR4:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.COLOUR5:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO1:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO2:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO3:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO4:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO5:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO6:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO7:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO8:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO9:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO10:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.DATECREATE:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.LCHANGE:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.DELIVERY_DATE:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
            }

            return res;
		}

		/// <summary>
		/// Same dispatch rule again. The returned length is what the text boxes can use as an input
		/// limit.
		/// </summary>
		protected override int GetStringLength<T>(IimosData fields, T type)
		{
			if (type is FIELD_ID && fields is ICmsArchive)
				return GetStringLength((ICmsArchive)fields, (FIELD_ID)(object)type);
			throw new NotSupportedException();
		}

		/// <summary>
		/// Column names do not always match the key names: ARTNO reads ARTICLENO, SHORTTEXT reads
		/// TEXT_SHORT and TEXT reads TEXT_LONG.
		/// </summary>
		private int GetStringLength(ICmsArchive archiv, FIELD_ID type)
		{
			int res;

			switch (type)
			{
				case FIELD_ID.ARCHUSER:
					res = archiv.GetFieldInfo("ARCHUSER").ColumnSize;
					break;
				case FIELD_ID.LOCATION:
					res = archiv.GetFieldInfo("LOCATION").ColumnSize;
					break;
				case FIELD_ID.FILENAME:
					res = archiv.GetFieldInfo("FILENAME").ColumnSize;
					break;
				case FIELD_ID.ARCHDATE:
					res = archiv.GetFieldInfo("ARCHDATE").ColumnSize;
					break;
				case FIELD_ID.NAME:
					res = archiv.GetFieldInfo("NAME").ColumnSize;
					break;
				case FIELD_ID.COMM:
					res = archiv.GetFieldInfo("COMM").ColumnSize;
					break;
				case FIELD_ID.ARTNO:
					res = archiv.GetFieldInfo("ARTICLENO").ColumnSize;
					break;
				case FIELD_ID.CLIENT:
					res = archiv.GetFieldInfo("CLIENT").ColumnSize;
					break;
				case FIELD_ID.PROGRAM:
					res = archiv.GetFieldInfo("PROGRAM").ColumnSize;
					break;
				case FIELD_ID.EMPLOYEE:
					res = archiv.GetFieldInfo("EMPLOYEE").ColumnSize;
					break;
				case FIELD_ID.SHORTTEXT:
					res = archiv.GetFieldInfo("TEXT_SHORT").ColumnSize;
					break;
				case FIELD_ID.TEXT:
					res = archiv.GetFieldInfo("TEXT_LONG").ColumnSize;
					break;
				case FIELD_ID.COLOUR1:
					res = archiv.GetFieldInfo("COLOUR1").ColumnSize;
					break;
				case FIELD_ID.COLOUR2:
					res = archiv.GetFieldInfo("COLOUR2").ColumnSize;
					break;
				case FIELD_ID.COLOUR3:
					res = archiv.GetFieldInfo("COLOUR3").ColumnSize;
					break;
				case FIELD_ID.COLOUR4:
					res = archiv.GetFieldInfo("COLOUR4").ColumnSize;
					break;
				case FIELD_ID.COLOUR5:
					res = archiv.GetFieldInfo("COLOUR5").ColumnSize;
					break;
				case FIELD_ID.INFO1:
					res = archiv.GetFieldInfo("INFO1").ColumnSize;
					break;
				case FIELD_ID.INFO2:
					res = archiv.GetFieldInfo("INFO2").ColumnSize;
					break;
				case FIELD_ID.INFO3:
					res = archiv.GetFieldInfo("INFO3").ColumnSize;
					break;
				case FIELD_ID.INFO4:
					res = archiv.GetFieldInfo("INFO4").ColumnSize;
					break;
				case FIELD_ID.INFO5:
					res = archiv.GetFieldInfo("INFO5").ColumnSize;
					break;
				case FIELD_ID.INFO6:
					res = archiv.GetFieldInfo("INFO6").ColumnSize;
					break;
				case FIELD_ID.INFO7:
					res = archiv.GetFieldInfo("INFO7").ColumnSize;
					break;
				case FIELD_ID.INFO8:
					res = archiv.GetFieldInfo("INFO8").ColumnSize;
					break;
				case FIELD_ID.INFO9:
					res = archiv.GetFieldInfo("INFO9").ColumnSize;
					break;
				case FIELD_ID.INFO10:
					res = archiv.GetFieldInfo("INFO10").ColumnSize;
					break;
				case FIELD_ID.DELIVERY_DATE:
					res = archiv.GetFieldInfo("DELIVERY_DATE").ColumnSize;
					break;
				// ID, DATECREATE and LCHANGE land here. A warning is logged and 0 is returned
				// instead of throwing.
				default:
					imosLogging.Log(CoderE.IMOS, SeverityE.WARNING, string.Format("ArchivPropertyGridViewModel.GetStringLength(ICmsArchive, FIELD_ID): type {0} not implemented, res == 0", type));
					res = 0;
					break;
			}

			return res;
		}

		/// <summary>
		/// Archivinformationen
		/// </summary>
		public GroupPropertyViewModel FillGroupProperty_Archiv()
		{
			GroupPropertyViewModel res = new GroupPropertyViewModel();
			res.Label = Translate(1281, "Archivinformationen");
			res.IsExpanded = true;
			if (_archiv != null)
			{
				res.Properties.Add(CreateTextBox(19261, "Archiviert durch", FIELD_ID.ARCHUSER, _archiv));
				res.Properties.Add(CreateTextBox(19262, "Archiviert nach", FIELD_ID.LOCATION, _archiv));
				res.Properties.Add(CreateTextBox(19263, "Archivname", FIELD_ID.FILENAME, _archiv));
				// The record's ID is shown in this group under the media identifier label. Because
				// SetStringValue has no ID case, edits to this box are not stored.
				res.Properties.Add(CreateTextBox(19264, "Medienkennung", FIELD_ID.ID, _archiv));
			}
			return res;
		}

        /// <summary>
        /// Auftraginformationen
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Order()
		{
			GroupPropertyViewModel res = new GroupPropertyViewModel();
			res.Label = Translate(19147, "Auftraginformationen");
			res.IsExpanded = true;
			if (_archiv != null)
			{
				res.Properties.Add(CreateTextBox(7134, "Kommission", FIELD_ID.COMM, _archiv));
				res.Properties.Add(CreateTextBox(7129, "Bestellnummer", FIELD_ID.ARTNO, _archiv));
				res.Properties.Add(CreateTextBox(7136, "Händler", FIELD_ID.CLIENT, _archiv));
				res.Properties.Add(CreateTextBox(7127, "Programm", FIELD_ID.PROGRAM, _archiv));
				res.Properties.Add(CreateTextBox(18008, "Bearbeiter", FIELD_ID.EMPLOYEE, _archiv));
				res.Properties.Add(CreateTextBox(18012, "Kurztext", FIELD_ID.SHORTTEXT, _archiv));
				res.Properties.Add(CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.TEXT, _archiv));
			}
			return res;
		}

        /// <summary>
        /// Farbinformationen
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Farbinfo()
		{
			GroupPropertyViewModel res = new GroupPropertyViewModel();
			res.Label = Translate(7137, "Farbinformationen");
			res.IsExpanded = true;
			if (_archiv != null)
			{
				res.Properties.Add(CreateTextBox(10052, "Info 1", FIELD_ID.COLOUR1, _archiv));
				res.Properties.Add(CreateTextBox(10053, "Info 2", FIELD_ID.COLOUR2, _archiv));
				res.Properties.Add(CreateTextBox(10054, "Info 3", FIELD_ID.COLOUR3, _archiv));
				res.Properties.Add(CreateTextBox(10055, "Info 4", FIELD_ID.COLOUR4, _archiv));
				res.Properties.Add(CreateTextBox(10056, "Info 5", FIELD_ID.COLOUR5, _archiv));
			}
			return res;
		}

        /// <summary>
        /// Zusatzinformationen
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Zusatzinformationen()
		{
			GroupPropertyViewModel res = new GroupPropertyViewModel();
			res.Label = Translate(19148, "Zusatzinformationen");
			res.IsExpanded = true;
			if (_archiv != null)
			{
				res.Properties.Add(CreateTextBox(10057, "Info 6", FIELD_ID.INFO1, _archiv));
				res.Properties.Add(CreateTextBox(10058, "Info 7", FIELD_ID.INFO2, _archiv));
				res.Properties.Add(CreateTextBox(10059, "Info 8", FIELD_ID.INFO3, _archiv));
				res.Properties.Add(CreateTextBox(10070, "Info 9", FIELD_ID.INFO4, _archiv));
				res.Properties.Add(CreateTextBox(10071, "Info 10", FIELD_ID.INFO5, _archiv));

				res.Properties.Add(CreateTextBox(10111, "Info 11", FIELD_ID.INFO6, _archiv));
				res.Properties.Add(CreateTextBox(10112, "Info 12", FIELD_ID.INFO7, _archiv));
				res.Properties.Add(CreateTextBox(10113, "Info 13", FIELD_ID.INFO8, _archiv));
				res.Properties.Add(CreateTextBox(10114, "Info 14", FIELD_ID.INFO9, _archiv));
				res.Properties.Add(CreateTextBox(10115, "Info 15", FIELD_ID.INFO10, _archiv));
			}
			return res;
		}

        /// <summary>
        /// Verlauf
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Verlauf()
		{
			GroupPropertyViewModel res = new GroupPropertyViewModel();
			res.Label = Translate(19138, "Verlauf");
			res.IsExpanded = true;
			if (_archiv != null)
			{
				// The setter delegate is still supplied even though the box is disabled. Reads
				// format the date with ToShortDateString, and writes would parse it back with
				// Convert.ToDateTime.
				TextBoxPropertyViewModel item = GetTextBoxProperty(Translate(11102, "Erstellungsdatum"), _archiv,
					delegate(IimosData order) { return GetStringValue((ICmsArchive)order, FIELD_ID.DATECREATE); },
					delegate(IimosData order, string newValue) { SetStringValue((ICmsArchive)order, FIELD_ID.DATECREATE, newValue); });
				item.SetImage(_archiv, delegate(IimosData order) { return GetImage((ICmsArchive)order, FIELD_ID.DATECREATE); });
				// Disabling is what keeps this value from being edited. Re-enabling it would make
				// Convert.ToDateTime run on user input.
				item.Enabled = false;
				res.Properties.Add(item);

				item = GetTextBoxProperty(Translate(7004, "Letzte Ändernug"), _archiv,
					delegate(IimosData order) { return GetStringValue((ICmsArchive)order, FIELD_ID.LCHANGE); },
					delegate(IimosData order, string newValue) { SetStringValue((ICmsArchive)order, FIELD_ID.LCHANGE, newValue); });
				item.SetImage(_archiv, delegate(IimosData order) { return GetImage((ICmsArchive)order, FIELD_ID.LCHANGE); });
				item.Enabled = false;
				res.Properties.Add(item);
			}
			return res;
		}

        /// <summary>
        /// Termine
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Termine()
		{
			GroupPropertyViewModel res = new GroupPropertyViewModel();
			res.Label = Translate(19149, "Termine");
			res.IsExpanded = true;
			if (_archiv != null)
			{
				res.Properties.Add(CreateTextBox(19260, "Archiviert am", FIELD_ID.ARCHDATE, _archiv));
				res.Properties.Add(CreateTextBox(7141, "Lieferdatum", FIELD_ID.DELIVERY_DATE, _archiv));
			}
			return res;
		}
    }
}
