/*
 * Keeps the names of expanded tree nodes for each dialog context in an in-memory model created on
 * first use. Contexts are keyed by document id, and for article dialogs also by the article ids.
 */
using imos.Settings;
using imos.Settings.Constraints;
using ElementManagerControl.Dialogs.Variable.Model;
using System.Collections.Generic;

namespace ElementManagerControl.Dialogs.Variable.Services
{
	public class VariableDialogExpandedNodesService : IVariableDialogExpandedNodesService
	{
		private ISettingsStore _settingsStore;
		public ISettingsStore SettingsStore
		{
			get
			{
				return _settingsStore ?? (_settingsStore = new SettingsStore(Properties.Settings.Default));
			}
			set
			{
				_settingsStore = value;
			}
		}

		private ExpandedNodesModel _model;
		public ExpandedNodesModel Model
		{
			get
			{
				if (_model == null)
				{
					_model = new ExpandedNodesModel();
				}

				return _model;
			}
		}

		private string GetKey(IVariableDialogModelService modelService)
		{
			// Article ids are sorted so the key does not depend on article order: DocId 42 with
			// articles B and A gives Order:42:Article:A:B, and an order dialog gives Order:42.
			var key = "Order:" + modelService.Model.DocId;

			if (modelService.IsArticleDialog)
			{
				key += ":Article";
				var articleStrings = new List<string>();
				foreach (var article in modelService.Model.Articles)
				{
					articleStrings.Add(article.ArticleId);
				}
				articleStrings.Sort();
				key += ":" + string.Join(":", articleStrings.ToArray());
			}

			return key;
		}

		public IEnumerable<string> GetExpandedNames(IVariableDialogModelService modelService)
		{
			IEnumerable<string> names = null;
			var key = GetKey(modelService);
			if (Model.ExpandedNodes != null && Model.ExpandedNodes.ContainsKey(key))
			{
				names = Model.ExpandedNodes[key];
			}
			else
			{
				// An unknown key or a model without entries yields an empty list rather than null.
				names = new List<string>();	
			}

			return names;
		}

		public void SetExpandedNames(IVariableDialogModelService modelService, IEnumerable<string> names)
		{
			var key = GetKey(modelService);
			if (Model.ExpandedNodes == null)
			{
				Model.ExpandedNodes = new Dictionary<string, IEnumerable<string>>();
			}
			// Replaces any earlier sequence for the key; the caller's sequence itself is stored,
			// not copied.
			Model.ExpandedNodes[key] = names;
		}
	}
}
