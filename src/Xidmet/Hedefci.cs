using ArxaKlik.Model;
using ArxaKlik.Sistem;

namespace ArxaKlik.Xidmet;

/// <summary>
/// Mouse button to click.
/// </summary>
internal enum Duyme { Sol, Sag }

/// <summary>
/// Actions a hotkey can trigger.
/// </summary>
internal enum QisayolIsi { Baslat, NoqteElaveEt, TamDayandir }

internal static class Hedefci
{
    public static bool Etibarli(Hedef hedef) => hedef.Pencere != 0 && Yerli.IsWindow(hedef.Pencere);

    /// <summary>The target point on screen; null while the window is hidden or minimised.</summary>
    public static NOQTE? EkranNoqtesi(Hedef hedef)
    {
        if (!Yerli.IsWindowVisible(hedef.Pencere) || Yerli.IsIconic(hedef.Pencere)) return null;
        var noqte = new NOQTE(hedef.X, hedef.Y);
        return Yerli.ClientToScreen(hedef.Pencere, ref noqte) ? noqte : null;
    }
}
