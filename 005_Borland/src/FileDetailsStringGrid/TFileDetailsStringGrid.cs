/*
 * Shows file details in a grid whose data rows sit below the fixed rows, one row per entry of
 * FileInfoList. Cell text comes from Cells, a column-first string array that UstalIloscWierszy
 * sizes to match ColCount and RowCount. Setting Directory or Mask stores the value and calls
 * Refresh. The Repaint override runs ZapelnijSiatke before the base repaint, and DrawCell prints
 * the Cells text for each cell when DefaultDrawing is on. Filename and GetFileDetails map a grid
 * row back to its FileInfoList entry by subtracting FixedRows, and most other properties pass
 * straight through to the base grid so they can be marked Browsable.
 */
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using FileDetailsStringGrid.Units;

namespace FileDetailsStringGrid
{
    [Borland.Delphi.TUnitName("FileDetailsStringGrid")]
    public partial class TFileDetailsStringGrid : TCustomDrawGrid
    {
        /// <summary>
        /// Cell text indexed as Cells[column][row]. DrawCell reads it for every cell it paints, so
        /// the outer array must reach ColCount and each inner array must reach RowCount.
        /// </summary>
        internal string[][] Cells;
        
        internal string FDirectory;
        
        internal string FMask;
        
        /// <summary>
        /// Search records for the listed files, where entry i belongs to grid row FixedRows + i;
        /// with one fixed row, Row 3 maps to index 2.
        /// </summary>
        internal TSearchRec[] FileInfoList;
        
        /// <summary>
        /// Sets the row count first, then resizes Cells to the current column and row counts.
        /// Array.Resize keeps existing strings and creates a null Cells or column array, and new
        /// slots stay null. Math.Max keeps a negative count from reaching Array.Resize, which
        /// throws on one. Example: ColCount 5 and ARows 12 give five arrays of twelve strings.
        /// </summary>
        internal void UstalIloscWierszy(int ARows)
        {
            this.RowCount = ARows;
            System.Array.Resize(ref Cells, System.Math.Max(this.ColCount, 0));
            for (int kolumna = 0; kolumna < this.ColCount; kolumna++)
            {
                System.Array.Resize(ref Cells[kolumna], System.Math.Max(this.RowCount, 0));
            }
        }
        
        internal string GetFilename()
        {
            string result = default(string);
            // Row must fall inside the list once the fixed rows are taken off; otherwise the
            // result stays null.
            if ((FileInfoList != null ? FileInfoList.Length : 0) > Row - this.FixedRows)
            {
                result = SysUtils.ExpandFileName(FileInfoList[Row - this.FixedRows].Name);
            }
            return result;
        }
        
        internal void SetDirectory(string ADirectory)
        {
            // A null or empty directory becomes "." and only one trailing backslash is dropped, so
            // "C:\Temp\" is stored as "C:\Temp" and "C:\" as "C:".
            int l = ADirectory?.Length ?? 0;
            if (l == 0)
            {
                ADirectory = ".";
                l = ADirectory.Length;
            }
            if (ADirectory[l - 1] == '\\')
            {
                ADirectory = ADirectory.Substring(0, l - 1);
            }
            FDirectory = ADirectory;
            // Refresh makes the grid redraw with the new directory.
            this.Refresh();
        }
        
        internal void SetMask(string AMask)
        {
            FMask = AMask;
            this.Refresh();
        }
        
