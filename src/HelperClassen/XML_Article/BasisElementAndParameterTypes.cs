/*
 * Enums that classify basis elements and the kinds of parameter editors, plus a delegate that
 * passes the combobox property whose item filter changed.
 */
using WPFFramework.ViewModel;
using imos.Data.Model.Basisdaten;
using System.Windows;
using Telerik.Windows.Data;
using Microsoft.Win32;

namespace HelperClassen.XML_Article
{
    public enum BASIS_ELEMENT_TYPE
    {
        BE_NONE,
        BE_ARTICLE_GROUP,
        BE_VARIO,
        BE_ANGOLO,
        BE_PURCHASE,
    }

    public enum PARAMETER_TYPE
    {
        PT_NONE,
        PT_FOLDER,
        PT_NUM_PARAMETER, // NumericUpDownEditor
        PT_COMBOBOX,
        PT_CHECKBOX_PARAMETER, // CheckBoxField
        PT_GROUP, // PropertyGroupDescription
        PT_BUTTON,
        PT_TEXTBLOCK,
        PT_CHECK_NUM_PARAMETER,
        PT_CHECKBOX_COMBOBOX
    }


    /// <summary>
    /// Subscribers receive the changed combobox property itself as the only argument.
    /// </summary>
    public delegate void ItemsFilterChangeEvent(XMLArticleComboboxProperty sender);
}
