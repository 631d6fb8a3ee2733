/*
 * Shows each numbered circle in its own always-on-top popup window that takes no clicks and no
 * focus. The window class is registered once per process, and each instance creates its own
 * window. Gorunusu stores the look and Merkezle stores the position. Ciz paints the circle into a
 * bitmap only while the window is visible. Tetbiq then pushes that bitmap to the stored position
 * with UpdateLayeredWindow.
 */
using System.Runtime.InteropServices;
using ArxaKlik.Sistem;

namespace ArxaKlik.Daireler;

/// <summary>
/// Ekran üzərindəki kiçik, keçilməz pəncərələrdir; hər biri bir nöqtəni nömrəsi ilə göstərir.
/// </summary>
internal sealed class Daire : IDisposable
{
    private const string SinifAdi = "ArxaKlikDaireSinfi";
    /// <summary>
    /// Static, so the delegate stays reachable for as long as the native class holds its function
    /// pointer.
    /// </summary>
    private static PencereProseduru? _prosedur;
    /// <summary>
    /// Set after the first registration so that later instances skip registering the class again.
    /// </summary>
    private static bool _sinifHazir;

    private nint _hwnd;
    private bool _passiv;
    private bool _gorunur;
    private int _x;
    private int _y;

    // Buferdə cızılır, sonra layered pəncərə olaraq tətbiq edilir.
    private int _nomre = 1;
    private int _olcu = 34;
    private int _seffaflik = 85;
    private System.Drawing.Color _reng = System.Drawing.Color.FromArgb(250, 204, 21);

    public Daire()
    {
        SinfiHazirla();
        // Layered windows allow per-pixel alpha. Transparent lets mouse input pass through,
        // toolwindow keeps the window off the taskbar, and noactivate stops it taking focus.
        int uslub = Yerli.WS_EX_LAYERED | Yerli.WS_EX_TRANSPARENT
                  | Yerli.WS_EX_TOOLWINDOW | Yerli.WS_EX_NOACTIVATE;
        _hwnd = Yerli.CreateWindowEx(uslub, SinifAdi, null,
            Yerli.WS_POPUP, 0, 0, _olcu, _olcu, 0, 0, Yerli.GetModuleHandle(null), 0);
        // If creation fails, _hwnd stays 0, and the other members check for that and skip their
        // window calls.
        if (_hwnd != 0)
            Yerli.SetWindowPos(_hwnd, Yerli.HWND_TOPMOST, 0, 0, _olcu, _olcu, Yerli.SWP_NOMOVE | Yerli.SWP_NOACTIVATE);
    }

    private static void SinfiHazirla()
    {
        if (_sinifHazir) return;
        _prosedur = (h, m, w, l) => Yerli.DefWindowProc(h, m, w, l);
        var pc = new PENCERESINFI
        {
            cbSize = Marshal.SizeOf<PENCERESINFI>(),
            style = 0,
            lpfnWndProc = Marshal.GetFunctionPointerForDelegate(_prosedur),
            hInstance = Yerli.GetModuleHandle(null),
            lpszClassName = SinifAdi,
        };
        Yerli.RegisterClassEx(ref pc);
        _sinifHazir = true;
    }

    public bool Gorunur
    {
        get => _gorunur;
        set
        {
            // Setting the current value again does nothing; with no window, _gorunur stays false.
            if (_gorunur == value || _hwnd == 0) return;
            _gorunur = value;
            Yerli.ShowWindow(_hwnd, value ? Yerli.SW_SHOWNOACTIVATE : Yerli.SW_HIDE);
            // Ciz skips drawing while the window is hidden, so changes made in the meantime are
            // painted here on showing.
            if (value) Ciz();
        }
    }

    /// <summary>Bütün göründü dəyərlərini verir; yalnız dəyişən vəziyyətlər buferi yenidən cızır.</summary>
    public void Gorunusu(int nomre, System.Drawing.Color reng, int olcu, int seffaflik, bool passiv)
    {
        // Values are clamped before the comparison: a size of 120 becomes 96, and an opacity of 5
        // becomes 10.
        olcu = Math.Clamp(olcu, 16, 96);
        seffaflik = Math.Clamp(seffaflik, 10, 100);
        if (_nomre == nomre && _reng == reng && _olcu == olcu && _seffaflik == seffaflik && _passiv == passiv)
            return;
        _nomre = nomre; _reng = reng; _olcu = olcu; _seffaflik = seffaflik; _passiv = passiv;
        Ciz();
    }

