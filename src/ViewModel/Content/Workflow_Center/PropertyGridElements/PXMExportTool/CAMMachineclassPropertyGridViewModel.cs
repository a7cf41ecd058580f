/*
 * Builds a property grid for one CAM machine class. LoadMachineclassData reads the class record
 * together with every machining type and function definition, and CreateProperties turns them into
 * two groups of check boxes. Whether a box is ticked depends on two string arrays. The caller
 * fills them from semicolon-separated text through the Fill…FeatureArray methods and reads them
 * back through the Get…FeatureString methods. The GetCheckBoxValue and SetCheckBoxValue overrides
 * map each check box to whether its name is in the matching array. Both arrays start null, so they
 * must be filled before any check box is read or written.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using imos.Data;
using imos.Data.Model.PXM;


using ElementManagerControl.Properties;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

using WPFFramework.ViewModel;
using WPFFramework.HelperClassen;



namespace ElementManagerControl.ViewModel.Content.Workflow_Center.PropertyGridElements.PXMExportTool {

  public class CAMMachineclassPropertyGridViewModel : BasePropertyGridViewModel {
    protected CamDlMachineClass _machineclass;

    private enum FIELD_ID {
      MACHINECLASS = 0
      ,MSGNUM = 1
    }
    /// <summary>
    /// Names of the machining types currently ticked; null until FillMachiningTypeFeatureArray
    /// runs.
    /// </summary>
    private string[] arrayMachiningTypeProperty; 
    /// <summary>
    /// Names of the function calls currently ticked; null until FillFunctionFeatureArray runs.
    /// </summary>
    private string[] arrayFunctionCallProperty; 
    private GroupPropertyViewModel groupFunctionCalls;
    private GroupPropertyViewModel groupMachiningtypes;
    private IEnumerable<ICamDlMachiningType> clMachingTypes;
    private IEnumerable<ICamDlFunction> clFunctionCalls;
    

    #region Construction
    public CAMMachineclassPropertyGridViewModel() {

    }

    /// <summary>
    /// Splits on ';' and drops empty entries, for example "A;;B;" becomes ["A","B"].
    /// Whitespace-only entries are kept, and a null argument throws.
    /// </summary>
    public void FillFunctionFeatureArray(string _elems) {
      arrayFunctionCallProperty = _elems.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
    }
    /// <summary>
    /// Joins the entries with a trailing separator, so ["A","B"] becomes "A;B;" and an empty array
    /// gives an empty string.
    /// </summary>
    public string GetFunctionFeatureString() {
      string _elems = string.Empty;
      foreach(string str in arrayFunctionCallProperty) {
        if(!string.IsNullOrEmpty(str)) {
          _elems += str;
          _elems += ";";
        }
      }
      return _elems;
    }

    public void FillMachiningTypeFeatureArray(string _elems) {
      arrayMachiningTypeProperty = _elems.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
    }
    public string GetMachiningTypeFeatureString() {
      string _elems = string.Empty;
      foreach(string str in arrayMachiningTypeProperty ) {
        if(!string.IsNullOrEmpty(str)) {
          _elems += str;
          _elems += ";";
        }
      }
      return _elems;
    }

    protected override void Deinitialize() {
      base.Deinitialize();
    }

    #endregion
    /// <summary>
    /// Clears DataChanged and each sub-property's IsChanged flag. The groups are null until
    /// CreateProperties has run, hence the checks.
    /// </summary>
    public void ResetChangedState() {
      DataChanged = false;
      if(groupFunctionCalls != null) {
        foreach(BasePropertyViewModel subProperty in groupFunctionCalls.Properties) {
          subProperty.IsChanged = false;
        }
      }
      if(groupMachiningtypes != null) {
        foreach(BasePropertyViewModel subProperty in groupMachiningtypes.Properties) {
          subProperty.IsChanged = false;
        }
      }
    }

    /// <summary>
    /// Creates the record lazily and calls ReadEmptyFields on it; later calls return the same
    /// instance.
    /// </summary>
    public override ImosDataBase GetMainDataBaseItem() {
      if(_machineclass == null) {
        _machineclass = new CamDlMachineClass(_sqlConnect);
        _machineclass.ReadEmptyFields();
      }
      return _machineclass;
    }

    /// <summary>
    /// Reuses any existing record object and rereads it by name. Both collections are reloaded in
    /// full on each call and are not filtered by the machine class.
    /// </summary>
    public virtual void LoadMachineclassData(string name) {

      if(_machineclass == null) {
        _machineclass = new CamDlMachineClass(_sqlConnect);
      }
      _machineclass.Read(name);

      CamDlMachiningTypeCollection coll0 = new CamDlMachiningTypeCollection(_sqlConnect);
      clMachingTypes = coll0.GetimosDataCollection();

      CamDlFunctionCollection coll1 = new CamDlFunctionCollection(_sqlConnect);
      clFunctionCalls = coll1.GetimosDataCollection();
    }

    public override void FillPropertyGrid(string name) {
      Image1 = null;
      Image2 = null;

      LoadMachineclassData(name);
      if(_machineclass != null) {
        Name = _machineclass.MachineClass;
        // The maximum name length comes from the column size of the MACHINECLASS field.
        NameMaxLength = _machineclass.GetFieldInfo("MACHINECLASS").ColumnSize;
      }

      CreateProperties();
    }

    /// <summary>
    /// The new groups are built before DestroyProperties disposes of the old set, and Properties is
    /// replaced only after that. The notifications then make the view pick up the new collection.
    /// </summary>
    public void CreateProperties() {
      ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

      FillFunctionCalls();
      // FillFunctionCalls always assigns a new group, so the Icon can be set without a null check.
      groupFunctionCalls.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
      properties.Add(groupFunctionCalls);

      FillMachiningtypes();
      groupMachiningtypes.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
      properties.Add(groupMachiningtypes);


      DestroyProperties();
      Properties = properties;

      OnPropertyChanged(() => Properties);
      OnPropertyChanged(() => PropertyGridVisible);
    }

    /// <summary>
    /// Creates a new group on each call. If no function collection was loaded, the group gets no
    /// Properties at all.
    /// </summary>
    public void FillFunctionCalls() {

      groupFunctionCalls = new GroupPropertyViewModel();
      groupFunctionCalls.Label = Translate(18508 , "Funktionsaufruf");
      groupFunctionCalls.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
      groupFunctionCalls.IsExpanded = true;

      if(clFunctionCalls != null) {

        ObservableCollection<BasePropertyViewModel> subProperties = new ObservableCollection<BasePropertyViewModel>();
        CamDlFunction camDlFunction;
        int iLocalIndex = 0;
        foreach(ICamDlFunction camDlFeatures in clFunctionCalls) {
          // Each item must be a CamDlFunction, or the cast throws InvalidCastException.
          camDlFunction = (CamDlFunction)camDlFeatures;
          // The index is the item's position within this group, counting from 0.
          subProperties.Add(CreateCheckBox(99999, camDlFunction.FunctionName, iLocalIndex, camDlFunction));
          iLocalIndex++;
        }
        // An EmptyPropertyViewModel follows the last check box.
        subProperties.Add(new EmptyPropertyViewModel());
        groupFunctionCalls.Properties = subProperties;
      }
    }

    public void FillMachiningtypes() {

      groupMachiningtypes = new GroupPropertyViewModel();
      groupMachiningtypes.Label =  Translate(1283, "Bearbeitungstypen");
      groupMachiningtypes.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
      groupMachiningtypes.IsExpanded = true;

      if(clMachingTypes != null) {
        
        ObservableCollection<BasePropertyViewModel> subProperties = new ObservableCollection<BasePropertyViewModel>();
        int iLocalIndex = 0;
        // The foreach casts each item to CamDlMachiningType, so any other implementation throws.
        foreach(CamDlMachiningType camDlMachiningType in clMachingTypes) {
          subProperties.Add(CreateCheckBox(0, camDlMachiningType.MachiningType, iLocalIndex, camDlMachiningType));
          iLocalIndex++;
        }
        subProperties.Add(new EmptyPropertyViewModel());
        groupMachiningtypes.Properties = subProperties;
      }
    }

    #region CheckBox Util
    /// <summary>
    /// The type argument is not used. Matching is exact and case-sensitive, a null array throws,
    /// and data other than a machining type or function throws NotSupportedException.
    /// </summary>
    protected override bool GetCheckBoxValue<T>(IimosData fields, T type) {
      bool retVal  = false;
      if(fields is CamDlMachiningType) {
        ICamDlMachiningType _clMachiningType = fields as ICamDlMachiningType;
        if(arrayMachiningTypeProperty.Contains<string>(_clMachiningType.MachiningType)) {
          retVal = true;
        }
      } else if (fields is CamDlFunction) {
        ICamDlFunction _clFunction = fields as ICamDlFunction;
        if(arrayFunctionCallProperty.Contains<string>(_clFunction.FunctionName)) {
          retVal = true;
        }
      } else {
        throw new NotSupportedException();
      }
      return retVal;
    }

    /// <summary>
    /// Ticking appends the name only if it is absent, so ["A","B"] plus "C" gives ["A","B","C"] and
    /// a duplicate changes nothing. Unticking removes the first occurrence by index, so removing
    /// "B" finds index 1 and leaves ["A","C"].
    /// </summary>
    protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue) {

      if(fields is CamDlMachiningType) {
        ICamDlMachiningType _clMachiningType = fields as ICamDlMachiningType;

        if(newValue) {
          if(Array.IndexOf<string>(arrayMachiningTypeProperty, _clMachiningType.MachiningType) == -1) {
            // The new array is one slot longer, and the last slot takes the new name.
            int _iLength = arrayMachiningTypeProperty.Length + 1;
            string[] _tmpArray = new string[_iLength];
            for(int ix = 0; ix < arrayMachiningTypeProperty.Length; ix++) {
              _tmpArray[ix] = arrayMachiningTypeProperty[ix];
            }
            _tmpArray[_iLength - 1] = _clMachiningType.MachiningType;
            arrayMachiningTypeProperty = _tmpArray;
          }
        } else {
          int numIndex = Array.IndexOf<string>(arrayMachiningTypeProperty, _clMachiningType.MachiningType);
          if(numIndex >= 0) {
            // Only the element at numIndex is filtered out, so any later duplicate of the same
            // name stays in the array.
            this.arrayMachiningTypeProperty = arrayMachiningTypeProperty.Where((source, index) => index != numIndex).ToArray<string>();
          }
        }
      } else if ( fields is CamDlFunction) {
        ICamDlFunction _clFunction = fields as ICamDlFunction;
        if(newValue) {
          if(Array.IndexOf<string>(arrayFunctionCallProperty, _clFunction.FunctionName) == -1) {
            int _iLength = arrayFunctionCallProperty.Length + 1;
            string[] _tmpArray = new string[_iLength];
            for(int ix = 0; ix < arrayFunctionCallProperty.Length; ix++) {
              _tmpArray[ix] = arrayFunctionCallProperty[ix];
            }
            _tmpArray[_iLength - 1] = _clFunction.FunctionName;
            arrayFunctionCallProperty = _tmpArray;
          }
        } else {
          int numIndex = Array.IndexOf<string>(arrayFunctionCallProperty, _clFunction.FunctionName);
          if(numIndex >= 0) {
            this.arrayFunctionCallProperty = arrayFunctionCallProperty.Where((source, index) => index != numIndex).ToArray<string>();
          }
        }
      } else {
        throw new NotSupportedException();
      }
    }
    #endregion
  }
}
