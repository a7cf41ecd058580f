/*
 * Declares a delegate that hands a range error message, as plain text, to its subscribers.
 */
using System.Windows;
using imos.Data.Enums;
using imos.Data.Model;
using imos.Data.Model.Basisdaten;
using imos.Globals;
using imos.MVVMHelper;
using imos.XMLHandler.Logic;
using imosCICtrl.IFC.IfcXBase;
using WPFFramework.ViewModel;

namespace HelperClassen.XML_Article
{
    public delegate void ArticlePropertyRangeErrorEvent(string strErrorMsg);
}
