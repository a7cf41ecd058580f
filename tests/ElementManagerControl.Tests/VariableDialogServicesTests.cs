/*
 * Checks the services behind the variables dialog apart from its view. These are the model
 * service, which merges article and order values, and the design spec service, which saves edited
 * values to DESIGNSPECITEM. They also include the state service, which reads spec versions, the
 * expanded nodes service, which keys names by order and articles, and the controller's round trip
 * of the model through a parameter dictionary. Model builds a dialog model for order 7 with H and
 * B as order variables, H taken from the global spec, and one article for each dictionary passed.
 */
using System.Collections.Generic;
using System.Linq;
using ElementManagerControl.Dialogs.Variable;
using ElementManagerControl.Dialogs.Variable.Model;
using ElementManagerControl.Dialogs.Variable.Services;
using imos.Data;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class VariableDialogServicesTests
    {
        private static VariableDialogModel Model(params Dictionary<string, string>[] articles)
        {
            return new VariableDialogModel
            {
                DocId = "7",
                OrderVariables = new Dictionary<string, string> { { "H", "720" }, { "B", "600" } },
                OrderVariableSpecs = new Dictionary<string, ESpecSource> { { "H", ESpecSource.eFromGlobalSpec } },
                OrderSpecs = new List<string> { "Global", "Detail" },
                Articles = articles.Select((v, i) => new ArticleModel { ArticleId = "A" + i, Variables = v }).ToList(),
            };
        }

        [Fact]
        public void ModelService_MergesArticleVariablesAndKeepsEditsApart()
        {
            var model = Model(new Dictionary<string, string> { { "x", "1" }, { "y", "1" } },
                              new Dictionary<string, string> { { "x", "2" } });
            var service = new VariableDialogModelService(model, new DesignSpecService(new DesignSpecPrincipleData(), model.OrderSpecs));

            Assert.True(service.IsArticleDialog);
            // x differs between the two articles (1 and 2), so there is no shared article value; y
            // is only in the first article and reads 1.
            Assert.Null(service.GetArticleValue("x"));
            Assert.Equal("1", service.GetArticleValue("y"));
            Assert.True(service.IsArticleValueDifferent("x"));
            Assert.Equal("1", service.GetRelevantValue("y"));
            Assert.Equal("720", service.GetOrderValue("H"));

            service.SetArticleValue("x", "3");
            // Setting x to 3 is expected to make the articles agree on it, and it marks the
            // service as changed.
            Assert.False(service.IsArticleValueDifferent("x"));
            Assert.True(service.IsChanged);
            // Edits show up in the applied variables only once IsApplied is set.
            Assert.Empty(service.AppliedArticleVariables);
            service.IsApplied = true;
            Assert.Equal("3", service.AppliedVariables.ArticleVariables["x"]);
            Assert.Equal(ESpecSource.eFromGlobalSpec, service.GetOrderVariableSpec("H"));
            // B has no entry in OrderVariableSpecs, so its source falls back to eFromDefault.
            Assert.Equal(ESpecSource.eFromDefault, service.GetOrderVariableSpec("B"));
        }

        [Fact]
        public void ModelService_WithoutArticlesIsAnOrderDialog()
        {
            var model = Model();
            var service = new VariableDialogModelService(model, new DesignSpecService(new DesignSpecPrincipleData(), model.OrderSpecs));

            Assert.True(service.IsOrderDialog);
            service.SetOrderValue("H", "900");
            Assert.Equal("900", service.GetRelevantValue("H"));
            // T is neither an order variable nor edited, while H is an order variable.
            Assert.True(service.IsInOrderOrChanged("T") == false && service.IsInOrder("H"));
            service.Reset();
            // Reset drops the edit to 900, and the original 720 comes back.
            Assert.Equal("720", service.GetOrderValue("H"));
        }

        [Fact]
        public void DesignSpecService_SavesChangedSpecValues()
        {
            ImosTableStore.Clear();
            ServiceLocator.Add<ISQLConnect>(new SQLConnect(""));
            var items = ImosTableStore.Table("DESIGNSPECITEM");
            items.AddRow("NAME", "Global", "VARNAME", "H", "WERT", "720", "TYP", 1);
            items.AddRow("NAME", "Global", "VARNAME", "B", "WERT", "600", "TYP", 1);
            var service = new DesignSpecService(new DesignSpecPrincipleData(), new List<string> { "Global", "Detail" });

            Assert.Equal("720", service.GetGlobalSpecValue("H"));
            // H is edited to 800, B is cleared, T is added with type 2, and Q is cleared though it
            // never existed; GetChanges is expected to list H, B and T and to leave out Q, which
            // changes nothing.
            service.SetChangeValue("Global", "H", "800", 1);
            service.SetChangeValue("Global", "B", null, 1);
            service.SetChangeValue("Global", "T", "19", 2);
            service.SetChangeValue("Global", "Q", null, 2);
            Assert.Equal(new[] { "H", "B", "T" }, service.GetChanges("Global").Keys);
            service.SaveChanges();

            Assert.False(service.HasChanges("Global"));
            // After saving, the cleared B is gone and T is stored with TYP 2.
            Assert.Equal(new Dictionary<string, string> { { "H", "800" }, { "T", "19" } }, service.GetValuePairs("Global"));
            Assert.Equal(2, items.Select(DesignSpecItemWhere("T")).Single()["TYP"]);

            // SaveAs copies the saved Global values to a spec named Copy.
            service.SaveAs("Global", "Copy");
            Assert.Equal("800", service.GetValue("Copy", "H"));
            ImosTableStore.Clear();
        }

        private static WhereTemplate DesignSpecItemWhere(string varName) => new WhereTemplate { ID = "VARNAME", Value = varName };

        [Fact]
        public void StateService_ReadsTheVersionOfEachSpec()
        {
            ImosTableStore.Clear();
            ImosTableStore.Table("DESIGNSPECPRIM").AddRow("NAME", "Global", "VERSION", "abc");
            // Only Global has a DESIGNSPECPRIM row, so Detail's hash is null.
            var state = new DesignSpecStateService(new DesignSpecPrincipleData()).CreateState("Global", "Detail");

            Assert.Equal("Global", state.GlobalSpecName);
            Assert.Equal("abc", state.GlobalSpecHash);
            Assert.Null(state.DetailSpecHash);
            ImosTableStore.Clear();
        }

        [Fact]
        public void ExpandedNodesService_KeepsNamesPerOrderAndArticleSet()
        {
            var model = Model(new Dictionary<string, string>(), new Dictionary<string, string>());
            var modelService = new VariableDialogModelService(model, new DesignSpecService(new DesignSpecPrincipleData(), model.OrderSpecs));
            var service = new VariableDialogExpandedNodesService();

            Assert.Empty(service.GetExpandedNames(modelService));
            service.SetExpandedNames(modelService, new[] { "Family" });
            // Reversing the articles must not change the key, which lists the article IDs A0 and
            // A1 in the same order either way.
            model.Articles.Reverse();
            Assert.Equal(new[] { "Family" }, service.GetExpandedNames(modelService));
            Assert.Equal(new[] { "Order:7:Article:A0:A1" }, service.Model.ExpandedNodes.Keys);
        }

        [Fact]
        public void Controller_ReadsTheModelFromTheDataParameter()
        {
            var parameters = new Dictionary<string, object>();
            // SerializeModel writes the model into the dictionary and DeserializeModel reads it
            // back; the asserts cover the article variables, the variable specs and the spec list.
            VariableController.SerializeModel(Model(new Dictionary<string, string> { { "x", "1" } }), parameters);

            var model = VariableController.DeserializeModel(parameters);

            Assert.Equal("1", model.Articles[0].Variables["x"]);
            Assert.Equal(ESpecSource.eFromGlobalSpec, model.OrderVariableSpecs["H"]);
            Assert.Equal(new[] { "Global", "Detail" }, model.OrderSpecs);
        }
    }
}
