/*
 * Supplies the captions and visibilities for a panel that shows a variable's default, order and
 * article values. VariableInfoTranslationViewModel only provides the translated captions.
 * VariableInfoViewModel reads everything from the VariableInfo assigned to it, which must be set
 * before any getter runs. When the order or article part is selected, exactly one of its value or
 * its default text is visible, and for the article part the varies marker replaces both.
 */
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;
using WPFFramework.Services.VariableInfos.Models;

namespace ElementManagerControl.ViewModel
{
    public class VariableInfoTranslationViewModel : WPFFramework.HelperClassen.ViewModelBaseTranslate
    {
        public string VorgabeLbl => Translate(1215, "Vorgabewert") + ":";
        public string OrderLbl => Translate(1224, "Auftragswert") + ":";
        public string ArticleLbl => Translate(26052, "Artikelwert") + ":";
        public string ArticleVaries => Translate(26031, "*VARIIERT*");
    }

    public class VariableInfoViewModel : ViewModelBase
    {
        public VariableInfo VariableInfo { get; set; }

        #region Default Data
        public string Vorgabe => VariableInfo.Vorgabe;
        public string Order => VariableInfo.Order;
        public string Article => VariableInfo.Article;
        #endregion

        #region OrderVisibility
        /// <summary>
        /// OrderLbl-TextBlock
        /// </summary>
        public Visibility OrderLblVisibility
        {
            get
            {
                if (!VariableInfo.IsOrderSelected)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Order-TextBlock
        /// </summary>
        public Visibility OrderVisibility
        {
            get
            {
                // Example: with order selected and Order null, this row is hidden and OrderVorgabe
                // is shown; with a non-null Order, it is the other way round.
                if (!VariableInfo.IsOrderSelected || VariableInfo.Order == null)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Order-Vorgabe-TextBlock
        /// </summary>
        public Visibility OrderVorgabeVisibility
        {
            get
            {
                if (!VariableInfo.IsOrderSelected || VariableInfo.Order != null)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }
        #endregion

        #region ArticleVisibility
        /// <summary>
        /// ArticleLbl-TextBlock
        /// </summary>
        public Visibility ArticleLblVisibility
        {
            get
            {
                if (!VariableInfo.IsArticleSelected)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Article-TextBlock
        /// </summary>
        public Visibility ArticleVisibility
        {
            get
            {
                // The article row shows one of three things: the varies marker if ArticleVaries is
                // set, otherwise the value if Article is non-null, otherwise the default text.
                if (!VariableInfo.IsArticleSelected || VariableInfo.Article == null || VariableInfo.ArticleVaries)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Article-Vorgabe-TextBlock
        /// </summary>
        public Visibility ArticleVorgabeVisibility
        {
            get
            {
                if (!VariableInfo.IsArticleSelected || VariableInfo.Article != null || VariableInfo.ArticleVaries)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// VariiertLbl-TextBlock
        /// </summary>
        public Visibility ArticleVariesVisibility
        {
            get
            {
                // Only this row ignores whether Article is null; ArticleVaries alone decides it
                // once the article part is selected.
                if (!VariableInfo.IsArticleSelected || !VariableInfo.ArticleVaries)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }
        #endregion
    }
}
