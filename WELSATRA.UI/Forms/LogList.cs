/*
 * Loads activity log entries for an optional account into a read-only grid, and lets the user
 * reload them or delete the focused entry after a Yes/No prompt. InitializeGrid is the single load
 * path: the constructor, Refresh and a successful delete all call it, and it rebinds the grid,
 * restores focus and resets the toolbar. The focused row is copied into SelectedLog by the
 * FocusedRowChanged handler and at each load, and the delete handler reads that field rather than
 * the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using WELSATRA.Data.BusinessObjects;
using WELSATRA.Data.Models;

namespace WELSATRA.UI.Forms
{
    public class LogList : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Account key from the constructor, may be null; it is passed unchanged to GetAllLogs on
        /// every load.
        /// </summary>
        int? AccountPK = null;
        /// <summary>
        /// Replaced with a new list on each load rather than edited in place, so the grid always
        /// shows a fresh query result.
        /// </summary>
        BindingList<LogModel> LogModelList = new BindingList<LogModel>();
        /// <summary>
        /// Overwritten by the constructor's first load, so its starting empty model is never used
        /// for a delete; it can become null when no data row is focused, as on an empty grid, which
        /// is why the delete handler checks it.
        /// </summary>
        LogModel SelectedLog = new LogModel();
        /// <summary>
        /// Row handle saved just before a delete so the reload can put focus back near the same
        /// place; it starts at 0, so the first load focuses the top row.
        /// </summary>
        private int LastFocusedRowHandle;

        /// <summary>
        /// Owns the bar manager and image list, which are created with it in InitializeComponent
        /// and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar tlbLogList;
        private DevExpress.XtraBars.Bar staMain;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraBars.BarButtonItem iDelete;
        private DevExpress.XtraBars.BarButtonItem iRefresh;
        private DevExpress.XtraGrid.GridControl grdLogList;
        private DevExpress.XtraGrid.Views.Grid.GridView grvMain;
        /// <summary>
        /// The five columns bind by FieldName to the LogModel properties LogPK, AccountDescription,
        /// AddedOn, LogType and Results, so renaming one of those properties leaves its column
        /// blank.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colLogPK;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colAddedOn;
        private DevExpress.XtraGrid.Columns.GridColumn colLogType;
        private DevExpress.XtraGrid.Columns.GridColumn colResults;

        public LogList(int? accountPK = null)
        {
            AccountPK = accountPK;
            // InitializeComponent has to run before InitializeGrid, which reads grdLogList,
            // grvMain and iDelete; AccountPK is set first so the very first load already uses it.
            InitializeComponent();
            InitializeGrid();
        }

        static LogModel GetSelectedRow(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            // When the focused handle is not a data row, GetRow returns null and the cast passes
            // null through, so callers must allow for a null result.
            return (LogModel)view.GetRow(view.FocusedRowHandle);
        }

        /// <summary>
        /// Errors from loading are not caught here: from the delete handler they reach its catch
        /// block, while from the constructor and Refresh they reach whoever triggered them.
        /// </summary>
        private void InitializeGrid()
        {
            using (var logBO = new LogBusinessObject())
            {
                // Each load opens and disposes its own business object and copies the converted
                // results into a list before binding.
                var logModelList = LogBusinessObject.GetLogList(logBO.GetAllLogs(AccountPK)).ToList<LogModel>();
                LogModelList = new BindingList<LogModel>(logModelList);
                grdLogList.DataSource = LogModelList;
                // Forces the grid to build its view now, so RowCount and FocusedRowHandle below
                // reflect the new data.
                grdLogList.ForceInitialize();
            }


            // grvMain is the only view in the grid's view collection, so FocusedView is that main
            // view.
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grdLogList.FocusedView;
            // On an empty result focus is left alone, so the GetSelectedRow call below yields null
            // and InitializeToolbar disables Delete.
            if (view.RowCount > 0)
            {
                // Clamps the saved handle to the last row: deleting row 4 of 5 leaves 4 rows, so
                // focus goes to Math.Min(3, 4) = 3.
                view.FocusedRowHandle = Math.Min(view.RowCount - 1, LastFocusedRowHandle);
            }

            // Read again after the reload so SelectedLog refers to an object in the new list, not
            // one left over from the previous load.
            SelectedLog = GetSelectedRow(view);
            InitializeToolbar();
        }

        /// <summary>
        /// Only Delete depends on the row count; Refresh stays enabled so an empty list can still
        /// be reloaded.
        /// </summary>
        private void InitializeToolbar()
        {
            // Delete is disabled on an empty grid, so the delete handler is only reachable while
            // rows exist.
            Boolean enableToolbarButtons = (this.grdLogList.MainView.RowCount > 0);
            iDelete.Enabled = enableToolbarButtons;
        }

        private void grvMain_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SelectedLog = GetSelectedRow((DevExpress.XtraGrid.Views.Grid.GridView)sender);
        }

        private void iDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Uses SelectedLog, which the FocusedRowChanged handler keeps in step with the grid's
            // focus; a focused group row has no log.
            if (SelectedLog == null)
            {
                return;
            }
            // Shows the entry's key and time stamp so the user can tell which entry is about to be
            // deleted.
            string confirmationMessage = string.Format("Do you really want to permanently delete the ({0}) {1} log?", SelectedLog.LogPK, SelectedLog.AddedOn);
            // Button2 makes No the default, so pressing Enter does not delete.
            DialogResult result = MessageBox.Show(this, confirmationMessage, "Delete Log", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grdLogList.FocusedView;
                // Saved before the reload because InitializeGrid replaces the data and would
                // otherwise put focus back on the top row.
                LastFocusedRowHandle = view.FocusedRowHandle;
                try
                {
                    using (var LogBO = new LogBusinessObject())
                    {
                        // The delete uses only the key; the in-memory list is not edited, because
                        // the reload that follows rebuilds it.
                        LogBO.DeleteLog(SelectedLog.LogPK);
                    }
                    // Runs only after the delete succeeds; if it throws, the grid keeps showing
                    // the old rows.
                    InitializeGrid();
                }
                catch (Exception ex)
                {
                    // Walks to the innermost exception so the dialog shows the root cause rather
                    // than a wrapper's message.
                    for (; ex.InnerException != null; ex = ex.InnerException)
                    { }
                    // For example, a wrapper around an inner "Timeout" exception is shown as
                    // "Error: Timeout.".
                    var errorMessage = string.Format("Error: {0}.", ex.Message);
                    MessageBox.Show(this, errorMessage, "Delete Log", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void iRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // LastFocusedRowHandle is not updated here, so focus returns to the handle saved at
            // the last delete, or to 0, clamped to the new row count.
            InitializeGrid();
        }

        protected override void Dispose(bool disposing)
        {
            // When called from a finalizer (disposing false), only the base cleanup runs and the
            // components container is left untouched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, status bar, image list and five bound columns; the button image
        /// indexes point into this image list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogList));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.tlbLogList = new DevExpress.XtraBars.Bar();
            this.iDelete = new DevExpress.XtraBars.BarButtonItem();
            this.iRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.staMain = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.grdLogList = new DevExpress.XtraGrid.GridControl();
            this.grvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colLogPK = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddedOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLogType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colResults = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLogList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.tlbLogList,
            this.staMain});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageList;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.iDelete,
            this.iRefresh});
            this.barManager.MaxItemId = 2;
            this.barManager.StatusBar = this.staMain;
            // 
            // tlbLogList
            // 
            this.tlbLogList.BarName = "Log List Toolbar";
            this.tlbLogList.DockCol = 0;
            this.tlbLogList.DockRow = 0;
            this.tlbLogList.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tlbLogList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.iRefresh)});
            this.tlbLogList.OptionsBar.AllowQuickCustomization = false;
            this.tlbLogList.Text = "Log List Toolbar";
            // 
            // iDelete
            // 
            this.iDelete.Caption = "Delete Log";
            this.iDelete.Id = 0;
            this.iDelete.ImageIndex = 2;
            this.iDelete.ImageIndexDisabled = 7;
            this.iDelete.Name = "iDelete";
            this.iDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.iDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDelete_ItemClick);
            // 
            // iRefresh
            // 
            this.iRefresh.Caption = "Refresh";
            this.iRefresh.Id = 1;
            this.iRefresh.ImageIndex = 4;
            this.iRefresh.ImageIndexDisabled = 9;
            this.iRefresh.Name = "iRefresh";
            this.iRefresh.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.iRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRefresh_ItemClick);
            // 
            // staMain
            // 
            this.staMain.BarName = "Status bar";
            this.staMain.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.staMain.DockCol = 0;
            this.staMain.DockRow = 0;
            this.staMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.staMain.OptionsBar.AllowQuickCustomization = false;
            this.staMain.OptionsBar.DrawDragBorder = false;
            this.staMain.OptionsBar.UseWholeRow = true;
            this.staMain.Text = "Status bar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(784, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 539);
            this.barDockControlBottom.Size = new System.Drawing.Size(784, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 508);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(784, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 508);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "list.png");
            this.imageList.Images.SetKeyName(1, "list-check.png");
            this.imageList.Images.SetKeyName(2, "list-delete.png");
            this.imageList.Images.SetKeyName(3, "list-error.png");
            this.imageList.Images.SetKeyName(4, "refresh.png");
            this.imageList.Images.SetKeyName(5, "list.png");
            this.imageList.Images.SetKeyName(6, "list-check.png");
            this.imageList.Images.SetKeyName(7, "list-delete.png");
            this.imageList.Images.SetKeyName(8, "list-error.png");
            this.imageList.Images.SetKeyName(9, "refresh.png");
            // 
            // grdLogList
            // 
            this.grdLogList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLogList.Location = new System.Drawing.Point(0, 31);
            this.grdLogList.MainView = this.grvMain;
            this.grdLogList.MenuManager = this.barManager;
            this.grdLogList.Name = "grdLogList";
            this.grdLogList.Size = new System.Drawing.Size(784, 508);
            this.grdLogList.TabIndex = 4;
            this.grdLogList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMain});
            // 
            // grvMain
            // 
            this.grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLogPK,
            this.colAccountDescription,
            this.colAddedOn,
            this.colLogType,
            this.colResults});
            this.grvMain.GridControl = this.grdLogList;
            this.grvMain.Name = "grvMain";
            this.grvMain.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.grvMain.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.grvMain.OptionsBehavior.Editable = false;
            this.grvMain.OptionsView.ColumnAutoWidth = false;
            this.grvMain.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grvMain_FocusedRowChanged);
            // 
            // colLogPK
            // 
            this.colLogPK.Caption = "Log PK";
            this.colLogPK.FieldName = "LogPK";
            this.colLogPK.Name = "colLogPK";
            this.colLogPK.Visible = true;
            this.colLogPK.VisibleIndex = 0;
            // 
            // colAccountDescription
            // 
            this.colAccountDescription.Caption = "Account Description";
            this.colAccountDescription.FieldName = "AccountDescription";
            this.colAccountDescription.Name = "colAccountDescription";
            this.colAccountDescription.Visible = true;
            this.colAccountDescription.VisibleIndex = 1;
            this.colAccountDescription.Width = 200;
            // 
            // colAddedOn
            // 
            this.colAddedOn.Caption = "Added On";
            this.colAddedOn.DisplayFormat.FormatString = "G";
            this.colAddedOn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colAddedOn.FieldName = "AddedOn";
            this.colAddedOn.Name = "colAddedOn";
            this.colAddedOn.Visible = true;
            this.colAddedOn.VisibleIndex = 2;
            this.colAddedOn.Width = 135;
            // 
            // colLogType
            // 
            this.colLogType.AppearanceCell.Options.UseTextOptions = true;
            this.colLogType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colLogType.Caption = "Result";
            this.colLogType.FieldName = "LogType";
            this.colLogType.Name = "colLogType";
            this.colLogType.Visible = true;
            this.colLogType.VisibleIndex = 3;
            // 
            // colResults
            // 
            this.colResults.Caption = "Details";
            this.colResults.FieldName = "Results";
            this.colResults.Name = "colResults";
            this.colResults.Visible = true;
            this.colResults.VisibleIndex = 4;
            this.colResults.Width = 281;
            // 
            // LogList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.grdLogList);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LogList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Account Log";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLogList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
