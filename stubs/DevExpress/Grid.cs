/*
 * Stand-in for the DevExpress WinForms grid (not served here): the grid control shows its
 * DataSource's rows in a read-only DataGridView with the main view's visible columns; the view
 * tracks the focused row (kept in step with the DataGridView's current row) and raises
 * FocusedRowChanged and DoubleClick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        private object _dataSource;

        /// <summary>
        /// This grid is always read-only and allows no added or deleted rows, whatever
        /// GridView.OptionsBehavior says. In DevExpress, Editable, AllowAddRows and AllowDeleteRows
        /// decide that.
        /// </summary>
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            MultiSelect = false,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };

        public GridControl()
        {
            this.Controls.Add(this.Grid);
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                // Only an IList source is shown here. A DataTable or other IListSource leaves the
                // view with no rows, unlike DevExpress, which binds such sources too.
                this.MainView.Bind(value as IList);
            }
        }

        public BaseView FocusedView => this.MainView;

        public BaseView MainView { get; set; }

        public object MenuManager { get; set; }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// This does nothing, as do BeginInit and EndInit. In DevExpress it makes the grid finish
        /// its initialization at once.
        /// </summary>
        public void ForceInitialize()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public string Caption { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            this.PrevFocusedRowHandle = prevFocusedRowHandle;
            this.FocusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle { get; }
        public int PrevFocusedRowHandle { get; }
    }

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;
        private int _focusedRowHandle = GridControl.InvalidRowHandle;
        private IList _rows;
        private bool _binding;

        public event EventHandler DoubleClick;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public string Name { get; set; }

        public int RowCount => _rows?.Count ?? 0;

        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                _gridControl = value;
                value.Grid.CurrentCellChanged += (s, e) =>
                {
                    if (!_binding && value.Grid.CurrentRow != null)
                        this.FocusedRowHandle = value.Grid.CurrentRow.Index;
                };
                value.Grid.CellDoubleClick += (s, e) =>
                {
                    if (e.RowIndex >= 0)
                        this.DoubleClick?.Invoke(this, EventArgs.Empty);
                };
            }
        }

        public int FocusedRowHandle
        {
            get { return _focusedRowHandle; }
            set
            {
                if (value == _focusedRowHandle)
                    return;
                int previous = _focusedRowHandle;
                _focusedRowHandle = value;
                DataGridView grid = _gridControl.Grid;
                if (value >= 0 && value < grid.Rows.Count && grid.ColumnCount > 0)
                    grid.CurrentCell = grid.Rows[value].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                this.FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, value));
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < this.RowCount ? _rows[rowHandle] : null;
        }

        internal void Bind(IList rows)
        {
            _binding = true;
            _rows = rows;
            DataGridView grid = _gridControl.Grid;
            grid.Columns.Clear();
            grid.Columns.AddRange(this.CreateColumns());
            grid.DataSource = rows;
            _binding = false;
            _focusedRowHandle = GridControl.InvalidRowHandle;
            this.FocusedRowHandle = this.RowCount > 0 ? 0 : GridControl.InvalidRowHandle;
        }

        protected virtual DataGridViewColumn[] CreateColumns()
        {
            return new DataGridViewColumn[0];
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsView
    {
        /// <summary>
        /// This is stored but ignored here, so columns keep their Width. DevExpress stretches
        /// columns to fill the view when it is true.
        /// </summary>
        public bool ColumnAutoWidth { get; set; } = true;
    }

    public class GridView : BaseView
    {
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        protected override DataGridViewColumn[] CreateColumns()
        {
            return this.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => (DataGridViewColumn)new DataGridViewTextBoxColumn
            {
                DataPropertyName = c.FieldName,
                HeaderText = c.Caption,
                Name = c.Name,
                Width = c.Width,
                DefaultCellStyle = { Format = c.DisplayFormat.FormatString }
            }).ToArray();
        }
    }
}
