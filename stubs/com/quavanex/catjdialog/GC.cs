// Stand-in for CATJDialog's layout values: grid constraints, rectangles, sizes.
using System;

namespace com.quavanex.catjdialog
{
    public class GC
    {
        public int x, y, w, h, anchor, fill;

        public GC() : this(0, 0, 1, 1, 0, 0) { }

        public GC(int iX, int iY, int iW, int iH, int iAnchor, int iFill)
        {
            x = iX; y = iY; w = iW; h = iH; anchor = iAnchor; fill = iFill;
        }

        public override String ToString() { return "GC(" + x + "," + y + "," + w + "," + h + "," + anchor + "," + fill + ")"; }
    }

    public class CATRect
    {
        public int x, y, w, h;
        public CATRect(int iX, int iY, int iW, int iH) { x = iX; y = iY; w = iW; h = iH; }
    }

    public class CATSize
    {
        public int w, h;
        public CATSize(int iW, int iH) { w = iW; h = iH; }
    }

    public class CATPosition
    {
        // A loose position leaves the size to the browser: no rectangle, or no width or height.
        public static bool isLooseConstr(CATRect iRect) { return iRect == null || iRect.w <= 0 || iRect.h <= 0; }
    }
}
