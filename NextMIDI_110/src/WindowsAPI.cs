/*
 * Declares Win32 structures, gdi32 and user32 imports, and constants for drawing straight to
 * device contexts, plus a DataTypeInfo record. The imports follow the usual GDI pattern: create a
 * memory DC and bitmap, select pens, brushes, fonts or bitmaps into a DC, then draw or copy
 * pixels. The caller then restores the old objects and frees each handle it created. None of these
 * types hold state between calls.
 */
namespace NextMIDI_110
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Only one RGBQUAD follows the header, which suits formats that need no colour table, such as
    /// BI_RGB at 24 or 32 bits.
    /// </summary>
    public struct BITMAPINFO
    {
        public BITMAPINFOHEADER bmiHeader;
        public RGBQUAD bmiColors;
    }

    public struct BITMAPINFOHEADER
    {
        /// <summary>
        /// Callers set biSize to the header size, 40 bytes. A positive biHeight means bottom-up
        /// rows, and a negative one means top-down rows.
        /// </summary>
        public uint biSize;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }

    /// <summary>
    /// Names one data type by number, with a full name, a display name and an IsInternal flag.
    /// </summary>
    public struct DataTypeInfo
    {
        public int TypeID;
        public string FullName;
        public string ViewName;
        public bool IsInternal;
    }

    public static class GDI
    {
        [DllImport("gdi32.dll", EntryPoint = "MoveToEx")]
        public static extern bool MoveToEx(IntPtr hdc, int X, int Y, IntPtr lpPoint);

        [DllImport("gdi32.dll", EntryPoint = "LineTo")]
        public static extern bool LineTo(IntPtr hdc, int nXEnd, int nYEnd);

        [DllImport("gdi32.dll", EntryPoint = "FillRgn")]
        public static extern bool FillRgn(IntPtr hdc, IntPtr hrgn, IntPtr hbr);

        /// <summary>
        /// No CharSet is set, so the string is marshalled as ANSI and TextOutA is bound, which
        /// means cbString counts ANSI bytes.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "TextOut")]
        public static extern bool TextOut(IntPtr hdc, int nXStart, int nYStart, string lpString, int cbString);

        /// <summary>
        /// The region must later be freed with DeleteObject.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateRectRgn")]
        public static extern IntPtr CreateRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        /// <summary>
        /// Colours are COLORREF values laid out as 0x00BBGGRR, so pure red is 0x000000FF; the same
        /// layout applies to CreatePen and SetTextColor. The brush must be freed with DeleteObject.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateSolidBrush")]
        public static extern IntPtr CreateSolidBrush(uint crColor);

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll", EntryPoint = "GetStockObject")]
        public static extern IntPtr GetStockObject(int fnObject);

        /// <summary>
        /// Returns the object that was selected before; select it back before deleting the new
        /// object or the DC.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SelectObject")]
        public static extern IntPtr SelectObject([In] IntPtr hdc, [In] IntPtr hgdiobj);

        [DllImport("gdi32.dll", EntryPoint = "CreateFontIndirect")]
        public static extern IntPtr CreateFontIndirect([In] ref LOGFONT lplf);

        /// <summary>
        /// Each BeginPaint must be paired with an EndPaint that uses the same PAINTSTRUCT.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "BeginPaint")]
        public static extern IntPtr BeginPaint(IntPtr hwnd, out PAINTSTRUCT lpPaint);

        [DllImport("user32.dll", EntryPoint = "EndPaint")]
        public static extern bool EndPaint(IntPtr hWnd, [In] ref PAINTSTRUCT lpPaint);

        [DllImport("gdi32.dll", EntryPoint = "SetBkMode")]
        public static extern int SetBkMode(IntPtr hdc, int iBkMode);

        [DllImport("gdi32.dll", EntryPoint = "SetTextColor")]
        public static extern int SetTextColor(IntPtr hdc, int crColor);

        [DllImport("gdi32.dll", EntryPoint = "CreatePen")]
        public static extern IntPtr CreatePen(int fnPenStyle, int nWidth, uint crColor);

        /// <summary>
        /// Free the DC with DeleteDC, and the bitmap with DeleteObject once the old bitmap has been
        /// selected back in.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleBitmap")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

        [DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
        public static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwRop);

        /// <summary>
        /// Each scan line in lpvBits is padded to a multiple of 4 bytes: a 10-pixel row at 24 bits
        /// takes 30 bytes and is stored as 32.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "SetDIBits")]
        public static extern int SetDIBits(IntPtr hdc, IntPtr hbmp, uint uStartScan, uint cScanLines, byte[] lpvBits, [In] ref BITMAPINFO lpbmi, uint fuColorUse);

        [DllImport("gdi32.dll", EntryPoint = "StretchDIBits")]
        public static extern int StretchDIBits(IntPtr hdc, int XDest, int YDest, int nDestWidth, int nDestHeight, int XSrc, int YSrc, int nSrcWidth, int nSrcHeight, byte[] lpBits, [In] ref BITMAPINFO lpBitsInfo, uint iUsage, uint dwRop);
    }

    public static class GDIConst
    {
        public const uint DIB_RGB_COLORS = 0;
        /// <summary>
        /// Raster-operation codes for BitBlt and StretchDIBits: SRCCOPY copies the source pixels,
        /// and WHITENESS fills the area with white.
        /// </summary>
        public const int SRCCOPY = 0xCC0020;
        public const int PS_SOLID = 0;
        /// <summary>
        /// Value for SetBkMode, so that text is drawn without filling its background.
        /// </summary>
        public const int TRANSPARENT = 1;
        /// <summary>
        /// Index for GetStockObject; a DC with this pen selected draws no outlines.
        /// </summary>
        public const int NULL_PEN = 8;
        /// <summary>
        /// Character-set value for the lfCharSet field of a LOGFONT.
        /// </summary>
        public const int SHIFTJIS_CHARSET = 128;
        public const int WHITENESS = 0xFF0062;
        public const uint BI_RGB = 0;
    }
}
