/*
 * Mirrors Win32 structures and callback signatures for P/Invoke calls. Their sequential field
 * order has to match the native layout exactly, or the marshalled data is misread.
 */
using System.Runtime.InteropServices;

namespace ArxaKlik.Sistem;

[StructLayout(LayoutKind.Sequential)]
internal struct NOQTE
{
    public int X;
    public int Y;
    public NOQTE(int x, int y) { X = x; Y = y; }
}

[StructLayout(LayoutKind.Sequential)]
internal struct OLCU
{
    public int cx;
    public int cy;
    public OLCU(int cx, int cy) { this.cx = cx; this.cy = cy; }
}

internal delegate nint QancaGeriCagirisi(int kod, nint wParam, nint lParam);

[StructLayout(LayoutKind.Sequential)]
internal struct MOUSEHOOK
{
    public NOQTE pt;
    public uint mouseData;
    public uint flags;
    public uint time;
    public nint dwExtraInfo;
}

/// <summary>
/// With Pack = 1 this is exactly four bytes, as UpdateLayeredWindow expects.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct QARISDIRMA
{
    public byte BlendOp;
    public byte BlendFlags;
    public byte SourceConstantAlpha;
    public byte AlphaFormat;
}

internal delegate nint PencereProseduru(nint hwnd, uint mesaj, nint wParam, nint lParam);

/// <summary>
/// Unicode marshalling passes the names as wide strings; cbSize must be filled in from
/// Marshal.SizeOf before registering.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal struct PENCERESINFI
{
    public int cbSize;
    public int style;
    public nint lpfnWndProc;
    public int cbClsExtra;
    public int cbWndExtra;
    public nint hInstance;
    public nint hIcon;
    public nint hCursor;
    public nint hbrBackground;
    [MarshalAs(UnmanagedType.LPWStr)]
    public string? lpszMenuName;
    [MarshalAs(UnmanagedType.LPWStr)]
    public string lpszClassName;
    public nint hIconSm;
}

internal delegate void HadiseGeriCagirisi(nint qanca, uint hadise, nint hwnd, int obyektId, int usaqId, uint axinId, uint vaxt);
