/*
 * Holds a dialog's VariableDialogModel and overlays pending edits on its order variables, article
 * variables and order variable spec sources. Reads prefer the pending edit, then the model. For
 * article dialogs the values of all articles are merged into one value per name, and names whose
 * values disagree go into a separate set; both are built lazily on first read and cached. The
 * Applied properties return the pending edits only after IsApplied is set, otherwise empty
 * results.
 */
using ElementManagerControl.Dialogs.Variable.Model;
using imos.Data;
using imos.Data.Services;
using imos.Settings.Constraints;
using System.Collections.Generic;

namespace ElementManagerControl.Dialogs.Variable.Services
{
	public class VariableDialogModelService : IVariableDialogModelService
	{
		private HashSet<string> _articleVariableNamesExtended = new HashSet<string>(); // Contains variables that have to be existantly given in articles to have an effect
        private HashSet<string> _orderVariableNamesExtended = new HashSet<string>();

		private VariableDialogModel _model;
		private HashSet<string> _articleVariableNames;
		private HashSet<string> _orderVariableNames;
		private HashSet<string> _differentArticleVariables;
		private Dictionary<string, string> _articleVariables;
		private Dictionary<string, string> _changedOrderVariables = new Dictionary<string, string>();
		private Dictionary<string, string> _changedArticleVariables = new Dictionary<string, string>();
		private readonly DesignSpecService _designSpecService;
		private Dictionary<string, ESpecSource> _changedOrderVariableSpecs = new Dictionary<string, ESpecSource>();

		public VariableDialogModel Model => _model;

		public bool IsApplied { get; set; }

		/// <summary>
		/// Hands out the live change dictionaries when applied; otherwise a new result model with
		/// neither property assigned.
		/// </summary>
		public VariableDialogResultModel AppliedVariables
		{
			get
			{
				var variables = new VariableDialogResultModel();
				if (IsApplied)
				{
					variables.ArticleVariables = ChangedArticleVariables;
					variables.OrderVariables = ChangedOrderVariables;
				}
				return variables;
			}
		}

		public bool IsChanged
		{
			get
			{
				// Also true when only the spec selection or a spec source changed; Reset does not
				// clear spec sources, so this can stay true after Reset.
				return ChangedArticleVariables.Count > 0 ||
					   ChangedOrderVariables.Count > 0 || 
					   _designSpecService.IsSpecChanged() ||
					   ChangedOrderVariableSpecs.Count > 0;
			}
		}

		public Dictionary<string, string> AppliedOrderVariables => IsApplied ? ChangedOrderVariables : new Dictionary<string, string>();

		public Dictionary<string, string> AppliedArticleVariables => IsApplied ? ChangedArticleVariables : new Dictionary<string, string>();

		public HashSet<string> ArticleVariableNamesExtended => _articleVariableNamesExtended;
		/// <summary>
		/// Computed once on first read and not rebuilt afterwards, even if the model's articles
		/// change.
		/// </summary>
		public HashSet<string> ArticleVariableNamesUnion => _articleVariableNames ?? (_articleVariableNames = GetArticleVariableNamesUnion());
		public HashSet<string> OrderVariableNamesExtended => _orderVariableNamesExtended;
		public HashSet<string> OrderVariableNames => _orderVariableNames ?? (_orderVariableNames = GetOrderVariableNames());

		/// <summary>
		/// An article dialog is one with at least one article; a null or empty list makes it an
		/// order dialog.
		/// </summary>
		public bool IsArticleDialog => _model.Articles != null && _model.Articles.Count > 0;
		public bool IsOrderDialog => !IsArticleDialog;

		public Dictionary<string, string> ChangedOrderVariables { get => _changedOrderVariables; private set => _changedOrderVariables = value; }
		public Dictionary<string, string> ChangedArticleVariables { get => _changedArticleVariables; private set => _changedArticleVariables = value; }

		public HashSet<string> DifferentArticleVariables => _differentArticleVariables ?? (_differentArticleVariables = GetDifferentArticleVariables());
		public Dictionary<string, string> ArticleVariables => _articleVariables ?? (_articleVariables = GetArticleVariablesAndLogDifferences());
		public Dictionary<string, ESpecSource> ChangedOrderVariableSpecs => _changedOrderVariableSpecs;
		public Dictionary<string, ESpecSource> AppliedOrderVariableSpecs => IsApplied ? ChangedOrderVariableSpecs : new Dictionary<string, ESpecSource>();

		public VariableDialogModelService(VariableDialogModel model, DesignSpecService designSpecService)
		{
			_model = model;
			_designSpecService = designSpecService;
		}

