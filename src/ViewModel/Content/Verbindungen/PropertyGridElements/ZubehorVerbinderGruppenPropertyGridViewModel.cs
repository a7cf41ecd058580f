/*
 * Wraps a ZubehorVerbinderPropertyGridViewModel as the snap-in of an expandable group labelled
 * "Verbinder", and forwards enabling, change tracking, update, save-as, disposal and copy/paste to
 * it. The group's New button expands the group and asks the snap-in to add a connector.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Connections;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public class ZubehorVerbinderGruppenPropertyGridViewModel : GroupWithUserControlPropertyViewModel
    {
        private string _str_ConnImgPath;

        private ZubehorVerbinderPropertyGridViewModel _collection;

        /// <summary>
        /// Uses _collection without a null check; the constructor always sets it.
        /// </summary>
        protected override void SetEnabled(bool value)
        {
            _isEnabled = value;
            _collection.SetEnabled(value);
            OnPropertyChanged(() => Enabled);
        }
        public ZubehorVerbinderGruppenPropertyGridViewModel(string name, string str_ConnImgPath,
            ObservableCollection<IConnSelTree> _acl_ConnSelTree)
        {
            _str_ConnImgPath = str_ConnImgPath;
            Label = Translate(1276, "Verbinder");
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            OnNewButtonClick += NewButtonClickMethod;
            // The snap-in receives the name, image path and selection tree and becomes the group's
            // SnapIn content.
            _collection = new ZubehorVerbinderPropertyGridViewModel(name, _str_ConnImgPath, _acl_ConnSelTree);
            SnapIn = _collection;
            IsExpanded = false;
            _isEnabled = true;
        }
        protected override void Deinitialize()
        {
            if(_collection != null)
            {
                _collection.Dispose();
            }
            base.Deinitialize();
        }
        protected override bool GetDataChanged()
        {
            bool result = base.GetDataChanged();
            if(_collection != null)
            {
                // When the snap-in exists, its DataChanged alone decides the result; the base
                // value counts only when there is no snap-in.
                result = _collection.DataChanged;
            }
            return result;
        }
        private void NewButtonClickMethod(object sender, EventArgs e)
        {
            if (_collection != null)
            {
                IsExpanded = true;
                _collection.AddNewVerbinder();
            }
        }
        public void Update()
        {
            if(_collection != null)
            {
                _collection.Update();
                // After the snap-in has written its data, the change flags are cleared through
                // SetChange.
                SetChange(false);
            }
        }
        public void SaveAs(string newname)
        {
            if (_collection != null)
            {
                // The snap-in saves under the new name, and the change flags are cleared
                // afterwards, the same as in Update.
                _collection.SaveAs(newname);
                SetChange(false);
            }
        }
        protected override void SetChange(bool changed)
        {
            if (_collection != null)
            {
                _collection.SetChange(false);
            }
        }
        /// <summary>
        /// Called to get a object connected to View of given ViewModel that will be copied into registry for paste
        /// or null if is not supported
        /// </summary>
        /// <returns></returns>
        public override object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionary(_collection);
        }

        /// <summary>
        /// Try to set  object connected to View of given ViewModel past from registry if it could be pasted
        /// </summary>
        /// <param name="value"></param>
        public override void SetCopyPasteValue(object value)
        {
            // A value that is not a Dictionary<string, object> reaches SetCopyPasteValues as null.
            CopyPasteFunctionality.SetCopyPasteValues(value as Dictionary<string, object>, _collection);
        }
    }
}
