/*
 * Keeps the editable rows of info values stored under one name and decides which attribute names
 * each row may offer. The constructor loads every attribute name, then reads the rows whose NAME
 * matches, and wraps each row in an item view model. Each row's choices are its own attribute plus
 * any attribute that no other row uses. Attribute events from the rows and removals of rows
 * recompute those choices. SaveAll rewrites the stored set under the current name, and SaveAs
 * writes the rows under another name.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using imos.Data;
using ElementManagerControl.Services;
using ElementManagerControl.Services.Message;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
	public class FertigungsprinzipienInfoCollectionGridViewModel : BasePropertyGridViewModel
	{
		#region Fields

		private ObservableCollection<FertigungsprinzipienInfoItemViewModel> _infoItemCollection =
			new ObservableCollection<FertigungsprinzipienInfoItemViewModel>();

		private ObservableCollection<IIdentAttrName> _attributeCollection = new ObservableCollection<IIdentAttrName>();

		private bool _enabled;
		/// <summary>
		/// This is the name whose rows are loaded, and it is set only in the constructor, so
		/// SaveAll always deletes and rewrites this set.
		/// </summary>
		private string _infoItemName = string.Empty;

		#endregion

		#region Properties

		public ObservableCollection<FertigungsprinzipienInfoItemViewModel> InfoItemCollection
		{
			get
			{
				return _infoItemCollection;
			}
			set
			{
				_infoItemCollection = value;
			}
		}

		public ObservableCollection<IIdentAttrName> AttributeCollection
		{
			get
			{
				return _attributeCollection;
			}
			set
			{
				_attributeCollection = value;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// The attribute names must be loaded before FillPropertyGrid, because the filter for each
		/// row's choices reads _attributeCollection.
		/// </summary>
		public FertigungsprinzipienInfoCollectionGridViewModel( string workflowName )
		{
			_infoItemName = workflowName;
			_enabled = true;

			LoadAttributeCollection();

			FillPropertyGrid( _infoItemName );
			// The handler is attached after the fill, so the Clear and Add calls during loading
			// reach no handler here.
			_infoItemCollection.CollectionChanged += InfoItemCollectionChanged;

			// The receiver is registered only when a broker exists, which matches the guarded
			// removal in Deinitialize.
			if( _messageBroker != null )
			{
				_messageBroker.AddReceiver<IAttributeComboBoxLostFocusMessage>( OnAttributeComboBoxLostFocus );
			}
		}

		protected override void Deinitialize()
		{
			foreach( var infoItem in _infoItemCollection )
			{
				infoItem.OnInsertAttribute -= InfoItem_OnInsertAttribute;
				infoItem.OnSelectedAttribute -= InfoItem_OnSelectAttribute;
				infoItem.OnRemoveAttributeFromList -= InfoItem_OnRemoveAttributeFromList;
			}

			if( _messageBroker != null )
			{
				_messageBroker.RemoveReceiver<IAttributeComboBoxLostFocusMessage>( OnAttributeComboBoxLostFocus );
			}

			base.Deinitialize();
		}

		#endregion

		#region Methode overrides

		public void SetEnabled( bool value )
		{
			_enabled = value;
			OnPropertyChanged( ( ) => Enabled );
		}

		public bool Enabled
		{
			get
			{
				return _enabled;
			}
		}

		public override ImosDataBase GetMainDataBaseItem()
		{
			return null;
		}

		#endregion

		/// <summary>
		/// Only removals are handled: the removed row's handlers are detached, the grid is marked
		/// changed, and its attribute is released to the remaining rows' choices. Add and Reset
		/// actions are ignored.
		/// </summary>
		private void InfoItemCollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
		{
			if( e != null )
			{
				switch( e.Action )
				{
					case NotifyCollectionChangedAction.Remove:
						if( e.OldItems != null )
						{
							foreach( FertigungsprinzipienInfoItemViewModel infoItem in e.OldItems )
							{
								infoItem.OnInsertAttribute -= InfoItem_OnInsertAttribute;
								infoItem.OnSelectedAttribute -= InfoItem_OnSelectAttribute;
								infoItem.OnRemoveAttributeFromList -= InfoItem_OnRemoveAttributeFromList;
							}
						}

						DataChanged = true;
						UpdateAttributeList();
						break;
				}
			}
		}

		/// <summary>
		/// Example: the stored rows use A and B, and the known names are A, B and C. The row for A
		/// then offers A and C, and the row for B offers B and C.
		/// </summary>
		public override void FillPropertyGrid( string name )
		{
			_infoItemCollection.Clear();
			// The nested All check below walks this fixed copy, not the sequence returned by the
			// query.
			var itemCollection = new ObservableCollection<IIdentAttrValue>( LoadInfoCollectionSQL( name ) );

			FertigungsprinzipienInfoItemViewModel identInfoVM = null;

			foreach( IdentAttrValue item in itemCollection )
			{
				var availableItemCollection = new ObservableCollection<IIdentAttrName>( _attributeCollection
					.Where( attrItem => attrItem.Attribute == item.Attribute || itemCollection.All( 
						identAttrValueItem => identAttrValueItem.Attribute != attrItem.Attribute ) ) );

				identInfoVM = new FertigungsprinzipienInfoItemViewModel( item, availableItemCollection, _sqlConnect );
				identInfoVM.OnInsertAttribute += InfoItem_OnInsertAttribute;
				identInfoVM.OnSelectedAttribute += InfoItem_OnSelectAttribute;
				identInfoVM.OnRemoveAttributeFromList += InfoItem_OnRemoveAttributeFromList;
				identInfoVM.OnAddNewRow += OnAddNewRowMethod;
				identInfoVM.OnRemoveRow += OnRemoveRowMethod;
				_infoItemCollection.Add( identInfoVM );
			}
		}
		#region EventHandler

		private void OnRemoveRowMethod( object sender, EventArgs e )
		{
			// Removing the row raises the Remove action, and InfoItemCollectionChanged then sets
			// DataChanged and refreshes the choices.
			_infoItemCollection.Remove(sender as FertigungsprinzipienInfoItemViewModel);
			OnPropertyChanged( ( ) => InfoItemCollection );
		}

		private void OnAddNewRowMethod( object sender, EventArgs e )
		{
			AddNewStep();
		}

		private void InfoItem_OnInsertAttribute( string newElement )
		{
			UpdateAttributeList();
		}

		private void InfoItem_OnSelectAttribute( string attribute )
		{
			UpdateAttributeList();
		}

		private void InfoItem_OnRemoveAttributeFromList( string attribute )
		{
		}

		/// <summary>
		/// The names are reloaded first. Each row is then given its own selected attribute plus
		/// every attribute no row has selected, matched by SelectedAttribute.Key. A row with
		/// nothing selected gets only the free names.
		/// </summary>
		private void UpdateAttributeList()
		{
			LoadAttributeCollection();

			foreach( var elem in InfoItemCollection )
			{
				var availableAttributes = new List<IIdentAttrName>( _attributeCollection
					.Where( attrItem => ( elem.SelectedAttribute != null && attrItem.Attribute == elem.SelectedAttribute.Key )
						|| _infoItemCollection.All( identInfoVM => identInfoVM.SelectedAttribute == null || identInfoVM.SelectedAttribute.Key != attrItem.Attribute ) ) );

				elem.SetAttributeList( availableAttributes );
			}
		}

		public void OnAttributeComboBoxLostFocus( IAttributeComboBoxLostFocusMessage message )
		{
		}

		#endregion

		#region SQL

		private void LoadAttributeCollection()
		{
			var tempName = new IdentAttrNameCollection( _sqlConnect );
			// Each call replaces the collection instance rather than refilling the old one.
			_attributeCollection = tempName.GetimosDataCollection();
		}

		private IEnumerable<IIdentAttrValue> LoadInfoCollectionSQL( string identName )
		{
			IdentAttrValueCollection attrValueColl = new IdentAttrValueCollection( _sqlConnect );

			// There is a single condition: the rows whose NAME equals identName.
			var whereClause = new WhereTemplate[1]
			{
					new WhereTemplate() { ID = "NAME", Value = identName, condition = WhereCondition.AND }
			};

			return attrValueColl.GetimosDataCollection( whereClause );
		}

		public void SaveAll()
		{
			// Deleting every stored row for the name before writing the current rows also removes
			// rows the user deleted. Reversing the order would erase the rows just saved.
			IdentAttrValue.Delete( _sqlConnect, _infoItemName );
			foreach( var infoItem in _infoItemCollection )
			{
				infoItem.SaveAll( _infoItemName );
			}
			DataChanged = false;
		}

		public void SaveAs( string newName )
		{
			// No delete is made under newName first, and _infoItemName stays unchanged, so a later
			// SaveAll still targets the original name.
			foreach( var info in _infoItemCollection )
			{
				info.SavaAs( newName );
			}

			DataChanged = false;
		}

		#endregion

		#region Methodes

		/// <summary>
		/// Reports a change as soon as any row has one, or DataChanged has been set, as a removal
		/// does.
		/// </summary>
		protected override bool GetDataChanged()
		{
			// The base flag covers removals, and each row's own flag covers edits to that row.
			bool dataChanged = base.GetDataChanged();
			foreach( var infoItem in InfoItemCollection )
			{
				if( infoItem.DataChanged )
				{
					dataChanged = true;
					break;
				}
			}

			return dataChanged;
		}
		/// <summary>
		/// A new row starts from empty fields with a placeholder attribute text under the current
		/// name. Its choices are only the names no row has selected yet.
		/// </summary>
		public void AddNewStep()
		{
			var identAttrValue = new IdentAttrValue( _sqlConnect );
			identAttrValue.ReadEmptyFields();
			identAttrValue.Attribute = Translate( 19710, "neue Info" );
			identAttrValue.Name = _infoItemName;

			var freeAttrNames = new ObservableCollection<IIdentAttrName>( _attributeCollection
				.Where( attrItem => _infoItemCollection.All( identInfoVM => identInfoVM.SelectedAttribute == null || identInfoVM.SelectedAttribute.Key != attrItem.Attribute ) ) );

			var newInfoItemVM = new FertigungsprinzipienInfoItemViewModel( identAttrValue, freeAttrNames, _sqlConnect );
			newInfoItemVM.OnInsertAttribute += InfoItem_OnInsertAttribute;
			newInfoItemVM.OnSelectedAttribute += InfoItem_OnSelectAttribute;
			newInfoItemVM.OnRemoveAttributeFromList += InfoItem_OnRemoveAttributeFromList;
			newInfoItemVM.OnAddNewRow += OnAddNewRowMethod;
			newInfoItemVM.OnRemoveRow += OnRemoveRowMethod;

			_infoItemCollection.Add( newInfoItemVM );
			OnPropertyChanged( ( ) => InfoItemCollection );
		}
		#endregion
	}
}