		/// <summary>
		/// Calling this method also calls the GetArticleVariables method that detects the different
		/// variables. 
		/// </summary>
		/// <returns></returns>
		private HashSet<string> GetDifferentArticleVariables()
		{
			// Trigger the method calculating the different variables 
			_ = ArticleVariables;
			// Holds the set built when ArticleVariables was first computed, as later changed by
			// SetArticleValue.
			return _differentArticleVariables;
		}

		/// <summary>
		/// A value is kept only while every article that has the name agrees; on the first
		/// disagreement the name goes into the different set and its value stays null from then on.
		/// Example: X=5, 5, 7, 7 in four articles gives X null and marked different; articles
		/// without X are skipped and do not count as a disagreement.
		/// </summary>
		private Dictionary<string, string> GetArticleVariablesAndLogDifferences()
		{
			var variables = new Dictionary<string, string>();
			var differentValues = new HashSet<string>();

			if (_model.Articles != null)
			{
				foreach (var article in _model.Articles)
				{
					foreach (var variableName in ArticleVariableNamesUnion)
					{
						if (article.Variables.ContainsKey(variableName))
						{
							if (variables.ContainsKey(variableName) && !string.Equals(variables[variableName], article.Variables[variableName]))
							{
								differentValues.Add(variableName);
								variables[variableName] = null;
							}
							else
							{
								variables[variableName] = article.Variables[variableName];
							}
						}
					}
				}
			}

			_differentArticleVariables = differentValues;
			return variables;
		}

		private HashSet<string> GetArticleVariableNamesUnion()
		{
			var variableNames = new HashSet<string>();
			foreach (var article in _model.Articles)
			{
				foreach (var variableKeyValue in article.Variables)
				{
					variableNames.Add(variableKeyValue.Key);
				}
			}
			return variableNames;
		}

		private HashSet<string> GetOrderVariableNames()
		{
			return new HashSet<string>(_model.OrderVariables.Keys);
		}

		public string GetOrderValue(string key)
		{
			string value = null;
			// A pending change wins even when it is null, which hides the model's value.
			if (ChangedOrderVariables.ContainsKey(key))
			{
				value = ChangedOrderVariables[key];
			}
			else if (_model.OrderVariables.ContainsKey(key))
			{
				value = _model.OrderVariables[key];
			}
			return value;
		}

		public void SetOrderValue(string key, string value)
		{
			ChangedOrderVariables[key] = value;
		}

		public string GetArticleValue(string key)
		{
			string value = null;
			if (ChangedArticleVariables.ContainsKey(key))
			{
				value = ChangedArticleVariables[key];
			}
			else if (ArticleVariables.ContainsKey(key))
			{
				value = ArticleVariables[key];
			}
			return value;
		}

		public void SetArticleValue(string key, string value)
		{
			ChangedArticleVariables[key] = value;
			// Reading DifferentArticleVariables builds the merged article values first if not yet
			// done, so that merge cannot undo this removal later.
			if (DifferentArticleVariables.Contains(key))
			{
				// This means that previously there was a different value given. Now the variable
				// has a uniform value in every article.
				DifferentArticleVariables.Remove(key);
			}
		}

		public string GetRelevantValue(string key)
		{
			// Order dialogs read order values and article dialogs read merged article values, each
			// overlaid by pending changes.
			return !IsArticleDialog ? GetOrderValue(key) : GetArticleValue(key);
		}

		public bool IsArticleValueDifferent(string name)
		{
			return DifferentArticleVariables.Contains(name);
		}

		public bool IsInOrder(string name)
		{
			return _model.OrderVariables.ContainsKey(name);
		}

		public bool IsInOrderOrChanged(string name)
		{
			// Lets a variable added only as a pending order change count as present.
			return _model.OrderVariables.ContainsKey(name) || ChangedOrderVariables.ContainsKey(name);
		}

		public void Reset()
		{
			// Leaves pending spec sources and the cached article data untouched.
			IsApplied = false;
			ChangedArticleVariables.Clear();
			ChangedOrderVariables.Clear();
		}

		public ESpecSource GetOrderVariableSpec(string name)
		{
			// Pending spec source first, then the model's, falling back to eFromDefault when
			// neither has the name.
			var spec = ESpecSource.eFromDefault;
			if (ChangedOrderVariableSpecs.ContainsKey(name))
			{
				spec = ChangedOrderVariableSpecs[name];
			}
			else if (Model.OrderVariableSpecs.ContainsKey(name))
			{
				spec = Model.OrderVariableSpecs[name];
			}
			return spec;
		}

		public void SetOrderVariableSpec(string name, ESpecSource specSource)
		{
			ChangedOrderVariableSpecs[name] = specSource;
		}
	}
}
