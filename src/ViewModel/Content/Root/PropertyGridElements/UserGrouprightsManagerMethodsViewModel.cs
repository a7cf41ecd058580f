/*
 * Shows and saves a user group's manager-method permissions as one group in a property grid. The
 * group view model holds a single grid view model as its only entry in Properties. It forwards
 * change tracking and saving to that grid, and ReloadMethods replaces the grid with a new one. The
 * grid fetches the permissions with a JSON request and sends every item back in one JSON message.
 * Items form a tree: Visibility cascades down to children, and change flags are combined from the
 * children or pushed down to them.
 */
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System;
using System.Collections.ObjectModel;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class UserGrouprightsManagerMethodsViewModel : GroupPropertyViewModel
    {
        /// <summary>
        /// The only entry in Properties; it is null only briefly inside ReloadMethods, which is why
        /// the change and save members check it.
        /// </summary>
        private UserGrouprightsManagerMethodsGridViewModel _propetiesGrid = null;
        private IUsersGroupPrinciple _usergroup;

        public UserGrouprightsManagerMethodsViewModel(IUsersGroupPrinciple usergroup)
        {
            Label = Translate(7317, "Methoden");
            Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            _usergroup = usergroup;
            _propetiesGrid = new UserGrouprightsManagerMethodsGridViewModel(_usergroup);
            Properties.Add(_propetiesGrid);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }
        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        #region Functions
        /// <summary>
        /// Runs two UPDATEs on rows of this user group whose PROPERTY is 0: the first sets
        /// VISIBILITY to 1, the second sets SEQUENCENUM to 0. If ISQLConnect cannot be resolved,
        /// nothing happens. The loaded grid is not refreshed here, so callers use ReloadMethods to
        /// show the new state.
        /// </summary>
        public void ResetAllMethods()
        {
            ISQLConnect executer = null;
            if (ServiceLocator.TryResolve<ISQLConnect>(out executer))
            {
                try
                {
                    executer.GetUpdateCommand("USERSGROUPMANAGERATTRVISIBILITY",
                                               new[] {
                                                   new ParameterTemplate { ID = "VISIBILITY", Value = 1 }
                                                },
                                               new[] {
                                                    new WhereTemplate { ID = "USERGROUP_ID", condition = WhereCondition.EQUALLY, Value = _usergroup.Id },
                                                    new WhereTemplate { ID = "PROPERTY", condition = WhereCondition.EQUALLY, Value = 0, type = WhereType.And }
                                                 }).ExecuteNonQuery();
                    // This is a separate statement, so if the first update throws it is skipped
                    // and the catch block logs the error.
                    executer.GetUpdateCommand("USERSGROUPMANAGERATTRVISIBILITY",
                                               new[] {
                                                   new ParameterTemplate { ID = "SEQUENCENUM", Value = 0 }
                                                },
                                               new[] {
                                                    new WhereTemplate { ID = "USERGROUP_ID", condition = WhereCondition.EQUALLY, Value = _usergroup.Id },
                                                    new WhereTemplate { ID = "PROPERTY", condition = WhereCondition.EQUALLY, type = WhereType.And, Value = 0 }
                                                 }).ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Database errors are logged and swallowed, so the caller gets no sign that
                    // the reset failed.
                    imosLogging.Log(CoderE.DBError, ex, null);
                }
                finally
                {
                    // The connection is closed whether the updates succeed or throw.
                    executer.CloseConnection();
                }
            }
        }
        /// <summary>
        /// Clears Properties first so the grid no longer shows the old view model, then disposes
        /// it. Any unsaved edits in the old grid are lost, and a new grid is built for the same
        /// user group.
        /// </summary>
        public void ReloadMethods()
        {
            Properties.Clear();
            _propetiesGrid.Dispose();
            _propetiesGrid = null;
            _propetiesGrid = new UserGrouprightsManagerMethodsGridViewModel(_usergroup);
            Properties.Add(_propetiesGrid);
        }
        #endregion

        /// <summary>
        /// Reports a change if the base class sees one, or else if the inner grid is flagged as
        /// changed.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool changed = base.GetDataChanged();
            if (!changed && _propetiesGrid != null)
            {
                changed = _propetiesGrid.IsChanged;
            }
            return changed;
        }

        /// <summary>
        /// Pushes the same flag into the grid, so SetChange(false) after a save clears both levels.
        /// </summary>
        protected override void SetChange(bool changed)
        {
            DataChanged = changed;
            if (_propetiesGrid != null)
            {
                _propetiesGrid.IsChanged = changed;
            }
        }

        /// <summary>
        /// Passes the given id on to the grid; it does not use _usergroup.Id.
        /// </summary>
        public virtual void SaveData(int userGroupID)
        {
            if (_propetiesGrid != null)
            {
                _propetiesGrid.SaveData(userGroupID);
            }
        }
    }
    public class UserGrouprightsManagerMethodsGridViewModel : UserGrouprightsManagerPropertiesGridViewModel
    {
        public UserGrouprightsManagerMethodsGridViewModel(IUsersGroupPrinciple usergroup) : base(usergroup)
        {
        }

        #region Create
        /// <summary>
        /// Sends a synchronous JSON request asking the permissions service for this group's methods
        /// and builds properties from the reply. If the API interface is unavailable, _usergroup is
        /// null, or the reply is empty, no properties are created.
        /// </summary>
        public override void CreateProperties()
        {
            IimosAPIInterface exp_Parser = null;

            string rcvString = string.Empty;
            if (ServiceLocator.TryResolve(out exp_Parser) && _usergroup != null)
            {
                // The doubled braces escape literal JSON braces in String.Format. With Id 5 this
                // yields "userGroupID": "5", so the id is sent as a string.
                string sendText = String.Format("{{\"Task\": \"GetManagerMethodesGroupPermissions\",\"recipient\": \"imosManager.Controls.Services.ManagerMethodesGroupPermissions\", \"userGroupID\": \"{0}\"}}", _usergroup.Id);
                exp_Parser.exp_receiveJSONRequestEx(sendText, ref rcvString, 32768);
                if (!string.IsNullOrEmpty(rcvString))
                {
                    ParseJsonAndCreateProperties(rcvString);
                }
            }
        }

        #endregion

        /// <summary>		
        /// Schreibt die Einstellungen an den Server		
        /// </summary>		
        /// <param name="userGroupID">die ID der Usergroup</param>		
        public override void SaveData(Int32 userGroupID)
        {
            // Builds one JObject through dynamic: recipient and task name, the group id as a
            // string, and one UIElements entry per top-level item, each with its nested Properties
            // filled by FillAllProperties.
            dynamic JsonObj = new Newtonsoft.Json.Linq.JObject();
            JsonObj.recipient = "imosManager.Controls.Services.ManagerMethodesGroupPermissions";
            JsonObj.Task = "SetManagerMethodesGroupPermissions";
            JsonObj.userGroupID = userGroupID.ToString();
            JsonObj.UIElements = new Newtonsoft.Json.Linq.JArray();
            // The foreach casts every entry of Properties to the item type, so an entry of another
            // type throws InvalidCastException.
            foreach (UserGrouprightsManagerPropertyItemViewModel p in Properties)
            {
                dynamic item = new Newtonsoft.Json.Linq.JObject();
                item.ID = p.ID.ToString();
                item.Name = p.Name;
                item.objectType = p.objectType;
                item.Properties = new Newtonsoft.Json.Linq.JArray();
                this.FillAllProperties(item.Properties, p);
                JsonObj.UIElements.Add(item);
            }
            string exp_sendText = JsonObj.ToString();
            // The request is sent only if the interface resolves; if not, the save is silently
            // dropped, and no reply is read either way.
            if (ServiceLocator.TryResolve(out _imosInterface))
            {
                _imosInterface.exp_receiveJSONRequest(exp_sendText);
            }
        }

    }

    public class UserGrouprightsManagerPropertyItemViewModel : BasePropertyViewModel
    {
        public UserGrouprightsManagerPropertyItemViewModel Parent { get; set; }
        private bool _visibility = true;

        public String ID { get; set; }
        public String objectType { get; set; }
        public String Name { get; set; }
        public Int32 Sequencenum { get; set; }
        /// <summary>
        /// The setter acts only on a real change. It sets each child's Visibility, and each child
        /// cascades further down in the same way. A child already at the new value stops the
        /// cascade there and keeps its own descendants as they are. It then marks this item changed
        /// and raises the notification.
        /// </summary>
        public Boolean Visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                if (_visibility != value)
                {
                    _visibility = value;
                    if (_childrens != null)
                    {
                        foreach (UserGrouprightsManagerPropertyItemViewModel child in _childrens)
                        {
                            child.Visibility = _visibility;
                        }
                    }
                    DataChanged = true;
                    OnPropertyChanged(() => Visibility);
                }
            }
        }
        #region Childrens for hierachy data
        private ObservableCollection<UserGrouprightsManagerPropertyItemViewModel> _childrens;
        /// <summary>
        /// The getter creates an empty collection on first use. The setter sets Parent on each
        /// child already in the new collection; children added to it later through Add get no
        /// Parent. Setting it to null throws in the foreach.
        /// </summary>
        public ObservableCollection<UserGrouprightsManagerPropertyItemViewModel> Childrens
        {
            get
            {
                if (_childrens == null)
                {
                    _childrens = new ObservableCollection<UserGrouprightsManagerPropertyItemViewModel>();
                }
                return _childrens;
            }
            set
            {
                _childrens = value;
                foreach (UserGrouprightsManagerPropertyItemViewModel child in _childrens)
                {
                    child.Parent = this;
                }
            }
        }

        /// <summary>
        /// Reads the field directly, so it does not create a collection just to answer.
        /// </summary>
        public Boolean HasChildren()
        {
            Boolean haschildren = false;
            if (_childrens != null && _childrens.Count > 0)
            {
                haschildren = true;
            }
            return haschildren;
        }
        #endregion
        /// <summary>
        /// Goes through the setter, so _childrens is set right after construction.
        /// </summary>
        public UserGrouprightsManagerPropertyItemViewModel()
        {
            Childrens = new ObservableCollection<UserGrouprightsManagerPropertyItemViewModel>();
        }
        /// <summary>
        /// Numbers the direct children 1, 2, 3 … in collection order; three children get 1, 2 and
        /// 3. Only this item is flagged changed; the children's own flags are left as they are.
        /// </summary>
        public void RecalcPosition()
        {
            int newSeqPosition = 1;
            foreach (UserGrouprightsManagerPropertyItemViewModel ptemp in _childrens)
            {
                ptemp.Sequencenum = newSeqPosition;
                newSeqPosition++;
            }
            DataChanged = true;
        }
        /// <summary>
        /// Returns true if this item is flagged changed; otherwise the first direct child whose
        /// DataChanged is true ends the search.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool changed = base.GetDataChanged();
            if (!changed && _childrens != null)
            {
                foreach (UserGrouprightsManagerPropertyItemViewModel child in _childrens)
                {
                    changed = child.DataChanged;
                    if (changed)
                    {
                        break;
                    }
                }
            }
            return changed;
        }
        /// <summary>
        /// Sets this item's flag, then sets IsChanged on each direct child to the same value.
        /// </summary>
        protected override void SetChange(bool changed)
        {
            DataChanged = changed;
            if (_childrens != null)
            {
                foreach (UserGrouprightsManagerPropertyItemViewModel child in _childrens)
                {
                    child.IsChanged = changed;
                }
            }
        }
        /// <summary>
        /// The display text is Name, which is null until Name is set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
