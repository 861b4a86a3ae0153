/*
 * Wraps a native table cell collection. Through it a caller can enumerate and index cells, read
 * counts, edit the grid (size, widths, heights, merges and splits) and get or set border styles.
 * The constructor binds twenty-one vtable slots to delegates in a fixed order and may add a
 * reference. Every method or property then forwards pInterface and its arguments to one delegate
 * and throws for a failing HRESULT. Interface pointers that come back become new TableCell,
 * Engine, Document or Enumerator<TableCell> wrappers, or null when they are zero.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Security;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Galtarix.OmniPageCSDK.IproPlus
{



/// <summary>
/// IEnumerable lets foreach walk the cells through the native enumerator from GetEnumerator; the
/// non-generic interface yields items typed as object.
/// </summary>
public class TableCells : CoClass, IEnumerable
{

    //constructor
    [SecuritySafeCritical]
    internal TableCells(IntPtr ptrinterface, bool addref)
    {
        // pInterface must be set before the slots are read, since the vtable is located through
        // this pointer.
        pInterface = ptrinterface;
        IntPtr pfuncptr = vtable.Initialize(pInterface, false);
        // These twenty-one reads advance through the vtable with the shared pfuncptr, so their
        // order is the binding. Inserting, dropping or reordering one line shifts every later
        // delegate onto the wrong native function. The declaration order of the delegate types and
        // fields below has no effect.
        pGet_NewEnum = vtable.ReadFunction<Get_NewEnumDelegate>(ref pfuncptr);
        pGetItem = vtable.ReadFunction<GetItemDelegate>(ref pfuncptr);
        pGetCount = vtable.ReadFunction<GetCountDelegate>(ref pfuncptr);
        pGetEngine = vtable.ReadFunction<GetEngineDelegate>(ref pfuncptr);
        pGetDocument = vtable.ReadFunction<GetDocumentDelegate>(ref pfuncptr);
        pLocateCells = vtable.ReadFunction<LocateCellsDelegate>(ref pfuncptr);
        pSetGrid = vtable.ReadFunction<SetGridDelegate>(ref pfuncptr);
        pGetColumnWidth = vtable.ReadFunction<GetColumnWidthDelegate>(ref pfuncptr);
        pSetColumnWidth = vtable.ReadFunction<SetColumnWidthDelegate>(ref pfuncptr);
        pGetRowHeight = vtable.ReadFunction<GetRowHeightDelegate>(ref pfuncptr);
        pSetRowHeight = vtable.ReadFunction<SetRowHeightDelegate>(ref pfuncptr);
        pMergeColumns = vtable.ReadFunction<MergeColumnsDelegate>(ref pfuncptr);
        pMergeRows = vtable.ReadFunction<MergeRowsDelegate>(ref pfuncptr);
        pSplitColumn = vtable.ReadFunction<SplitColumnDelegate>(ref pfuncptr);
        pSplitRow = vtable.ReadFunction<SplitRowDelegate>(ref pfuncptr);
        pGetTableBorder = vtable.ReadFunction<GetTableBorderDelegate>(ref pfuncptr);
        pSetTableBorder = vtable.ReadFunction<SetTableBorderDelegate>(ref pfuncptr);
        pGetCellBorder = vtable.ReadFunction<GetCellBorderDelegate>(ref pfuncptr);
        pSetCellBorder = vtable.ReadFunction<SetCellBorderDelegate>(ref pfuncptr);
        pGetColumnCount = vtable.ReadFunction<GetColumnCountDelegate>(ref pfuncptr);
        pGetRowCount = vtable.ReadFunction<GetRowCountDelegate>(ref pfuncptr);
        // Wrappers built from pointers this class receives through out parameters are made with
        // false, so they take over the reference the native side already counted. true is for a
        // caller that keeps its own reference.
        if (addref)
        {  
            vtable.pAddRef(pInterface);
        }
    }
    //delegates
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetCellBorderDelegate([In] IntPtr pInterface, out CELLBORDERSTYLE Border);
    /// <summary>
    /// Every delegate returns the raw HRESULT and takes the interface pointer first; out parameters
    /// carry results, and [In] parameters pass ints, enums or structs by value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetColumnCountDelegate([In] IntPtr pInterface, out int Count);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetColumnWidthDelegate([In] IntPtr pInterface, [In] int Column, out int Width);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetCountDelegate([In] IntPtr pInterface, out int Count);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetDocumentDelegate([In] IntPtr pInterface, out IntPtr Document);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetEngineDelegate([In] IntPtr pInterface, out IntPtr Engine);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetItemDelegate([In] IntPtr pInterface, [In] int Index, out IntPtr TableCell);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetRowCountDelegate([In] IntPtr pInterface, out int Count);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetRowHeightDelegate([In] IntPtr pInterface, [In] int Row, out int Height);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int GetTableBorderDelegate([In] IntPtr pInterface, out CELLBORDERSTYLE Border);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int Get_NewEnumDelegate([In] IntPtr pInterface, out IntPtr pEnum);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int LocateCellsDelegate([In] IntPtr pInterface);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int MergeColumnsDelegate([In] IntPtr pInterface, [In] int Start, [In] int End, [In] int Row);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int MergeRowsDelegate([In] IntPtr pInterface, [In] int Start, [In] int End, [In] int Column);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetCellBorderDelegate([In] IntPtr pInterface, [In] CELLBORDERSTYLE value);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetColumnWidthDelegate([In] IntPtr pInterface, [In] int Column, [In] int Width);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetGridDelegate([In] IntPtr pInterface, [In] int Columns, [In] int Rows);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetRowHeightDelegate([In] IntPtr pInterface, [In] int Row, [In] int Height);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SetTableBorderDelegate([In] IntPtr pInterface, [In] CELLBORDERSTYLE value);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SplitColumnDelegate([In] IntPtr pInterface, [In] int Column, [In] int Position, [In] int Row);
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressUnmanagedCodeSecurity]
    internal delegate int SplitRowDelegate([In] IntPtr pInterface, [In] int Row, [In] int Position, [In] int Column);
    /// <summary>
    /// Each field is filled once in the constructor and then only invoked; a field left null would
    /// throw on its first use.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Get_NewEnumDelegate pGet_NewEnum;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetItemDelegate pGetItem;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetCountDelegate pGetCount;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetEngineDelegate pGetEngine;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetDocumentDelegate pGetDocument;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal LocateCellsDelegate pLocateCells;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetGridDelegate pSetGrid;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetColumnWidthDelegate pGetColumnWidth;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetColumnWidthDelegate pSetColumnWidth;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetRowHeightDelegate pGetRowHeight;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetRowHeightDelegate pSetRowHeight;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal MergeColumnsDelegate pMergeColumns;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal MergeRowsDelegate pMergeRows;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SplitColumnDelegate pSplitColumn;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SplitRowDelegate pSplitRow;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetTableBorderDelegate pGetTableBorder;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetTableBorderDelegate pSetTableBorder;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetCellBorderDelegate pGetCellBorder;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SetCellBorderDelegate pSetCellBorder;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetColumnCountDelegate pGetColumnCount;
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal GetRowCountDelegate pGetRowCount;
    //vtable property
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal VTable vtable = new VTable();
    /// <summary>
    /// Exposes this instance's slot reader to the CoClass base, which uses the same table for
    /// shared work.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal override VTable VTable
    {
      get { return vtable;  }
    }
    //methods
    [SecuritySafeCritical]
    public IEnumerator GetEnumerator()
    {
        IntPtr pEnum2;
        // A failing HRESULT throws before the enumerator pointer is examined.
        Marshal.ThrowExceptionForHR(pGet_NewEnum(pInterface, out pEnum2));
        if (pEnum2 != IntPtr.Zero)
        {
                // The raw enumerator pointer goes to Enumerator<TableCell>, which produces the
                // TableCell items.
                return new Enumerator<TableCell>(pEnum2);            
        }
        // A zero pointer with a success HRESULT makes this method return null instead of an
        // enumerator.
        return null;
    }
    [SecuritySafeCritical]
    public void GetItem(int Index, ref TableCell TableCell)
    {
        //HRESULT Item([in] LONG Index, [out, retval] ITableCell** ppTableCell);
        IntPtr TableCell_Interface;
        // Index is passed unchanged with no managed range check. An out-of-range index therefore
        // shows up as an exception from the HRESULT or as a null cell, whichever the native side
        // returns.
        Marshal.ThrowExceptionForHR(pGetItem(pInterface,Index, out TableCell_Interface));
        // The ref argument is always overwritten, so whatever the caller passed in is discarded.
        // For example, a non-null cell passed in comes back as null when the native side returns a
        // zero pointer.
        if (TableCell_Interface == System.IntPtr.Zero)
        {
            TableCell = null;
        }
        else
        {
            // false adopts the reference returned through the out parameter; passing true here
            // would count the cell twice.
            TableCell = new TableCell(TableCell_Interface, false);
        }
    }
    [SecuritySafeCritical]
    public void GetEngine(out Engine Engine)
    {
        IntPtr Engine_Interface;
        // Same pattern as in TableCell: throw on failure, null for a zero pointer, otherwise a
        // wrapper that takes over the returned reference.
        Marshal.ThrowExceptionForHR(pGetEngine(pInterface, out Engine_Interface));
        if (Engine_Interface == System.IntPtr.Zero)
        {
            Engine = null;
        }
        else
        {
            Engine = new Engine(Engine_Interface, false);
        }
    }
    [SecuritySafeCritical]
    public void GetDocument(out Document Document)
    {
        IntPtr Document_Interface;
        // Mirrors GetEngine for the owning document.
        Marshal.ThrowExceptionForHR(pGetDocument(pInterface, out Document_Interface));
        if (Document_Interface == System.IntPtr.Zero)
        {
            Document = null;
        }
        else
        {
            Document = new Document(Document_Interface, false);
        }
    }
    [SecuritySafeCritical]
    public void LocateCells()
    {
        //HRESULT LocateCells();
        Marshal.ThrowExceptionForHR(pLocateCells(pInterface));
    }
    [SecuritySafeCritical]
    public void SetGrid(int Columns, int Rows)
    {
        //HRESULT SetGrid([in] LONG Columns, [in] LONG Rows);
        Marshal.ThrowExceptionForHR(pSetGrid(pInterface,Columns, Rows));
    }
    [SecuritySafeCritical]
    public int GetColumnWidth(int Column)
    {
        //HRESULT GetColumnWidth([in] LONG Column, [out, retval] LONG* Width);
        int Width;
        // The width comes back through the out parameter and is returned as is, with no unit
        // conversion on this side.
        Marshal.ThrowExceptionForHR(pGetColumnWidth(pInterface,Column, out Width));
        return Width;
    }
    [SecuritySafeCritical]
    public void SetColumnWidth(int Column, int Width)
    {
        //HRESULT SetColumnWidth([in] LONG Column, [in] LONG Width);
        Marshal.ThrowExceptionForHR(pSetColumnWidth(pInterface,Column, Width));
    }
    [SecuritySafeCritical]
    public int GetRowHeight(int Row)
    {
        //HRESULT GetRowHeight([in] LONG Row, [out, retval] LONG* Height);
        int Height;
        // Mirrors GetColumnWidth for rows: the height is returned as the native side reports it.
        Marshal.ThrowExceptionForHR(pGetRowHeight(pInterface,Row, out Height));
        return Height;
    }
    [SecuritySafeCritical]
    public void SetRowHeight(int Row, int Height)
    {
        //HRESULT SetRowHeight([in] LONG Row, [in] LONG Height);
        Marshal.ThrowExceptionForHR(pSetRowHeight(pInterface,Row, Height));
    }
    [SecuritySafeCritical]
    public void MergeColumns(int Start, int End, int Row = -1)
    {
        //HRESULT MergeColumns([in] LONG Start, [in] LONG End, [optional, [defaultvalue](-1)] in LONG Row);
        Marshal.ThrowExceptionForHR(pMergeColumns(pInterface,Start, End, Row));
    }
    [SecuritySafeCritical]
    public void MergeRows(int Start, int End, int Column = -1)
    {
        //HRESULT MergeRows([in] LONG Start, [in] LONG End, [optional, [defaultvalue](-1)] in LONG Column);
        Marshal.ThrowExceptionForHR(pMergeRows(pInterface,Start, End, Column));
    }
    [SecuritySafeCritical]
    public void SplitColumn(int Column, int Position = -1, int Row = -1)
    {
        //HRESULT SplitColumn([in] LONG Column, [optional, [defaultvalue](-1)] in LONG Position, [optional, [defaultvalue](-1)] in LONG Row);
        Marshal.ThrowExceptionForHR(pSplitColumn(pInterface,Column, Position, Row));
    }
    [SecuritySafeCritical]
    public void SplitRow(int Row, int Position = -1, int Column = -1)
    {
        //HRESULT SplitRow([in] LONG Row, [optional, [defaultvalue](-1)] in LONG Position, [optional, [defaultvalue](-1)] in LONG Column);
        Marshal.ThrowExceptionForHR(pSplitRow(pInterface,Row, Position, Column));
    }
    //properties
    public CELLBORDERSTYLE CellBorder
    {
        [SecuritySafeCritical]
        get
        {
            CELLBORDERSTYLE Border;
            // Each read makes one native call and returns the CELLBORDERSTYLE by value.
            Marshal.ThrowExceptionForHR(pGetCellBorder(pInterface, out Border));
            return Border;
        }
        [SecuritySafeCritical]
        set
        {
            // The value is sent unchecked; a rejected style surfaces only as an exception.
            Marshal.ThrowExceptionForHR(pSetCellBorder(pInterface,  value));
        }
    }
    /// <summary>
    /// Read-only; columns change only through grid operations such as SetGrid, MergeColumns and
    /// SplitColumn.
    /// </summary>
    public int ColumnCount
    {
        [SecuritySafeCritical]
        get
        {
            int  Count;
            Marshal.ThrowExceptionForHR(pGetColumnCount(pInterface, out Count));
            return Count;
        }
    }
    
    /// <summary>
    /// Also the count of cells available through GetItem and the enumerator. The local named Count
    /// inside the getter shadows nothing outside it.
    /// </summary>
    public int Count
    {
        [SecuritySafeCritical]
        get
        {
            int  Count;
            Marshal.ThrowExceptionForHR(pGetCount(pInterface, out Count));
            return Count;
        }
    }
    
    /// <summary>
    /// Read-only like ColumnCount; each read is a fresh native call, so a cached value can go stale
    /// after a merge or split.
    /// </summary>
    public int RowCount
    {
        [SecuritySafeCritical]
        get
        {
            int  Count;
            Marshal.ThrowExceptionForHR(pGetRowCount(pInterface, out Count));
            return Count;
        }
    }
    
    public CELLBORDERSTYLE TableBorder
    {
        [SecuritySafeCritical]
        get
        {
            CELLBORDERSTYLE Border;
            // Separate slots from CellBorder, so table and cell border styles are read and set
            // independently.
            Marshal.ThrowExceptionForHR(pGetTableBorder(pInterface, out Border));
            return Border;
        }
        [SecuritySafeCritical]
        set
        {
            // Like the CellBorder setter, the style goes to the native side unchecked, and a
            // rejection shows up only as the exception from its HRESULT.
            Marshal.ThrowExceptionForHR(pSetTableBorder(pInterface,  value));
        }
    }
    
}

}
