using System.Drawing;
using System.Runtime.InteropServices;
using ArxaKlik.Daireler;
using ArxaKlik.Model;
using ArxaKlik.Sistem;
using Xunit;

namespace ArxaKlik.Tests;

// One class, so the tests run one after another and see only their own marker windows.
public class DaireQatiTestleri
{
    private const int SW_MINIMIZE = 6, SW_RESTORE = 9;

    [StructLayout(LayoutKind.Sequential)]
    private struct DUZBUCAQ { public int Sol, Ust, Sag, Alt; }

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern nint FindWindowEx(nint ana, nint sonra, string sinif, string? ad);

    [DllImport("user32.dll")]
    private static extern bool GetWindowRect(nint hwnd, out DUZBUCAQ d);

    /// <summary>A shown STATIC window at (x, y), 300 x 200, as a target.</summary>
    private sealed class Pencere : IDisposable
    {
        public readonly nint H;
        public Pencere(int x, int y)
        {
            H = Yerli.CreateWindowEx(0, "STATIC", "hedef", Yerli.WS_POPUP, x, y, 300, 200, 0, 0, Yerli.GetModuleHandle(null), 0);
            Yerli.ShowWindow(H, Yerli.SW_SHOWNOACTIVATE);
        }
        public void Dispose() => Yerli.DestroyWindow(H);
    }

    private static Layihe YeniLayihe(nint pencere, params (int X, int Y)[] noqteler)
    {
        var layihe = new Layihe();
        foreach (var (x, y) in noqteler)
            layihe.Noqteler.Add(new Noqte { Hedef = new Hedef { Pencere = pencere, X = x, Y = y } });
        return layihe;
    }

    private static List<nint> Daireler()
    {
        var l = new List<nint>();
        for (nint h = 0; (h = FindWindowEx(0, h, "ArxaKlikDaireSinfi", null)) != 0;) l.Add(h);
        return l;
    }

    /// <summary>Centre and width of each visible marker window, sorted.</summary>
    private static List<(int X, int Y, int Olcu)> Gorunenler() => Daireler().Where(Yerli.IsWindowVisible)
        .Select(h => { GetWindowRect(h, out var d); return (d.Sol + (d.Sag - d.Sol) / 2, d.Ust + (d.Alt - d.Ust) / 2, d.Sag - d.Sol); })
        .Order().ToList();

    [Fact]
    public void DairelerNoqtelereUygundur()
    {
        using var hedef = new Pencere(100, 100);
        var layihe = YeniLayihe(hedef.H, (20, 30), (150, 80), (250, 150));
        using var qat = new DaireQati(layihe);
        qat.Yenile();
        Assert.Equal(3, Daireler().Count);

        layihe.Noqteler.RemoveAt(2);
        qat.Yenile();
        Assert.Equal(2, Daireler().Count);
        Assert.Equal([(120, 130, 34), (250, 180, 34)], Gorunenler());

        layihe.DaireOlcusu = 200;
        qat.Yenile();
        Assert.Equal([(120, 130, 96), (250, 180, 96)], Gorunenler());
    }

    [Fact]
    public void EtibarsizVeKicildilmisHedefler()
    {
        nint olu;
        using (var p = new Pencere(0, 0)) olu = p.H;
        using var hedef = new Pencere(100, 100);
        var layihe = YeniLayihe(olu, (10, 10));
        layihe.Noqteler.Add(new Noqte { Hedef = new Hedef { Pencere = hedef.H, X = 20, Y = 30 } });
        using var qat = new DaireQati(layihe);
        qat.Yenile();
        Assert.False(layihe.Noqteler[0].Aktiv);
        Assert.Equal("Aktiv deyil", layihe.Noqteler[0].Veziyyet);
        Assert.True(layihe.Noqteler[1].Aktiv);
        Assert.Equal([(120, 130, 34)], Gorunenler());

        Yerli.ShowWindow(hedef.H, SW_MINIMIZE);
        qat.MovqeleriYenile();
        Assert.Equal([(120, 130, 34)], Gorunenler());
        layihe.DaireOlcusu = 40;
        qat.Yenile();
        Assert.Empty(Gorunenler());

        // Markers hidden at the full refresh still take its look when a later move shows them.
        layihe.Noqteler[0].Hedef.Pencere = hedef.H;
        Yerli.ShowWindow(hedef.H, SW_RESTORE);
        qat.MovqeleriYenile();
        Assert.Equal([(110, 110, 40), (120, 130, 40)], Gorunenler());
    }

    [Fact]
    public void TerpenenHedefDaireniAparir()
    {
        using var hedef = new Pencere(100, 100);
        using var qat = new DaireQati(YeniLayihe(hedef.H, (20, 30)));
        qat.Yenile();
        Yerli.SetWindowPos(hedef.H, 0, 150, 140, 300, 200, Yerli.SWP_NOACTIVATE);
        qat.MovqeleriYenile();
        Assert.Equal([(170, 170, 34)], Gorunenler());
    }

    [Fact]
    public void GizleVeGoster()
    {
        using var hedef = new Pencere(100, 100);
        using var qat = new DaireQati(YeniLayihe(hedef.H, (20, 30), (150, 80)));
        qat.Yenile();
        qat.Gizle();
        Assert.Empty(Gorunenler());
        qat.MovqeleriYenile();
        Assert.Empty(Gorunenler());
        qat.Goster();
        Assert.Equal([(120, 130, 34), (250, 180, 34)], Gorunenler());
    }

    [Fact]
    public void RengiOxu()
    {
        Assert.Equal(Color.FromArgb(255, 128, 0), DaireQati.RengiOxu("#FF8000"));
        Assert.Equal(Color.FromArgb(255, 128, 0), DaireQati.RengiOxu("FF8000"));
        Assert.Equal(Color.FromArgb(250, 204, 21), DaireQati.RengiOxu("reng deyil"));
    }

    [Fact]
    public void DisposeDaireBuraxmir()
    {
        using var hedef = new Pencere(100, 100);
        var qat = new DaireQati(YeniLayihe(hedef.H, (20, 30), (150, 80)));
        qat.Yenile();
        Assert.Equal(2, Daireler().Count);
        qat.Dispose();
        Assert.Empty(Daireler());
    }
}
