namespace ArxaKlik.Model;

/// <summary>
/// Units of time.
/// </summary>
internal enum Vahid { Saniye, Deqiqe, Saat }

internal enum EmeliyyatNovu { SolKlik, SagKlik, Gozle }

internal enum BaglamaDavranisi { Sorus, TamBagla, ArxaPlanda }

internal enum OlcuDavranisi { Nisbi, Sabit }

internal enum TekrarRejimi { BirDefe, SayIle, Sonsuz }

/// <summary>
/// Run states of a project, from ready to finished or error.
/// </summary>
internal enum LayiheVeziyyeti { Hazir, BaslangicGozleyir, Isleyir, MuveqqetiDayandirilib, Dayandirilib, Tamamlanib, Xeta }

/// <summary>
/// A project: its points and the look of their markers.
/// </summary>
internal sealed class Layihe
{
    public List<Noqte> Noqteler { get; set; } = new();
    public string DaireRengi { get; set; } = "#FACC15";
    public int DaireOlcusu { get; set; } = 34;
    public int DaireSeffafligi { get; set; } = 85;
}

internal sealed class Noqte
{
    public Hedef Hedef { get; set; } = new();
    public bool Aktiv { get; set; }
    public string Veziyyet { get; set; } = "";
}

/// <summary>
/// A target window and a point in its client coordinates.
/// </summary>
internal sealed class Hedef
{
    public nint Pencere { get; set; }
    public int X { get; set; }
    public int Y { get; set; }
}
