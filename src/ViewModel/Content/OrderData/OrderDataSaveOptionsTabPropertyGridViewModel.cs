using EnumShare;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using System;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.OrderData
{
    /// <summary>
    /// Property grid for the save options of an order; GetMainDataBaseItem returns null, so every
    /// value lives in the private fields below rather than in a data item.
    /// </summary>
    public class OrderDataSaveOptionsTabPropertyGridViewModel : BasePropertyGridViewModel
    {
        private IimosDataList _dataList = null;
        private IimosFavoriteList _favouriteList = null;

        private enum FIELD_ID { ORDERNAME, OPTION_BOM, OPTION_CNC, OPTION_PICTURES, OPTION_CALC, OPTION_BASKET,OPTION_CUT,OPTION_DOCMAN,OPTION_BARCODE,OPTION_GLTF };
        private TextBoxPropertyViewModel _ordernameTextBox;

        /// <summary>
        /// Option state: the int options hold 1 for checked and 0 for unchecked after any checkbox
        /// edit, while the two strings hold favorite keys.
        /// </summary>
        private string SaveName = string.Empty;
        private int iOptionBOM = 0;
        private int iOptionCNC = 0;
        private int iOptionPIC = 0;
        private int iOptionCALC = 0;
        private int iOptionBasket = 0;
        private int iOptionCut = 0;
        private string DocManPrinciple = string.Empty;
        private string SaveBarCodePrinzip = string.Empty;
        private int iOptionGLTF = 0;

        /// <summary>
        /// Copied from the constructor argument and applied to the order-name textbox each time
        /// CreateProperties runs.
        /// </summary>
        private bool _isOrderNameEnabled = true;

        /// <summary>
        /// Lazily cached result of the dev-level check; it stays null while the IDevLevel service
        /// cannot be resolved, so the lookup is retried on the next access and false is returned
        /// meanwhile.
        /// </summary>
        private bool? _isDevLevelBarcodePrinciple;
        protected bool IsDevLevelBarcodePrinciple
        {
            get
            {
                if (!_isDevLevelBarcodePrinciple.HasValue)
                {
                    WPFFramework.HelperClassen.IDevLevel devLevelService = null;
                    if (imos.MVVMHelper.ServiceLocator.TryResolve(out devLevelService))
                        _isDevLevelBarcodePrinciple = devLevelService.IsDevLevelBiggerOrEqual(999);
                }

                return _isDevLevelBarcodePrinciple.GetValueOrDefault(false);
            }
        }

        /// <summary>
        /// Same lazy cache as the barcode check, with its own threshold; it decides whether the
        /// GLTF checkbox is added.
        /// </summary>
        private bool? _isDevLevelSaveGLTF;
        protected bool IsDevLevelSaveGLTF
        {
            get
            {
                if (!_isDevLevelSaveGLTF.HasValue)
                {
                    WPFFramework.HelperClassen.IDevLevel devLevelService = null;
                    if (imos.MVVMHelper.ServiceLocator.TryResolve(out devLevelService))
                        _isDevLevelSaveGLTF = devLevelService.IsDevLevelBiggerOrEqual(1002);
                }

                return _isDevLevelSaveGLTF.GetValueOrDefault(false);
            }
        }

        /// <summary>
        /// Resolves the data and favorite lists and disables the base name field; an exception is
        /// logged and swallowed, leaving later fields at their defaults.
        /// </summary>
        public OrderDataSaveOptionsTabPropertyGridViewModel(bool bEnableOrderName)
        {
            try
            {
                imos.MVVMHelper.ServiceLocator.TryResolve(out _dataList);
                imos.MVVMHelper.ServiceLocator.TryResolve(out _favouriteList);
                NameEnabled = false;
                _isOrderNameEnabled = bEnableOrderName;
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.ierror, imos.Base.SeverityE.Fatal, "OrderDataSaveOptionsTabPropertyGridViewModel() Error:" + ex.ToString());
            }
        }

        protected override void Deinitialize()
        {
            RemoveMessageMethodsFromMessageBroker();
            base.Deinitialize();
        }

        /// <summary>
        /// This override only clears the images and builds no properties; callers use the
        /// ten-argument overload to populate the grid.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;
        }
        /// <summary>
        /// Assigns every field before CreateProperties, because the grid's value getters answer
        /// from these fields when the controls are built.
        /// </summary>
        public void FillPropertyGrid(string savename, int iOptBOM, int iOptCNC, int iOptPic, int iOptCalc, int iOptBasket,int iOptCut, string strDocMan, string strBarcode,int iOptGLTF)
        {
            try
            {
                Image1 = null;
                Image2 = null;

                // Matches the 30 returned by GetStringLength for ORDERNAME.
                NameMaxLength = 30;

                SaveName = savename;
                DocManPrinciple = strDocMan;
                SaveBarCodePrinzip = strBarcode;
                iOptionBOM = iOptBOM;
                iOptionCNC = iOptCNC;
                iOptionPIC = iOptPic;
                iOptionCALC = iOptCalc;
                iOptionBasket = iOptBasket;
                iOptionCut = iOptCut;
                iOptionGLTF = iOptGLTF;

                CreateProperties();

            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.ierror, imos.Base.SeverityE.Fatal, "OrderDataSaveOptionsTabPropertyGridViewModel.FillPropertyGrid Error:" + ex.ToString());
            }
        }

        public void EnableReceiver()
        {
            AddMessageMethodsToMessageBroker();
        }

        public void DisableReceiver()
        {
            RemoveMessageMethodsFromMessageBroker();
        }
        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }
        /// <summary>
        /// Builds the flag set only from options equal to exactly 1. For example, BOM = 1 and GLTF
        /// = 1 with all others 0 gives SaveBOM | SaveGLTF cast to uint. The DocMan and barcode keys
        /// are not part of the flags and are read through their own getters.
        /// </summary>
        public uint GetSaveOptions()
        {
            SaveOrderDlgFlags flags = SaveOrderDlgFlags.None;
            if (iOptionBOM==1)
                flags |= SaveOrderDlgFlags.SaveBOM;
            if(iOptionCNC==1)
                flags |= SaveOrderDlgFlags.SaveCNC;
            if(iOptionPIC==1)
                flags |= SaveOrderDlgFlags.SavePic;
            if(iOptionCALC==1)
                flags |= SaveOrderDlgFlags.SaveCalc;
            if(iOptionBasket==1)
                flags |= SaveOrderDlgFlags.SaveBasket;
            if(iOptionCut==1)
                flags |= SaveOrderDlgFlags.SaveCutProzessDatenuebergabe;
            if (iOptionGLTF == 1)
                flags |= SaveOrderDlgFlags.SaveGLTF;

            return (uint)flags;
        }
        public string GetSaveDocManPrinciple()
        {
            return DocManPrinciple;
        }
        public string GetSaveBarcodePrinciple()
        {
            return SaveBarCodePrinzip;
        }
        public string GetSaveOrderName()
        {
            return SaveName;
        }

        /// <summary>
        /// Builds a fresh collection first and destroys the old properties only afterwards. It then
        /// raises change notifications for Properties and PropertyGridVisible so the view rebinds.
        /// </summary>
        public void CreateProperties()
        {
            var properties = new System.Collections.ObjectModel.ObservableCollection<BasePropertyViewModel>();

            var groupOrderName = FillOrderNameProperties();
            groupOrderName.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
            properties.Add(groupOrderName);

            var groupSaveOptions = FillSaveOptionsProperties();
            groupSaveOptions.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
            properties.Add(groupSaveOptions);


            DestroyProperties();
            Properties = properties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Group holding only the order-name textbox; its Enabled state comes from the constructor
        /// flag.
        /// </summary>
        private GroupPropertyViewModel FillOrderNameProperties()
        {
            var propertiesViewModel = new GroupPropertyViewModel
            {
                Label = Translate(5538, "Auftragsname"),
                Image = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE),
                IsExpanded = true
            };
            _ordernameTextBox = CreateTextBox(5538, "Auftragsname", FIELD_ID.ORDERNAME);
            _ordernameTextBox.Enabled = _isOrderNameEnabled;
            propertiesViewModel.Properties.Add(_ordernameTextBox);

            return propertiesViewModel;
        }

        /// <summary>
        /// Adds the six checkboxes and the Document Manager combo unconditionally. The barcode
        /// combo and the GLTF checkbox are added only when the matching dev-level check passes. An
        /// empty entry always closes the group.
        /// </summary>
        private GroupPropertyViewModel FillSaveOptionsProperties()
        {
            var propertiesViewModel = new GroupPropertyViewModel();
            propertiesViewModel.Label = Translate(6725, "Eigenschaften");
            propertiesViewModel.Image = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
            propertiesViewModel.IsExpanded = true;

            propertiesViewModel.Properties.Add(CreateCheckBox(6195, "Stückliste", FIELD_ID.OPTION_BOM));
            propertiesViewModel.Properties.Add(CreateCheckBox(4870, "CNC - Daten erzeugen. (CAM iX)", FIELD_ID.OPTION_CNC));
            propertiesViewModel.Properties.Add(CreateCheckBox(7939, "Bauteilgrafiken", FIELD_ID.OPTION_PICTURES));
            propertiesViewModel.Properties.Add(CreateCheckBox(9805, "Kalkulation", FIELD_ID.OPTION_CALC));
            propertiesViewModel.Properties.Add(CreateCheckBox(9814, "Warenkorb erzeugen", FIELD_ID.OPTION_BASKET));
            propertiesViewModel.Properties.Add(CreateCheckBox(9815, "Prozessdatenübergabe", FIELD_ID.OPTION_CUT));
            propertiesViewModel.Properties.Add(CreateFavoriteEditableComboBox(6001, "Document Manager", FIELD_ID.OPTION_DOCMAN, FavoriteListType.FOLDER_DOCMANPRINCIPLE, true));
            if (IsDevLevelBarcodePrinciple)
                propertiesViewModel.Properties.Add(CreateFavoriteEditableComboBox(24225, "Barcodes", FIELD_ID.OPTION_BARCODE, FavoriteListType.GDT_BARCODE, true));
            if (IsDevLevelSaveGLTF)
                propertiesViewModel.Properties.Add(CreateCheckBox(24264, "iXShare Daten erzeugen", FIELD_ID.OPTION_GLTF));
            propertiesViewModel.Properties.Add(new EmptyPropertyViewModel());

            return propertiesViewModel;
        }



        /// <summary>
        /// Returns the stored string for the three text-like fields and an empty string for any
        /// other FIELD_ID.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            var value = string.Empty;

            switch (fieldId.Value)
            {

                case FIELD_ID.ORDERNAME: value = SaveName;  break;
                case FIELD_ID.OPTION_DOCMAN: value = DocManPrinciple; break;
                case FIELD_ID.OPTION_BARCODE: value = SaveBarCodePrinzip; break;
            }

            return value;
        }



        /// <summary>
        /// A result of -1 is returned for every field except ORDERNAME, which is capped at 30
        /// characters.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            int result = -1;

            FIELD_ID? fieldId = type as FIELD_ID?;
            switch (fieldId.Value)
            {
                case FIELD_ID.ORDERNAME: result = 30; break;
            }

            return result;
        }

        /// <summary>
        /// Any nonzero option reads as checked, so a value of 2 shows as ticked here.
        /// GetSaveOptions still ignores that 2 until a checkbox edit rewrites it as 1.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            bool value = false;

            switch (fieldId.Value)
            {

                case FIELD_ID.OPTION_BOM: value = (iOptionBOM == 0 ? false : true); break;
                case FIELD_ID.OPTION_CNC: value = (iOptionCNC  == 0 ? false : true); break;
                case FIELD_ID.OPTION_PICTURES: value = (iOptionPIC  == 0 ? false : true); break;
                case FIELD_ID.OPTION_CALC: value = (iOptionCALC  == 0 ? false : true); break;
                case FIELD_ID.OPTION_BASKET: value = (iOptionBasket  == 0 ? false : true); break;
                case FIELD_ID.OPTION_CUT: value = (iOptionCut  == 0 ? false : true); break;
                case FIELD_ID.OPTION_GLTF: value = (iOptionGLTF == 0 ? false : true); break;

            }

            return value;
        }

        /// <summary>
        /// Returns null when type is not a FIELD_ID or is not one of the two combo fields.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            object value = null;

            if (fieldId.HasValue)
            {
                switch (fieldId)
                {
                    case FIELD_ID.OPTION_DOCMAN:
                        value = DocManPrinciple;
                        break;
                    case FIELD_ID.OPTION_BARCODE:
                        value = SaveBarCodePrinzip;
                        break;
                    
                }
            }

            return value;
        }

        /// <summary>
        /// A type that is not a FIELD_ID raises NotSupportedException. A FIELD_ID outside the three
        /// string fields is silently ignored.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue)
            {
                throw new NotSupportedException();
            }

            switch (fieldId)
            {
                case FIELD_ID.ORDERNAME:
                    SaveName = newValue;
                    break;
                case FIELD_ID.OPTION_DOCMAN:
                    DocManPrinciple = newValue;
                    break;
                case FIELD_ID.OPTION_BARCODE:
                    SaveBarCodePrinzip = newValue;
                     break;
            }
        }

        /// <summary>
        /// Normalises the checkbox state to 1 or 0, which is the form GetSaveOptions tests for.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;

            switch (fieldId.Value)
            {
                case FIELD_ID.OPTION_BOM:
                    iOptionBOM = (newValue)?1:0 ;
                    break;
                case FIELD_ID.OPTION_CNC:
                    iOptionCNC = (newValue) ? 1 : 0;
                    break;
                case FIELD_ID.OPTION_PICTURES:
                    iOptionPIC = (newValue) ? 1 : 0;
                    break;
                case FIELD_ID.OPTION_CALC:
                    iOptionCALC = (newValue) ? 1 : 0;
                    break;
                case FIELD_ID.OPTION_BASKET:
                    iOptionBasket = (newValue) ? 1 : 0;
                    break;
                case FIELD_ID.OPTION_CUT:
                    iOptionCut = (newValue) ? 1 : 0;
                    break;
                case FIELD_ID.OPTION_GLTF:
                    iOptionGLTF = (newValue) ? 1 : 0;
                    break;
            }
        }

        /// <summary>
        /// A null element clears the field to an empty string; otherwise the element's Key, not its
        /// display text, is stored.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue)
            {
                throw new NotSupportedException();
            }

            string newkey = string.Empty;
            if (newValue == null)
            {
                newkey = string.Empty;
            }
            else
            {
                newkey = newValue.Key;
            }

            switch (fieldId)
            {
                case FIELD_ID.OPTION_DOCMAN:
                    DocManPrinciple = newkey;
                    break;
                case FIELD_ID.OPTION_BARCODE:
                    SaveBarCodePrinzip = newkey;
                    break;
                
            }
        }

        /// <summary>
        /// Acts only for a FavoriteComboBoxPropertyViewModel sender and only when the resolved API
        /// service is an imosAPIAutoCadInterface. The current value is passed by ref together with
        /// the favorite type and the window handle. The key that comes back is written into the
        /// combo only when the call returns OK.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            FavoriteComboBoxPropertyViewModel comboPropertyViewModel = sender as FavoriteComboBoxPropertyViewModel;
            if (comboPropertyViewModel != null)
            {
                WPFFramework.Services.IimosAPIInterface apiService;
                if (imos.MVVMHelper.ServiceLocator.TryResolve(out apiService))
                {
                    if (apiService is WPFFramework.Services.imosAPIAutoCadInterface)
                    {
                        string favKey = comboPropertyViewModel.Value;
                        int iRet = apiService.ShowElementManagerWithFavoriteItem(ref favKey, (int)comboPropertyViewModel.FavoriteType, UIDispatcher.WindowHandle);
                        if (iRet == (int)WPFFramework.ReturnValues.ImosApiReturn.OK)
                        {
                            comboPropertyViewModel.SetValueByString(favKey);
                        }
                    }
                }
            }
        }
    }
}
