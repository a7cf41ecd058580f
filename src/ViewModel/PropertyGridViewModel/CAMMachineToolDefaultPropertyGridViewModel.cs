using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data;
using imos.Data.Model.PXM;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// The default values of the tool attributes for one machine: one text box per tool attribute,
    /// stored per machine and attribute.
    /// </summary>
    public class CAMMachineToolDefaultPropertyGridViewModel : BasePropertyGridViewModel
    {
        private readonly string _machineName;
        private readonly List<ICamDlMachineMachiningDefaultAttrValue> _defaultValues = new List<ICamDlMachineMachiningDefaultAttrValue>();

        public CAMMachineToolDefaultPropertyGridViewModel(string machineName, string machineClass)
        {
            _machineName = machineName;
            FillPropertyGrid(machineName);
        }

        /// <summary>
        /// Every tool attribute gets a field; an attribute without a stored default starts empty.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            ObservableCollection<ICamDlMachineMachiningDefaultAttrValue> stored = new CamDlMachineMachiningDefaultAttrValueCollection(_sqlConnect, name).GetimosDataCollection();
            ObservableCollection<BasePropertyViewModel> s = new ObservableCollection<BasePropertyViewModel>();
            _defaultValues.Clear();

            foreach (ICamDlToolAttrName attrName in new CamDlToolAttrNameCollection(_sqlConnect).GetimosDataCollection())
            {
                ICamDlMachineMachiningDefaultAttrValue defaultValue = stored.FirstOrDefault(v => string.Compare(v.Attribute, attrName.Name) == 0);
                if (defaultValue == null)
                {
                    CamDlMachineMachiningDefaultAttrValue emptyValue = new CamDlMachineMachiningDefaultAttrValue(_sqlConnect);
                    emptyValue.ReadEmptyFields();
                    emptyValue.Name = name;
                    emptyValue.Attribute = attrName.Name;
                    defaultValue = emptyValue;
                }
                _defaultValues.Add(defaultValue);

                s.Add(PropertyGridHelperClass.GetTextBoxProperty(Translate(attrName.MsgNum, attrName.Name), defaultValue,
                    data => ((ICamDlMachineMachiningDefaultAttrValue)data).AttrValue,
                    (data, newValue) => ((ICamDlMachineMachiningDefaultAttrValue)data).AttrValue = newValue));
            }

            DestroyProperties();
            Properties = s;
            OnPropertyChanged(() => Properties);
        }

        /// <summary>
        /// After a change of the machine class the stored defaults of the machine are shown again;
        /// edits not yet saved are dropped.
        /// </summary>
        public void ReloadMachineToolDefaultProperty(string machineClass)
        {
            FillPropertyGrid(_machineName);
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// The stored defaults of the machine are replaced by the filled fields; empty fields are
        /// not written.
        /// </summary>
        public void Save()
        {
            SaveAs(_machineName);
        }

        public void SaveAs(string machineName)
        {
            CamDlMachineMachiningDefaultAttrValueCollection.Delete(_sqlConnect, machineName);
            foreach (ICamDlMachineMachiningDefaultAttrValue defaultValue in _defaultValues.Where(v => !string.IsNullOrEmpty(v.AttrValue)))
            {
                defaultValue.Name = machineName;
                defaultValue.Insert();
            }
            SetChange(false);
        }
    }
}
