/*
 * Keeps one marker per project point, matched by list index, and places each marker over its
 * target window. Yenile resizes the marker list to the point count, applies the project's colour,
 * size and opacity, and marks each point active or not. MovqeleriYenile only moves markers. Gizle
 * and Goster toggle a flag that suppresses both methods.
 */
using ArxaKlik.Model;
using ArxaKlik.Xidmet;
using Sdr = System.Drawing;

namespace ArxaKlik.Daireler;

/// <summary>Layihənin bütün dairələrinin sahibi — sayı həmişə nöqtələrlə eyni saxlayır.</summary>
internal sealed class DaireQati : IDisposable
{
    private readonly Layihe _layihe;
    private readonly List<Daire> _daireler = new();
    /// <summary>
    /// While set, Yenile hides every marker and MovqeleriYenile returns at once.
    /// </summary>
    private bool _gizledilib;

    public DaireQati(Layihe layihe) => _layihe = layihe;

    /// <summary>
    /// Parses "#RRGGBB", so "#FACC15" gives (250, 204, 21); characters past six are ignored. A
    /// null, short or non-hex string throws, and the catch returns that same yellow.
    /// </summary>
    public static Sdr.Color RengiOxu(string onaltiliq)
    {
        try
        {
            string v = onaltiliq.TrimStart('#');
            return Sdr.Color.FromArgb(int.Parse(v[..2], System.Globalization.NumberStyles.HexNumber),
                                      int.Parse(v.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
                                      int.Parse(v.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
        }
        catch { return Sdr.Color.FromArgb(250, 204, 21); }
    }

    /// <summary>Dairələrin sayını nöqtələrə uyğunlaşdır; sonra hər birini yerləşdir.</summary>
    public void Yenile()
    {
        while (_daireler.Count < _layihe.Noqteler.Count) _daireler.Add(new Daire());
        // Removing from the end keeps the index pairing of the remaining markers with their
        // points.
        while (_daireler.Count > _layihe.Noqteler.Count)
        {
            var son = _daireler[^1];
            _daireler.RemoveAt(_daireler.Count - 1);
            son.Dispose();
        }

        var reng = RengiOxu(_layihe.DaireRengi);
        for (int i = 0; i < _layihe.Noqteler.Count; i++)
        {
            var nk = _layihe.Noqteler[i];
            var daire = _daireler[i];
            // Marks each point as active or not; Veziyyet is only written for invalid points and
            // is never cleared here.
            bool etibarli = Hedefci.Etibarli(nk.Hedef);
            nk.Aktiv = etibarli;
            if (!etibarli) nk.Veziyyet = "Aktiv deyil";

            // The number follows the point's position in the list, starting at 1; it is set
            // before the checks, as MovqeleriYenile may show the marker later.
            daire.Gorunusu(i + 1, reng, _layihe.DaireOlcusu, _layihe.DaireSeffafligi, false);
            if (!etibarli || _gizledilib) { daire.Gorunur = false; continue; }

            var ekran = Hedefci.EkranNoqtesi(nk.Hedef);
            // There is no screen point while the target window is hidden or minimised.
            if (ekran is null) { daire.Gorunur = false; continue; }

            daire.Gorunur = true;
            daire.Merkezle(ekran.Value);
        }
    }

    /// <summary>Hədəflər tərpənəndə mövqelər köhnəlir — yalnız mövqeləri yeniləyir,
    /// görünüşü yenidən qurmur.</summary>
    public void MovqeleriYenile()
    {
        if (_gizledilib) return;
        // Bounded by both counts, since the points may have changed since the last Yenile.
        for (int i = 0; i < _daireler.Count && i < _layihe.Noqteler.Count; i++)
        {
            var nk = _layihe.Noqteler[i];
            var daire = _daireler[i];
            if (!Hedefci.Etibarli(nk.Hedef)) { daire.Gorunur = false; continue; }
            var ekran = Hedefci.EkranNoqtesi(nk.Hedef);
            // Unlike Yenile, a missing screen point leaves the marker as it was.
            if (ekran is null) continue;
            daire.Gorunur = true;
            daire.Merkezle(ekran.Value);
        }
    }

    public void Gizle() { _gizledilib = true; foreach (var d in _daireler) d.Gorunur = false; }

    /// <summary>
    /// Clearing the flag alone would not show anything, so a full Yenile follows.
    /// </summary>
    public void Goster() { _gizledilib = false; Yenile(); }

    public void Dispose()
    {
        foreach (var d in _daireler) d.Dispose();
        _daireler.Clear();
    }
}
