// Stand-in for DevExpress.XtraGrid (DevExpress is not served by any registry here), built on standard WinForms:
// GridControl holds a DataGridView that shows the rows of its DataSource through the columns of its MainView.
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>A control holding a DataGridView (Dock = Fill) that its MainView fills from DataSource.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        object dataSource;
        BaseView mainView;
        bool initializing;
        int downClicks = 1;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.None,
            };
            Grid.CurrentCellChanged += (s, e) => mainView?.OnCurrentCellChanged();
            Grid.CellFormatting += (s, e) => { if (e.RowIndex >= 0) mainView?.OnCellFormatting(e); };
            Grid.MouseDown += (s, e) => downClicks = e.Clicks;
            Grid.MouseUp += (s, e) =>
            {
                var hit = Grid.HitTest(e.X, e.Y);
                if (hit.RowIndex < 0 || hit.Type != DataGridViewHitTestType.Cell)
                    return;
                int clicks = downClicks;
                // Raised after the grid has finished with the mouse, so a handler may re-bind.
                BeginInvoke(new Action(() => mainView?.OnRowClick(e, clicks, hit.RowIndex)));
            };
            Controls.Add(Grid);
            ViewCollection = new BaseViewCollection();
        }

        internal DataGridView Grid { get; }

        /// <summary>The rows: a List&lt;T&gt; or any IList. Setting it again re-binds.</summary>
        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; Rebind(); }
        }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (mainView == value)
                    return;
                mainView = value;
                if (value != null)
                {
                    if (!ViewCollection.Contains(value))
                        ViewCollection.Add(value);
                    value.GridControl = this;
                }
                Rebind();
            }
        }

        public BaseViewCollection ViewCollection { get; }

        /// <summary>Shows the rows of the data source again.</summary>
        public void RefreshDataSource() => Rebind();

        internal void Rebind()
        {
            if (initializing)
                return;
            if (mainView != null)
                mainView.Bind();
            else
                Grid.DataSource = null;
        }

        void ISupportInitialize.BeginInit() => initializing = true;

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            Rebind();
        }
    }

    public class BaseViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (var view in views)
                Add(view);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column of a GridView: shown when Visible, in VisibleIndex order, headed by Caption, bound to FieldName.</summary>
    public class GridColumn : Component
    {
        string caption, fieldName, name;
        bool visible;
        int visibleIndex = -1;

        internal Action Changed;

        public string Caption { get => caption; set { caption = value; Changed?.Invoke(); } }
        public string FieldName { get => fieldName; set { fieldName = value; Changed?.Invoke(); } }
        public string Name { get => name; set { name = value; Changed?.Invoke(); } }
        public bool Visible { get => visible; set { visible = value; Changed?.Invoke(); } }

        /// <summary>A value of 0 or more also makes the column visible, a negative one hides it.</summary>
        public int VisibleIndex
        {
            get => visibleIndex;
            set { visibleIndex = value; visible = value >= 0; Changed?.Invoke(); }
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly Action changed;
        internal GridColumnCollection(Action changed) { this.changed = changed; }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.Changed = changed;
            changed();
        }

        protected override void SetItem(int index, GridColumn item)
        {
            this[index].Changed = null;
            base.SetItem(index, item);
            item.Changed = changed;
            changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed = null;
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            foreach (var column in this)
                column.Changed = null;
            base.ClearItems();
            changed();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A view of a GridControl; GridView does the work.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        internal const int InvalidRowHandle = int.MinValue;
        internal bool Initializing;

        public string Name { get; set; }

        internal GridControl Owner;

        internal virtual void Bind() { }
        internal virtual void OnCurrentCellChanged() { }
        internal virtual void OnCellFormatting(DataGridViewCellFormattingEventArgs e) { }
        internal virtual void OnRowClick(MouseEventArgs e, int clicks, int rowIndex) { }

        internal GridControl GridControl
        {
            get => Owner;
            set { Owner = value; }
        }

        void ISupportInitialize.BeginInit() => Initializing = true;

        void ISupportInitialize.EndInit()
        {
            Initializing = false;
            Owner?.Rebind();
        }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    /// <summary>A mouse click on a row: RowHandle is the row's index, Clicks is 2 on the second press of a double click.</summary>
    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseButtons button, int clicks, int x, int y, int delta, int rowHandle)
            : base(button, clicks, x, y, delta)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    /// <summary>Asks for a row's look: the handler sets Appearance.BackColor (or ForeColor, Font).</summary>
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }

    public class GridOptionsBehavior
    {
        readonly Action changed;
        bool editable = true;
        internal GridOptionsBehavior(Action changed) { this.changed = changed; }

        public bool Editable { get => editable; set { editable = value; changed(); } }
    }

    /// <summary>Shows the rows of its GridControl's DataSource in the DataGridView, one column for each visible GridColumn.</summary>
    public class GridView : BaseView
    {
        int focusedRowHandle = InvalidRowHandle;
        bool binding;

        public GridView()
        {
            Columns = new GridColumnCollection(() => Owner?.Rebind());
            OptionsBehavior = new GridOptionsBehavior(() => { if (Owner != null) Owner.Grid.ReadOnly = !OptionsBehavior.Editable; });
        }

        public GridColumnCollection Columns { get; }
        public GridOptionsBehavior OptionsBehavior { get; }

        public new GridControl GridControl
        {
            get => base.GridControl;
            set
            {
                base.GridControl = value;
                if (value != null && value.MainView == this)
                    value.Rebind();
            }
        }

        /// <summary>The list whose rows are shown (the GridControl's DataSource).</summary>
        public object DataSource => Owner?.DataSource;

        /// <summary>The index of the row under the current cell, or int.MinValue when there is none.</summary>
        public int FocusedRowHandle => Owner?.Grid.CurrentCell?.RowIndex ?? InvalidRowHandle;

        public event RowClickEventHandler RowClick;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowStyleEventHandler RowStyle;

        /// <summary>The row object under the current cell, or null when there are no rows.</summary>
        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        /// <summary>The object of the row with that handle (its index), or null.</summary>
        public object GetRow(int rowHandle)
        {
            var grid = Owner?.Grid;
            if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
                return null;
            return grid.Rows[rowHandle].DataBoundItem
                ?? (Owner.DataSource is IList list && rowHandle < list.Count ? list[rowHandle] : null);
        }

        internal override void Bind()
        {
            var grid = Owner?.Grid;
            if (grid == null || Initializing)
                return;
            // FocusedRowChanged is raised once, after the new rows are in.
            binding = true;
            try
            {
                grid.DataSource = null;
                grid.Columns.Clear();
                foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                {
                    grid.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        Name = column.Name ?? column.FieldName ?? "",
                        HeaderText = column.Caption ?? column.FieldName,
                        DataPropertyName = column.FieldName,
                        SortMode = DataGridViewColumnSortMode.NotSortable,
                    });
                }
                grid.ReadOnly = !OptionsBehavior.Editable;
                grid.DataSource = Owner.DataSource;
            }
            finally { binding = false; }
            OnCurrentCellChanged();
        }

        internal override void OnCurrentCellChanged()
        {
            if (binding)
                return;
            int now = FocusedRowHandle;
            // The DataGridView drops its current cell for a moment while it re-binds; only real moves count.
            if (now == focusedRowHandle || (now == InvalidRowHandle && Owner.Grid.Rows.Count > 0))
                return;
            int prev = focusedRowHandle;
            focusedRowHandle = now;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, now));
        }

        internal override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (RowStyle == null)
                return;
            var appearance = new AppearanceObject();
            RowStyle(this, new RowStyleEventArgs(e.RowIndex, appearance));
            if (appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty)
                e.CellStyle.BackColor = appearance.BackColor;
            if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty)
                e.CellStyle.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont && appearance.Font != null)
                e.CellStyle.Font = appearance.Font;
        }

        internal override void OnRowClick(MouseEventArgs e, int clicks, int rowIndex)
        {
            RowClick?.Invoke(this, new RowClickEventArgs(e.Button, clicks, e.X, e.Y, e.Delta, rowIndex));
        }
    }
}
