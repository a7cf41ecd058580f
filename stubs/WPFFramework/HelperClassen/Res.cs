// Stand-in for WPFFramework.HelperClassen.Res: the framework's default texts, which Translation replaces by the translated ones.
namespace WPFFramework.HelperClassen
{
    public static class Res
    {
        public static string spProductName => "<PRODUCTNAME>";

        public static string spDialogNotSupported => "Dieser Dialog steht leider nur im CAD zur Verfügung.";
    }
}
