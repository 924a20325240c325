/*
 * Runs a saved query in the background and shows its results in a read-only grid. On Load, the
 * query and column settings are handed to a BackgroundWorker. Its DoWork fetches rows through
 * ADUtilities.RetrieveData, joins the data filter and quick filter into one DataView row filter,
 * applies the sort and returns the view. ProgressChanged turns retrieval progress or plain strings
 * into status bar text on the UI thread. On completion the grid columns are rebuilt from the same
 * column IDs and the view is bound; errors are logged and shown, and a cancelled run just closes.
 * Closing the form while the worker runs asks it to cancel.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Configuration;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;
using TrueLastLogon.Tracing;
using System.Threading;

#endregion


namespace TrueLastLogon.Dialogs
{
    /// <summary>
    /// A dialog that allows the user to run queries to test and see their results.
    /// </summary>
    public partial class QueryTesterDialog : XtraForm
    {
        /// <summary>
        /// Both fields are set once in the constructor and read again on completion to rebuild the
        /// grid columns, so they describe the same query the worker ran.
        /// </summary>
        private readonly QueryInfo _queryInfo;
        private readonly ColumnsSettings _columnsSettings;

        #region Public Constructors

        public QueryTesterDialog(QueryInfo queryInfo, ColumnsSettings columnsSettings)
        {
            InitializeComponent();

            _queryInfo = queryInfo;
            _columnsSettings = columnsSettings;
        }
	    #endregion

        #region Private Event Handlers

        private void TestQueryDialog_Load(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so this
            // loop pumps messages until the worker is idle before starting it.
            while (bgWorkerRetrieveData.IsBusy)
                Application.DoEvents();

            // The array order, query first and settings second, must match the casts at the top of
            // DoWork.
            bgWorkerRetrieveData.RunWorkerAsync(new object[] { _queryInfo, _columnsSettings });
        }

        private void bgWorkerRetrieveData_DoWork(object sender, DoWorkEventArgs e)
        {
            var args = (object[])e.Argument;

            var queryInfo = (QueryInfo)args[0];
            var columnsSettings = (ColumnsSettings)args[1];
            var columns = columnsSettings.GetColumnsByIDs(queryInfo.ColumnsIDs);

            List<DCRetrievalError> dcErrors;
            List<string> messages;
            // The worker and its event args are passed in so RetrieveData can report progress
            // through this same worker.
            var data = new DataView(ADUtilities.RetrieveData(queryInfo.DomainName, queryInfo.DCs, queryInfo.OUs, queryInfo.Username, queryInfo.Password, queryInfo.ObjectClasses,
                columns, queryInfo.ClientTimeout, (BackgroundWorker)sender, e, out messages, out dcErrors));

            // Sends 100 with a string state, which ProgressChanged shows directly as the status
            // text.
            bgWorkerRetrieveData.ReportProgress(100, Resources.StatusApplyingFilter);

            // If closing the form requested cancellation during retrieval, stop before filtering
            // and mark the run cancelled so the completed handler only closes the dialog.
            if (bgWorkerRetrieveData.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            var dataViewFilter = DataFilterParser.GetDataViewFilterExpression(queryInfo.DataFilter);
            var quickFilter = queryInfo.QuickFilter == null ? null : QuickFilterGenerator.GetQuickFilterString(queryInfo.DomainName, queryInfo.Username, queryInfo.Password,
                queryInfo.QuickFilter.Value, queryInfo.QuickFilterParameters);

            string filter = null;

            // When both filters are present, each is wrapped in parentheses before joining, so an
            // OR inside one cannot absorb the other: filters A and B become (A) AND (B). With
            // neither present, filter stays null and the view shows every row.
            if (!string.IsNullOrEmpty(dataViewFilter) && !string.IsNullOrEmpty(quickFilter))
                filter = string.Format("({0}) AND ({1})", dataViewFilter, quickFilter);
            else if (!string.IsNullOrEmpty(dataViewFilter))
                filter = dataViewFilter;
            else if (!string.IsNullOrEmpty(quickFilter))
                filter = quickFilter;

            data.RowFilter = filter;
            data.Sort = queryInfo.DataSort;

            e.Result = data;
        }

        private void bgWorkerRetrieveData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is ADRetrievalProgress)
            {
                var progress = (ADRetrievalProgress)e.UserState;

                switch (progress.RetrievalStatus)
                {
                    case ADRetrievalStatus.RetrievingDomainControllers:
                        lblStatus.Caption = Resources.StatusRetrievingDomainControllers;
                        break;
                    case ADRetrievalStatus.RetrievingObjects:
                        lblStatus.Caption = string.Format(Resources.StatusRetrieving, progress.CurrentDC,
                            progress.ObjectsRetrieved);
                        break;
                    case ADRetrievalStatus.UpdatingNonReplicatedAttributes:
                        var progressPercentage = 100;
                        // With no objects retrieved, the percentage stays 100 and no division by
                        // zero happens. Otherwise the decimal division keeps the fraction: 30
                        // updated of 120 gives 25, and Convert.ToInt32 rounds exact halves to the
                        // even number.
                        if (progress.ObjectsRetrieved != 0)
                        {
                            progressPercentage = Convert.ToInt32(((decimal)progress.ObjectsUpdated / progress.ObjectsRetrieved) * 100);
                        }

                        lblStatus.Caption = string.Format(Resources.StatusUpdating, progress.CurrentDC, progress.ObjectsUpdated,
                            progress.ObjectsRetrieved, progressPercentage);
                        break;
                    default:
                        break;
                }
            }
            else if (e.UserState is string)
                lblStatus.Caption = (string)e.UserState;
        }

        private void bgWorkerRetrieveData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked before Cancelled, and both before Result, because reading Result
            // after an error or a cancellation throws.
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();

                return;
            }

            if (e.Cancelled)
            {
                Close();
                return;
            }

            var data = (DataView)e.Result;

            // Uses the same IDs the worker used, so the grid's field names match the DataView's
            // columns.
            var columns = _columnsSettings.GetColumnsByIDs(_queryInfo.ColumnsIDs);

            UpdateGridColumns(columns);

            gvResults.GridControl.DataSource = data;
            // The trial status text appears only when this is not the full version and exactly 20
            // rows remain after filtering; in every other case the done text shows the row count.
            lblStatus.Caption = Utilities.IsFullVersion || !data.Count.Equals(20)
                ? string.Format(Resources.StatusDone, data.Count)
                : string.Format(Resources.TrialStatus, data.Count);
        }

        private void UpdateGridColumns(IList<Column> columns)
        {
            // AutoPopulateColumns is off on this view, so only the columns added here are shown,
            // in the order of the list.
            gvResults.Columns.Clear();

            for (int i = 0; i < columns.Count; i++)
            {
                var column = columns[i];
                var gridColumn = new GridColumn();

                gridColumn.Caption = column.HeaderText;
                // FieldName binds the grid column to the DataView column whose name is the
                // column's ID.
                gridColumn.FieldName = column.ID;
                gridColumn.Visible = true;
                gridColumn.Width = Settings.Default.DefaultColumnWidth;
                gridColumn.VisibleIndex = i;

                if (column.DataType == typeof(DateTime))
                {
                    gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    gridColumn.DisplayFormat.FormatString = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.LongDatePattern;
                }

                gvResults.Columns.Add(gridColumn);
            }

        }

        private void TestQueryDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only requests cancellation; the close goes ahead, and DoWork checks
            // CancellationPending after retrieval.
            if (bgWorkerRetrieveData.IsBusy)
                bgWorkerRetrieveData.CancelAsync();
        }

        #endregion
    }
}
