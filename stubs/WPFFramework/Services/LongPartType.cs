// Stand-in for WPFFramework.Services.LongPartType: the kinds of long parts whose stack files the host keeps.
namespace WPFFramework.Services
{
    public enum LongPartType
    {
        Sockelleiste,
        Lng_Arbpl,
        Lng_Kranl,
        Lng_Lichl
    }
}
