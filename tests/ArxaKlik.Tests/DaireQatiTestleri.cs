using ArxaKlik.Daireler;
using ArxaKlik.Model;
using Xunit;

namespace ArxaKlik.Tests;

public class DaireQatiTestleri
{
    [Fact]
    public void EtibarsizHedefAktivDeyil()
    {
        var layihe = new Layihe();
        layihe.Noqteler.Add(new Noqte());
        using var qat = new DaireQati(layihe);
        qat.Yenile();
        Assert.False(layihe.Noqteler[0].Aktiv);
        Assert.Equal("Aktiv deyil", layihe.Noqteler[0].Veziyyet);
    }
}