        protected internal override void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState)
        {
            if (DefaultDrawing)
            {
                // Text starts two pixels in from the cell's left and top edges, and TextRect clips
                // it to ARect; Cells must hold an entry for this column and row.
                this.Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 2, Cells[ACol][ARow]);
            }
            // The base DrawCell runs whether or not the text was drawn here.
            base.DrawCell(ACol, ARow, ARect, AState);
        }
        
        /// <summary>
        /// Chains to the owner constructor, then sets the directory and then the mask; each setter
        /// refreshes the grid, so it redraws twice.
        /// </summary>
        public TFileDetailsStringGrid(Component AOwner, string ADirectory, string AMask) : this(AOwner)
        {
            SetDirectory(ADirectory);
            SetMask(AMask);
        }
        
        public override void Repaint()
        {
            // ZapelnijSiatke runs before the base class paints, so every repaint shows the cells
            // as that call leaves them.
            this.ZapelnijSiatke();
            base.Repaint();
        }
        
        /// <summary>
        /// Returns the search record for a data row. When ARow is a fixed row, lies at or past
        /// RowCount, or has no list entry, the result is a default record.
        /// </summary>
        public TSearchRec GetFileDetails(int ARow)
        {
            TSearchRec result = default(TSearchRec);
            if (ARow >= this.FixedRows && ARow < RowCount)
            {
                if ((FileInfoList != null ? FileInfoList.Length : 0) > ARow - this.FixedRows)
                {
                    result = FileInfoList[ARow - this.FixedRows];
                }
            }
            return result;
        }
        
        /// <summary>
        /// IndexerName gives this indexer the name ColWidths, so it shows as a ColWidths property
        /// that reads and writes the base column widths.
        /// </summary>
        [IndexerName("ColWidths")]
        [Browsable(false)]
        public int this[int Index]
        {
            get
            {
                int result;
                result = base.get_ColWidths(Index);
                return result;
            }
            set
            {
                base.set_ColWidths(Index, value);
            }
        }
        
        /// <summary>
        /// Pass-through accessor pairs re-expose the base grid's per-row heights and, below, its
        /// per-column tab stops.
        /// </summary>
        public int get_RowHeights(int Index)
        {
            int result;
            result = base.get_RowHeights(Index);
            return result;
        }
        
        public void set_RowHeights(int Index, int Value)
        {
            base.set_RowHeights(Index, Value);
        }
        
        public bool get_TabStops(int Index)
        {
            bool result;
            result = base.get_TabStops(Index);
            return result;
        }
        
        public void set_TabStops(int Index, bool Value)
        {
            base.set_TabStops(Index, Value);
        }
        
        /// <summary>
        /// Assignments to Directory and Mask go through the setter methods, so the value is
        /// normalized and the grid refreshed each time.
        /// </summary>
        [Browsable(true)]
        public string Directory
        {
            get
            {
                string result;
                result = FDirectory;
                return result;
            }
            set
            {
                SetDirectory(value);
            }
        }
        
        [Browsable(true)]
        public string Mask
        {
            get
            {
                string result;
                result = FMask;
                return result;
            }
            set
            {
                SetMask(value);
            }
        }
        
        /// <summary>
        /// Read-only: the full path of the file on the current row, or null when that row has no
        /// entry.
        /// </summary>
        [Browsable(true)]
        public string Filename
        {
            get
            {
                string result;
                result = GetFilename();
                return result;
            }
        }
        
        /// <summary>
        /// The properties from here on forward to the base grid unchanged and carry
        /// Browsable(true). DefaultValue only tells the designer which value it need not save and
        /// does not set the starting value.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)1)]
        public TBorderStyle BorderStyle
        {
            get
            {
                TBorderStyle result;
                result = base.BorderStyle;
                return result;
            }
            set
            {
                base.BorderStyle = value;
            }
        }
        
        [Browsable(true)]
        public int Col
        {
            get
            {
                int result;
                result = base.Col;
                return result;
            }
            set
            {
                base.Col = value;
            }
        }
        
        [Browsable(true)]
        [DefaultValue(5)]
        public int ColCount
        {
            get
            {
                int result;
                result = base.ColCount;
                return result;
            }
            set
            {
                base.ColCount = value;
            }
        }
        
        [Browsable(true)]
        [DefaultValue(64)]
        public int DefaultColWidth
        {
            get
            {
                int result;
                result = base.DefaultColWidth;
                return result;
            }
            set
            {
                base.DefaultColWidth = value;
            }
        }
        
        [Browsable(true)]
        public int Row
        {
            get
            {
                int result;
                result = base.Row;
                return result;
            }
            set
            {
                base.Row = value;
            }
        }
        
        [Browsable(true)]
        [DefaultValue(5)]
        public int RowCount
        {
            get
            {
                int result;
                result = base.RowCount;
                return result;
            }
            set
            {
                base.RowCount = value;
            }
        }
        
        [Browsable(true)]
        [DefaultValue(24)]
        public int DefaultRowHeight
        {
            get
            {
                int result;
                result = base.DefaultRowHeight;
                return result;
            }
            set
            {
                base.DefaultRowHeight = value;
            }
        }
        
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool DefaultDrawing
        {
            get
            {
                bool result;
                result = base.DefaultDrawing;
                return result;
            }
            set
            {
                base.DefaultDrawing = value;
            }
        }
        
        [Browsable(true)]
        [DefaultValue(-16777201)]
        public TColor FixedColor
        {
            get
            {
                TColor result;
                result = base.FixedColor;
                return result;
            }
            set
            {
                base.FixedColor = value;
            }
        }
        
        /// <summary>
        /// GridHeight, GridWidth, VisibleRowCount, VisibleColCount and HitTest have getters only,
        /// so they are read-only here.
        /// </summary>
        [Browsable(true)]
        public int GridHeight
        {
            get
            {
                int result;
                result = base.GridHeight;
                return result;
            }
        }
        
        [Browsable(true)]
        public int GridWidth
        {
            get
            {
                int result;
                result = base.GridWidth;
                return result;
            }
        }
        
        [Browsable(true)]
        public int LeftCol
        {
            get
            {
                int result;
                result = base.LeftCol;
                return result;
            }
            set
            {
                base.LeftCol = value;
            }
        }
        
        [Browsable(true)]
        public int TopRow
        {
            get
            {
                int result;
                result = base.TopRow;
                return result;
            }
            set
            {
                base.TopRow = value;
            }
        }
        
        [Browsable(true)]
        public int VisibleRowCount
        {
            get
            {
                int result;
                result = base.VisibleRowCount;
                return result;
            }
        }
        
        [Browsable(true)]
        public int VisibleColCount
        {
            get
            {
                int result;
                result = base.VisibleColCount;
                return result;
            }
        }
        
        [Browsable(true)]
        public TPoint HitTest
        {
            get
            {
                TPoint result = default(TPoint);
                result = base.HitTest;
                return result;
            }
        }
        
        [Browsable(true)]
        [DefaultValue((short)3)]
        public TScrollStyle ScrollBars
        {
            get
            {
                TScrollStyle result;
                result = base.ScrollBars;
                return result;
            }
            set
            {
                base.ScrollBars = value;
            }
        }
        
        [Browsable(true)]
        public TRect Selection
        {
            get
            {
                TRect result = default(TRect);
                result = base.Selection;
                return result;
            }
            set
            {
                base.Selection = value;
            }
        }
    }
}
