/*
 * Enums for message box button sets and for the single button property, clicked.
 */
using imos.Data.Model;
using imos.MVVMHelper;
using WPFFramework.ViewModel;

namespace HelperClassen.XML_Logic
{
    public enum MESSAGEBOX_BUTTON_TYPE
    {
        MB_OK,
        MB_YESNO,
        MB_OKCANCEL,
        MB_YESNOCANCEL
    }

    public enum BUTTON_PROPERTY_TYPE
    {
        BPT_NONE,
        BPT_CLICKED
    }
}
