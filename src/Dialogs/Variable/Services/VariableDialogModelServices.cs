/*
 * Declares the contracts behind the variable dialog. A model service holds article and order
 * variable values and their changed and differing subsets, reads and sets values by key, and tells
 * whether the dialog is for an article or an order and whether it has been applied. A design-spec
 * service returns a spec's items either as a list or as name-value pairs. An expanded-nodes
 * service exposes a settings store and reads or writes expanded node names, taking the model
 * service as an argument.
 */
using ElementManagerControl.Properties;
using imos.Data.Model.Variables;
using imos.Settings.Constraints;
using System.Collections.Generic;

namespace ElementManagerControl.Dialogs.Variable.Services
{
    /// <summary>
    /// None is the zero value, so a default-initialized EVariableTrackState reads as None.
    /// </summary>
    public enum EVariableTrackState
    {
        None,
        Update,
        Insert,
        Delete,
    }

    /// <summary>
    /// General services for variable dialog logic
    /// </summary>
    public interface IVariableDialogModelService
    {
        ElementManagerControl.Dialogs.Variable.Model.VariableDialogResultModel AppliedVariables { get; }
        bool IsChanged { get; }
        HashSet<string> ArticleVariableNamesUnion { get; }
        Dictionary<string, string> ArticleVariables { get; }
        Dictionary<string, string> ChangedArticleVariables { get; }
        Dictionary<string, string> ChangedOrderVariables { get; }
        HashSet<string> DifferentArticleVariables { get; }
        /// <summary>
        /// IsApplied is the only property in this interface with a setter, so callers outside the
        /// service can change the applied state.
        /// </summary>
        bool IsApplied { get; set; }
        bool IsArticleDialog { get; }
        bool IsOrderDialog { get; }
        ElementManagerControl.Dialogs.Variable.Model.VariableDialogModel Model { get; }
        HashSet<string> OrderVariableNames { get; }
        HashSet<string> OrderVariableNamesExtended { get; }
        HashSet<string> ArticleVariableNamesExtended { get; }

        string GetArticleValue(string key);

        string GetOrderValue(string key);

        string GetRelevantValue(string key);

        bool IsArticleValueDifferent(string name);

        void Reset();

        void SetArticleValue(string key, string value);

        void SetOrderValue(string key, string value);

        bool IsInOrder(string name);
    }

    public interface IDesignSpecService
    {
        List<IDesignSpecItem> GetList(string specName);

        Dictionary<string, string> GetValuePairs(string specName);
    }

    public interface IVariableDialogExpandedNodesService
    {
        ElementManagerControl.Dialogs.Variable.Model.ExpandedNodesModel Model { get; }
        ISettingsStore SettingsStore { get; set; }

        IEnumerable<string> GetExpandedNames(IVariableDialogModelService modelService);

        void SetExpandedNames(IVariableDialogModelService modelService, IEnumerable<string> names);
    }
}
