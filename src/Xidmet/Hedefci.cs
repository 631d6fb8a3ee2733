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
