// Stand-in for CATJDialog's sort services: a stable sort of arrays with string comparators.
using System;
using System.Collections;

namespace com.quavanex.catjdialog
{
    public class CATSortServices
    {
        private class StringComparator : IComparer
        {
            private bool _caseSensitive;
            public StringComparator(bool iCaseSensitive) { _caseSensitive = iCaseSensitive; }

            public int Compare(Object a, Object b)
            {
                if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
                return _caseSensitive ? String.CompareOrdinal(a.ToString(), b.ToString())
                                      : String.Compare(a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase);
            }
        }

        public static IComparer getStringComparator(bool iCaseSensitive) { return new StringComparator(iCaseSensitive); }

        // Sorts in place, equal elements keeping their order; descending when asked.
        public static void sort(Object[] ioArray, IComparer iComparator, bool iDescending)
        {
            if (ioArray == null || ioArray.Length < 2) return;
            Object[] tmp = new Object[ioArray.Length];
            mergeSort(ioArray, tmp, 0, ioArray.Length, iComparator, iDescending ? -1 : 1);
        }

        private static void mergeSort(Object[] a, Object[] tmp, int lo, int hi, IComparer c, int sign)
        {
            if (hi - lo < 2) return;
            int mid = (lo + hi) / 2;
            mergeSort(a, tmp, lo, mid, c, sign);
            mergeSort(a, tmp, mid, hi, c, sign);
            int i = lo, j = mid, k = lo;
            while (i < mid && j < hi) tmp[k++] = sign * c.Compare(a[j], a[i]) < 0 ? a[j++] : a[i++];
            while (i < mid) tmp[k++] = a[i++];
            while (j < hi) tmp[k++] = a[j++];
            Array.Copy(tmp, lo, a, lo, hi - lo);
        }
    }
}
