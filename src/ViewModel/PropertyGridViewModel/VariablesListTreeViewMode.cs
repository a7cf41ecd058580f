/*
 * Variable tree shown inside the variable list grid. It hands every service, model and handler to
 * the design-spec property view model it derives from, and changes only two things: the details
 * pane is hidden, and no menu items are offered.
 */
using ElementManagerControl.Dialogs.Variable.Model;
using ElementManagerControl.Dialogs.Variable.Services;
using ElementManagerControl.Dialogs.VariableDesignSpecs.ViewModel;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data;
using System.Collections.Generic;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class VariablesListTreeViewMode : VariableDesignSpecPropertyViewModel
    {
        public VariablesListTreeViewMode(VariableModelService variableModelService, 
            VariableDialogModelService variableDialogModelService, 
            WertesatzModelService wertesatzModelService,
            DesignSpecService designSpecService, 
            VariableDialogModel variableDialogModel, 
            BaseVarHandler varHandler,
            IFavoriteHandler favoriteHandler) 
            :base(variableModelService, variableDialogModelService, wertesatzModelService, designSpecService, variableDialogModel, varHandler, favoriteHandler)
        {
            // The details pane is hidden as soon as the tree is constructed.
            this.IsDetailsVisible = false;
        }

        /// <summary>
        /// Returns null for every uniqueName instead of a list of menu items.
        /// </summary>
        public override IEnumerable<object> GetMenuItems(string uniqueName)
        {
            return null;
        }

    }
}