    /// <summary>Pəncərəni verilən ekran nöqtəsinin üzərində mərkəzləyir.</summary>
    public void Merkezle(NOQTE ekran)
    {
        if (_hwnd == 0) return;
        // Integer halving centres the square; with a point at (500, 300) and a size of 34, the
        // corner lands at (483, 283).
        int x = ekran.X - _olcu / 2, y = ekran.Y - _olcu / 2;
        // Skips the window call when the corner has not moved; _x and _y start at 0.
        if (x == _x && y == _y) return;
        _x = x; _y = y;
        // Each move also reasserts the topmost order and applies the current size.
        Yerli.SetWindowPos(_hwnd, Yerli.HWND_TOPMOST, x, y, _olcu, _olcu, Yerli.SWP_NOACTIVATE);
    }

    private void Ciz()
    {
        if (_hwnd == 0 || !_gorunur) return;
        using var sekil = new System.Drawing.Bitmap(_olcu, _olcu, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        using (var q = System.Drawing.Graphics.FromImage(sekil))
        {
            q.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            q.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            q.Clear(System.Drawing.Color.Transparent);
            // The percentage becomes a byte alpha: 85 gives 255 * 0.85 = 216.75, truncated to 216.
            int alfa = (int)(255 * (_seffaflik / 100.0));
            var fon = _passiv ? System.Drawing.Color.FromArgb(120, 120, 128) : _reng;
            // The fill and outline are inset by 2; at size 34 this gives a 29-pixel circle at (2,
            // 2).
            var d = new System.Drawing.Rectangle(2, 2, _olcu - 5, _olcu - 5);

            // The shadow is offset by 1 across and 2 down, at a third of the alpha (216 / 3 = 72).
            using (var sayə = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(alfa / 3, 0, 0, 0)))
                q.FillEllipse(sayə, new System.Drawing.Rectangle(3, 4, _olcu - 5, _olcu - 5));
            using (var fir = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(alfa, fon)))
                q.FillEllipse(fir, d);
            // The outline and the digits use alpha + 40, capped at 255, so 216 becomes 255.
            using (var kont = new System.Drawing.Pen(System.Drawing.Color.FromArgb(Math.Min(255, alfa + 40), 12, 12, 16), 2f))
                q.DrawEllipse(kont, d);

            string metn = _nomre.ToString();
            // The font shrinks with the digit count; at size 34 this gives 18.36 px for one digit,
            // 15.64 for two and 12.92 for three or more.
            float em = metn.Length >= 3 ? 0.38f : metn.Length == 2 ? 0.46f : 0.54f;
            using var sir = new System.Drawing.Font("Segoe UI", _olcu * em, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Pixel);
            using var mfir = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(Math.Min(255, alfa + 40), 12, 12, 16));
            using var af = new System.Drawing.StringFormat
                { Alignment = System.Drawing.StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center };
            q.DrawString(metn, sir, mfir, new System.Drawing.RectangleF(0, 0, _olcu, _olcu), af);
        }

        Tetbiq(sekil);
    }

    private void Tetbiq(System.Drawing.Bitmap sekil)
    {
        nint ekranDC = Yerli.GetDC(0);
        nint mem = Yerli.CreateCompatibleDC(ekranDC);
        nint hbmp = 0, onceki = 0;
        try
        {
            // GetHbitmap creates a new GDI bitmap that this method owns and deletes in the finally
            // block.
            hbmp = sekil.GetHbitmap(System.Drawing.Color.FromArgb(0));
            // The previous object is kept so it can be selected back before the bitmap is deleted.
            onceki = Yerli.SelectObject(mem, hbmp);
            var olcu = new OLCU(sekil.Width, sekil.Height);
            var qaynaq = new NOQTE(0, 0);
            var hedef = new NOQTE(_x, _y);
            var qar = new QARISDIRMA
            {
                BlendOp = Yerli.AC_SRC_OVER,
                BlendFlags = 0,
                SourceConstantAlpha = 255,
                AlphaFormat = Yerli.AC_SRC_ALPHA,
            };
            // This call also moves the window to (_x, _y) and sizes it to the bitmap.
            Yerli.UpdateLayeredWindow(_hwnd, ekranDC, ref hedef, ref olcu, mem, ref qaynaq, 0, ref qar, Yerli.ULW_ALPHA);
        }
        finally
        {
            Yerli.ReleaseDC(0, ekranDC);
            // The old object is selected back first, because GDI bitmaps should not be deleted
            // while selected into a DC.
            if (hbmp != 0) { Yerli.SelectObject(mem, onceki); Yerli.DeleteObject(hbmp); }
            Yerli.DeleteDC(mem);
        }
    }

    public void Dispose()
    {
        // Zeroing the handle makes repeated Dispose calls, and any later calls, do nothing.
        if (_hwnd == 0) return;
        Yerli.DestroyWindow(_hwnd);
        _hwnd = 0;
    }
}
