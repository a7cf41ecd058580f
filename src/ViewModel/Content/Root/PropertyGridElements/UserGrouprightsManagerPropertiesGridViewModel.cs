/*
 * Loads a user group's permission tree for manager property elements through the IimosAPIInterface
 * service as JSON, exposes it as nested item view models, and writes it back in the same shape.
 * The constructor stores the group and at once calls CreateProperties, which sends a Get request
 * and passes the reply to ParseJsonAndCreateProperties. That method builds the top-level items,
 * fills their subtrees recursively via AddChildrenNodes, then clears the change flags. SaveData
 * walks the same tree through FillAllProperties to build a Set request, while GetDataChanged and
 * SetChange read and reset dirty state across the base and the top-level items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Base;
using imos.Data.Model.Basisdaten;
using Newtonsoft.Json.Linq;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class UserGrouprightsManagerPropertiesGridViewModel : BasePropertyViewModel
    {
        /// <summary>
        /// The group whose permissions are loaded; CreateProperties sends no request when it is
        /// null.
        /// </summary>
        protected IUsersGroupPrinciple _usergroup;

        public ObservableCollection<UserGrouprightsManagerPropertyItemViewModel> Properties { get; set; }

        public UserGrouprightsManagerPropertiesGridViewModel(IUsersGroupPrinciple usergroup)
        {
            // The collection must exist before CreateProperties runs, because parsing appends to
            // it.
            Properties = new ObservableCollection<UserGrouprightsManagerPropertyItemViewModel> { };
            _usergroup = usergroup;
            CreateProperties();
        }

        protected override bool GetDataChanged()
        {
            // Reports a change if the base does or if any top-level item's DataChanged is set,
            // stopping at the first true; child items are not inspected here.
            bool bret = base.GetDataChanged();
            if (bret == false)
            {
                if (Properties != null)
                {
                    foreach (UserGrouprightsManagerPropertyItemViewModel p in Properties)
                    {
                        bret = ((imos.MVVMHelper.ViewModelBase)p).DataChanged;
                        if (bret == true)
                            break;
                    }
                }
            }
            return bret;
        }

        protected override void SetChange(bool changed)
        {
            // Sets the flag on this view model and on each top-level item alike; loading calls it
            // with false.
            DataChanged = changed;
            if (Properties != null)
            {
                foreach (UserGrouprightsManagerPropertyItemViewModel p in Properties)
                {
                    p.IsChanged = changed;
                }
            }
        }

        public virtual void CreateProperties()
        {
            IimosAPIInterface imosInterface = null;
            string json = string.Empty;
            // Without a resolved service or a user group, nothing is requested and Properties
            // stays empty.
            if (imos.MVVMHelper.ServiceLocator.TryResolve<IimosAPIInterface>(out imosInterface) && _usergroup != null)
            {
                string cleanJson = "{\"Task\": \"GetManagerPropertiesGroupPermissions\"," +
                  "\"recipient\": \"imosManager.Controls.Services.ManagerPropertiesGroupPermissions\", " +
                     "\"userGroupID\": \"" + _usergroup.Id + "\"}";
                // The reply is written into json through the ref argument; an empty reply leaves
                // the grid empty.
                imosInterface.exp_receiveJSONRequestEx(cleanJson, ref json, 32768);
                if (!string.IsNullOrEmpty(json))
                {
                    ParseJsonAndCreateProperties(json);
                }
            }
        }

        protected void ParseJsonAndCreateProperties(String json)
        {
            try
            {
                JObject obj = JObject.Parse(json);
                // A reply with no UIElements key adds nothing and leaves the change flags as they
                // were.
                if (obj != null && obj["UIElements"] != null)
                {
                    // wrap obj["UIElements"] into a list 
                    List<JToken> elements = obj["UIElements"].Children().ToList();

                    string ID, Name, objectType;
                    // itetrate through the list
                    foreach (JToken root in elements)
                    {
                        ID = root["ID"].ToString();
                        objectType = root["objectType"].ToString();
                        Name = root["Name"].ToString();
                        // Elements without a Properties key are skipped; top-level items are
                        // always made visible and take no Sequencenum from the reply.
                        if (root["Properties"] != null)
                        {
                            UserGrouprightsManagerPropertyItemViewModel item = new UserGrouprightsManagerPropertyItemViewModel();
                            item.ID = ID;
                            item.Name = Name;
                            item.objectType = objectType;
                            item.Visibility = true;
                            AddChildrenNodes(root, item);
                            Properties.Add(item);
                        }
                    }
                    // Marks freshly loaded items as unchanged; if parsing throws partway, this is
                    // skipped and the items added so far remain.
                    SetChange(false);
                }
            }
            catch (Exception ex)
            {
                // Catches any parse or conversion error, such as a missing ID key, where the
                // indexer yields null and ToString throws, or a non-numeric Sequencenum.
                imosLogging.Log(CoderE.ExceptionRaised, ex, "UserGrouprightsManagerPropertiesGridViewModel::ParseJsonAndCreateProperties()");
            }
        }

        private void AddChildrenNodes(JToken property, UserGrouprightsManagerPropertyItemViewModel root)
        {
            if (property["Properties"] != null)
            {
                // wrap property["Properties"] into a list 
                List<JToken> properties = property["Properties"].Children().ToList();
                ObservableCollection<UserGrouprightsManagerPropertyItemViewModel> children = new ObservableCollection<UserGrouprightsManagerPropertyItemViewModel>();
                // itetrate through the list
                foreach (JToken p in properties)
                {
                    UserGrouprightsManagerPropertyItemViewModel tmp = new UserGrouprightsManagerPropertyItemViewModel();                    
                    tmp.ID = p["ID"].ToString();
                    tmp.objectType = p["objectType"].ToString();
                    tmp.Name = p["Name"].ToString();
                    // Only the exact text "1" means visible; "0", "true" or anything else is
                    // hidden.
                    tmp.Visibility = p["Visibility"].ToString() == "1" ? true : false;
                    // Convert.ToInt32 throws a FormatException on non-numeric text, which the
                    // outer catch logs.
                    tmp.Sequencenum = Convert.ToInt32(p["Sequencenum"].ToString());
                    AddChildrenNodes(p, tmp);

                    children.Add(tmp);
                }
                // Sorts children by Sequencenum, so entries numbered 3, 1, 2 become 1, 2, 3, and
                // OrderBy keeps the reply order for equal numbers. The new collection copies the
                // items, so clearing the temporary list does not empty Childrens.
                root.Childrens = new ObservableCollection<UserGrouprightsManagerPropertyItemViewModel>(children.OrderBy(o => o.Sequencenum));
                children.Clear();
            }
        }

        /// <summary>
        /// userGroupID comes from the caller, not from the stored group.
        /// </summary>
        public virtual void SaveData(int userGroupID)
        {
            dynamic jmsaveobj = new JObject();
            jmsaveobj.recipient = "imosManager.Controls.Services.ManagerPropertiesGroupPermissions";
            jmsaveobj.Task = "SetManagerPropertiesGroupPermissions";
            jmsaveobj.userGroupID = userGroupID.ToString();
            jmsaveobj.UIElements = new JArray();

            // Top-level items carry no Visibility or Sequencenum, matching the parser, which does
            // not read them at that level.
            foreach (var n in Properties)
            {
                dynamic jsave = new JObject();
                jsave.ID = n.ID.ToString();
                jsave.Name = n.Name;
                jsave.objectType = n.objectType;
                jsave.Properties = new JArray();
                FillAllProperties(jsave.Properties, n);

                jmsaveobj.UIElements.Add(jsave);
            }

            // JObject.ToString produces indented JSON text; no reply is read after sending.
            string xmlRequest = jmsaveobj.ToString();
            if (imos.MVVMHelper.ServiceLocator.TryResolve<IimosAPIInterface>(out _imosInterface))
            {
                _imosInterface.exp_receiveJSONRequest(xmlRequest);
            }
        }

        protected void FillAllProperties(JArray root, UserGrouprightsManagerPropertyItemViewModel item)
        {
            foreach (UserGrouprightsManagerPropertyItemViewModel p in item.Childrens)
            {
                dynamic n = new JObject();
                n.ID = p.ID.ToString();
                n.Name = p.Name;
                n.objectType = p.objectType;
                // Visibility goes out as "1" or "0" and Sequencenum as decimal text, the same
                // forms the parser reads back.
                n.Visibility = p.Visibility == true ? "1" : "0";
                n.Sequencenum = p.Sequencenum.ToString();
                // Only nodes with children get a Properties key, so on reload AddChildrenNodes
                // leaves a leaf's Childrens unset.
                if (p.HasChildren() == true)
                {
                    n.Properties = new JArray();
                    FillAllProperties(n.Properties, p);
                }
                root.Add(n);
            }
        }
    }
}
