// Stand-in for imos.Data.Model.Schubkasten.DrawerTypeE: the kinds of drawer (column TYPE of a drawer record); the numbers are the ones the callers note.
namespace imos.Data.Model.Schubkasten
{
    public enum DrawerTypeE
    {
        REMOUNT = 3,
        BUY = 4,
        INHAUSE = 5,
    }
}
