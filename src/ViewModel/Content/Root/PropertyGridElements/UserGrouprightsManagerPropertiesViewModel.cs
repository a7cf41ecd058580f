/*
 * Holds one user group's property grid as the only child of a properties group. It can reset
 * stored visibility settings for the group, rebuild the grid and pass save and change-tracking
 * calls on to it.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Services;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;
using System;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class UserGrouprightsManagerPropertiesViewModel : GroupPropertyViewModel
    {
        // Group Eigenschaften
        private UserGrouprightsManagerPropertiesGridViewModel _propetiesGrid;

        /// <summary>
        /// Every grid this class builds is given this group.
        /// </summary>
        private IUsersGroupPrinciple _usergroup;

        public UserGrouprightsManagerPropertiesViewModel(IUsersGroupPrinciple usergroup)
        {
            //22524	Eigenschaften
            Label = Translate(22524, "Eigenschaften");
            Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            _usergroup = usergroup;

            _propetiesGrid = new UserGrouprightsManagerPropertiesGridViewModel(_usergroup);
            Properties.Add(_propetiesGrid);
        }


        /// <summary>
        /// Runs two separate updates on rows for this group whose PROPERTY is 1. The first sets
        /// VISIBILITY to 1, and the second sets SEQUENCENUM to 0.
        /// </summary>
        public void ResetAllProperties()
        {
            ISQLConnect sqlConnect;
            // If no connection service is registered, nothing happens.
            if (ServiceLocator.TryResolve<ISQLConnect>(out sqlConnect))
            {
                try
                {
                    sqlConnect.GetUpdateCommand("USERSGROUPMANAGERATTRVISIBILITY",
                        new ParameterTemplate[] { new ParameterTemplate() { ID = "VISIBILITY", Value = 1 } },
                        new WhereTemplate[]
                        {
                            new WhereTemplate() { ID = "USERGROUP_ID", condition = WhereCondition.IS_EQUAL, Value = _usergroup.Id },
                            new WhereTemplate() { ID = "PROPERTY", condition = WhereCondition.IS_EQUAL, Value = 1, type = WhereType.AND }
                        }
                        ).ExecuteNonQuery();

                    // If the first update throws, this one is skipped and the exception is only
                    // logged.
                    sqlConnect.GetUpdateCommand("USERSGROUPMANAGERATTRVISIBILITY",
                        new ParameterTemplate[] { new ParameterTemplate() { ID = "SEQUENCENUM", Value = 0 } },
                        new WhereTemplate[]
                        {
                            new WhereTemplate() { ID = "USERGROUP_ID", condition = WhereCondition.IS_EQUAL, Value = _usergroup.Id },
                            new WhereTemplate() { ID = "PROPERTY", condition = WhereCondition.IS_EQUAL, type = WhereType.AND, Value = 1 }
                        }
                        ).ExecuteNonQuery();

                }
                catch (Exception e)
                {
                    imosLogging.Log(CoderE.MSTATION, e);
                }
                finally
                {
                    // The connection is closed whether the updates succeed or fail.
                    sqlConnect.CloseConnection();
                }
            }
        }

       


        /// <summary>
        /// The old grid is removed from Properties and disposed before a new grid is built for the
        /// same group and added back.
        /// </summary>
        public void ReloadProperties()
        {
            Properties.Clear();

            _propetiesGrid.Dispose();
            _propetiesGrid = null;

            _propetiesGrid = new UserGrouprightsManagerPropertiesGridViewModel(_usergroup);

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


        /// <summary>
        /// The group's own flag is read first; the grid's IsChanged is consulted only when that
        /// flag is false.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = base.GetDataChanged();

            if (!dataChanged)
                if (_propetiesGrid != null)
                {
                    dataChanged = _propetiesGrid.IsChanged;
                }

            return dataChanged;
        }

        /// <summary>
        /// Unlike GetDataChanged, this does not call the base and sets DataChanged directly before
        /// passing the flag to the grid.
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
        /// Saves under the ID passed in, which may differ from the ID of the group held here.
        /// </summary>
        public void SaveData(int userGroupID)
        {
            if (_propetiesGrid != null)
            {
                _propetiesGrid.SaveData(userGroupID);
            }
        }
    }
}
