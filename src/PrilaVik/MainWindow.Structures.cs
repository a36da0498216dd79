/*
 * Data shapes used by the main window. Accumulator keeps running per-minute totals over a list of
 * Detail records and recomputes them only when the number of records to include changes. POINT,
 * MINMAXINFO and WINDOWPOS mirror Win32 structures so they can be marshaled to and from window
 * messages. BulletinBoard is a plain holder for one day's usage figures.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Net.Mail;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Drawing.Imaging;

namespace PrilaVik
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Mutable value type: calling accumulating on a copy, for example one returned from a
        /// property, updates the copy and not the stored struct.
        /// </summary>
        public struct Accumulator
        {
            // represents number of clicks per minute
            public int clicks_min;
            // recordes scroller number of movements (up or down) per minute
            public int scroller_min;
            // represents distance (meter) mouse has passed per minute
            public int distance_min;
            /// <summary>
            /// Sum of Detail.up_min over the counted records, filled the same way as the three
            /// totals above.
            /// </summary>
            public int up_min;
            /// <summary>
            /// Number of leading records the totals were last computed from; accumulating uses it
            /// as a cache key. A default struct starts at 0.
            /// </summary>
            public int count;

            void clear()
            {
                // -1 differs from any non-negative n, so the next accumulating call recomputes
                // from scratch.
                count = -1;
            }
            /// <summary>
            /// Recomputes all four totals from the first n entries of CollectedRecords. Nothing is
            /// added incrementally: going from count 2 to n 3 zeroes the sums and re-adds records
            /// 0, 1 and 2. n must not exceed the list size, and each of those entries must be a
            /// Detail; otherwise indexing throws or the as-cast yields null and the field read
            /// throws.
            /// </summary>
            public void accumulating( int n, ArrayList CollectedRecords )
            {
                // Same n means the totals are kept as they are, even if the records inside that
                // range were changed since the last call.
                if ( n != count )
                {
                    clicks_min = 0;
                    scroller_min = 0;
                    distance_min = 0;
                    up_min = 0;
                    
                    for ( int i = 0; i < n; i++ )
                    {
                        Detail pData = CollectedRecords[i] as Detail;
                        clicks_min += pData.clicks_min;
                        scroller_min += pData.scroller_min;
                        distance_min += pData.distance_min;
                        up_min += pData.up_min;
                    }
                    // Stored only after the loop finishes, so an exception inside it leaves count
                    // at its old value and the totals partly summed.
                    count = n;
                }
            }
        };
        
        /// <summary>
        /// Sequential layout keeps X then Y in memory order, matching the native two-int point used
        /// inside MINMAXINFO.
        /// </summary>
        [StructLayout( LayoutKind.Sequential )]
        internal struct POINT
        {
            internal int X;
            internal int Y;
        }

        /// <summary>
        /// Marshaling maps fields by position, so the five points must stay in this exact order to
        /// line up with the native structure.
        /// </summary>
        [StructLayout( LayoutKind.Sequential )]
        internal struct MINMAXINFO
        {
            internal POINT ptReserved;
            internal POINT ptMaxSize;
            internal POINT ptMaxPosition;
            internal POINT ptMinTrackSize;
            internal POINT ptMaxTrackSize;
        };

        /// <summary>
        /// Field order and widths (two handles, four 32-bit ints, one unsigned flags word) must
        /// match the native layout for marshaling to read it correctly.
        /// </summary>
        [StructLayout( LayoutKind.Sequential )]
        internal struct WINDOWPOS
        {
            internal IntPtr hwnd;
            internal IntPtr hWndInsertAfter;
            internal Int32 x;
            internal Int32 y;
            internal Int32 cx;
            internal Int32 cy;
            internal UInt32 flags;
        }
    }
    /// <summary>
    /// Holds one date's usage summary; it has no behaviour of its own.
    /// </summary>
    public class BulletinBoard
    {
        public DateTime date { get; set; }
        public double usedMinutes { get; set; }
        public int clicks { get; set; }
        public int distance { get; set; }
        public int clicks_keyboard { get; set; }
    }
}
