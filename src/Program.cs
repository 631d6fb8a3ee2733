using ArxaKlik.Daireler;
using ArxaKlik.Model;
using ArxaKlik.Sistem;

namespace ArxaKlik;

internal static class Program
{
    private static int Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        if (args.Length < 6 || args.Length % 3 != 0)
        {
            Console.WriteLine("İstifadə: ArxaKlik.exe <rəng> <ölçü> <şəffaflıq> <pəncərə başlığı> <x> <y> [<pəncərə başlığı> <x> <y> ...]");
            return 1;
        }
        var layihe = new Layihe { DaireRengi = args[0], DaireOlcusu = int.Parse(args[1]), DaireSeffafligi = int.Parse(args[2]) };
        for (int i = 3; i < args.Length; i += 3)
            layihe.Noqteler.Add(new Noqte
            {
                Hedef = new Hedef { Pencere = Yerli.FindWindow(null, args[i]), X = int.Parse(args[i + 1]), Y = int.Parse(args[i + 2]) },
            });

        using var qat = new DaireQati(layihe);
        qat.Yenile();
        for (int i = 0; i < layihe.Noqteler.Count; i++)
            Console.WriteLine($"{i + 1} {(layihe.Noqteler[i].Aktiv ? "Aktiv" : layihe.Noqteler[i].Veziyyet)}");

        // Win32 windows belong to their thread, so keys and refreshes are all handled here.
        while (true)
        {
            while (Console.KeyAvailable)
                switch (Console.ReadKey(true).KeyChar)
                {
                    case 'q': return 0;
                    case 'g': qat.Gizle(); break;
                    case 's': qat.Goster(); break;
                }
            Thread.Sleep(100);
            qat.MovqeleriYenile();
        }
    }
}
