/*
 * Holds a combo box of display strings backed by a parallel list of related data records; choosing
 * an index makes the record at the same position the current Data. A button command raises
 * OnButtonClick for the hosting code, and the element never reports changed data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class DbRelComboBoxPropertyViewModel : BasePropertyViewModel
    {
        private ImosDataBase _data;

        private List<ImosDataBase> _acl_Data = new List<ImosDataBase>();

        public List<string> Items
        {
            get;
            set;
        }

        public event EventHandler OnButtonClick;

        private int _selectedIndex = -1;
        public string _selectedItem;
        private int _maxLength;
        private RelayCommand _buttonClicked;

        public ImosDataBase Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public List<ImosDataBase> RelatedSubData
        {
            get { return _acl_Data; }
            set { _acl_Data = value; }
        }
        public Func<IimosData, int> GetLength;

        public DbRelComboBoxPropertyViewModel()
            : base()
        {
            Items = new List<string>();
        }

        /// <summary>
        /// Always false, so this element never counts toward the grid's change state.
        /// </summary>
        protected override bool GetDataChanged()
        {
            return false;
        }

        /// <summary>
        /// Each read of the brush first calls SetChange(false), then returns the base colour.
        /// </summary>
        public override Brush BackgroundColor
        {
            get
            {
                SetChange(false);

                return base.BackgroundColor;
            }
        }

        public string SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                OnPropertyChanged(() => SelectedItem);


            }
        }
        /// <summary>
        /// Items and RelatedSubData are matched by position; an index of -1 or past the end sets
        /// Data to null through ElementAtOrDefault.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;

                if (RelatedSubData != null)
                {
                    Data = RelatedSubData.ElementAtOrDefault(_selectedIndex);
                }

            }
        }
        public int MaxLength
        {
            get
            {
                if (GetLength != null)
                    return GetLength(ImosData);

                return _maxLength;
            }
            set
            {
                _maxLength = value;
            }
        }
        /// <summary>
        /// Created on first access and added to Commands only that once.
        /// </summary>
        public RelayCommand ButtonClicked
        {
            get
            {
                if (_buttonClicked == null)
                {
                    _buttonClicked = new RelayCommand(this.ButtonClickedMethod);
                    this.Commands.Add(_buttonClicked);
                }
                return _buttonClicked;
            }
        }
        private void ButtonClickedMethod(object param)
        {
            if (OnButtonClick != null)
            {
                OnButtonClick(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// A null selection yields an empty string.
        /// </summary>
        protected virtual string GetPrinzipName()
        {
            return (SelectedItem == null ? string.Empty : SelectedItem);
        }
    }
}
