namespace TrueLastLogon.Forms
{
    partial class FrmMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.gcLastError = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.btnBrowseOUs = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectColumns = new DevExpress.XtraBars.BarButtonItem();
            this.btnStart = new DevExpress.XtraBars.BarButtonItem();
            this.btnStop = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrint = new DevExpress.XtraBars.BarButtonItem();
            this.popupPrintOptions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiPrintSimple = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrintAdvance = new DevExpress.XtraBars.BarButtonItem();
            this.exportMenu = new DevExpress.XtraBars.BarSubItem();
            this.btnExportCSV = new DevExpress.XtraBars.BarButtonItem();
            this.popupCsvOptions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiCsvExportAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCsvExportSelected = new DevExpress.XtraBars.BarButtonItem();
            this.cbEncodingASCII = new DevExpress.XtraBars.BarCheckItem();
            this.cbEncodingUnicode = new DevExpress.XtraBars.BarCheckItem();
            this.cbEncodingUTF8 = new DevExpress.XtraBars.BarCheckItem();
            this.btnExportXLS = new DevExpress.XtraBars.BarButtonItem();
            this.popupExportOptions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiExportAllRows = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportSelectedRows = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportXLSX = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportPDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnExportDatabase = new DevExpress.XtraBars.BarButtonItem();
            this.btnSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCmdLine = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemHelp = new DevExpress.XtraBars.BarButtonItem();
            this.btnExit = new DevExpress.XtraBars.BarButtonItem();
            this.imagesRibbon = new DevExpress.Utils.ImageCollection(this.components);
            this.btnObjectsUsers = new DevExpress.XtraBars.BarButtonItem();
            this.btnObjectsComputers = new DevExpress.XtraBars.BarButtonItem();
            this.beiPresets = new DevExpress.XtraBars.BarEditItem();
            this.ddlPresets = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.lblStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonsExportDB = new DevExpress.XtraBars.BarButtonGroup();
            this.lblExportToDBStatusLabel = new DevExpress.XtraBars.BarStaticItem();
            this.lblExportToDBStatus = new DevExpress.XtraBars.BarStaticItem();
            this.btnStopExportToDB = new DevExpress.XtraBars.BarButtonItem();
            this.btnFilter = new DevExpress.XtraBars.BarButtonItem();
            this.beiDomains = new DevExpress.XtraBars.BarEditItem();
            this.ddlDomains = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btnDisable = new DevExpress.XtraBars.BarButtonItem();
            this.btnEnable = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnMove = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddToGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveFromGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveFromAllGroups = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetExpiryDate = new DevExpress.XtraBars.BarButtonItem();
            this.beiQuickFilters = new DevExpress.XtraBars.BarEditItem();
            this.ddlQuickFilters = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.beiQuickFilterDays = new DevExpress.XtraBars.BarEditItem();
            this.spinQuickFilterDays = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.btnApplyQuickFilter = new DevExpress.XtraBars.BarButtonItem();
            this.btnClearQuickFilter = new DevExpress.XtraBars.BarButtonItem();
            this.btnSelectDCs = new DevExpress.XtraBars.BarButtonItem();
            this.btnCredentials = new DevExpress.XtraBars.BarButtonItem();
            this.btnDomain = new DevExpress.XtraBars.BarButtonItem();
            this.popupDomains = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemActions = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuActions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItemExport = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuExport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnLicenseActivator = new DevExpress.XtraBars.BarButtonItem();
            this.bbiReports = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuReports = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bsiUserReports = new DevExpress.XtraBars.BarSubItem();
            this.biAllUsers = new DevExpress.XtraBars.BarButtonItem();
            this.biDisabledUsers = new DevExpress.XtraBars.BarButtonItem();
            this.biEnabledUsers = new DevExpress.XtraBars.BarButtonItem();
            this.biLockedUsers = new DevExpress.XtraBars.BarButtonItem();
            this.biUnlockedUsers = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersCreatedToday = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersCreatedThisWeek = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersCreatedThisMonth = new DevExpress.XtraBars.BarButtonItem();
            this.biExpiredUsers = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersExpiredToday = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersExpiredThisWeek = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersExpiredThisMonth = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersWithExpiryDate = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersNotLoggedInLast14Days = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersNotLoggedInLast30Days = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersNotLoggedInLast3Months = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersNotLoggedInLast6Months = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersNotLoggedInLast12Months = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersNeverLoggedOn = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersLoggedInLast14Days = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersLoggedInLast30Days = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersLoggedInLast3Months = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersLoggedInLast6Months = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersLoggedInLast12Months = new DevExpress.XtraBars.BarButtonItem();
            this.bsiPasswordReports = new DevExpress.XtraBars.BarSubItem();
            this.biUsersPassNotRequire = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersMustChangePassAtNextLogin = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersPassChangedToday = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersPassChangedThisWeek = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersPassChangedThisMonth = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersWithExpiredPass = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersWithPassExpireIn7Days = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersWithPassExpireIn14Days = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersWithPassExpireIn21Days = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersWithPassNeverExpire = new DevExpress.XtraBars.BarButtonItem();
            this.biUsersCannotChangePass = new DevExpress.XtraBars.BarButtonItem();
            this.bsiComputerReports = new DevExpress.XtraBars.BarSubItem();
            this.biAllComputers = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersCreatedToday = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersCreatedThisWeek = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersCreatedThisMonth = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersNotLoggedInLast14Days = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersNotLoggedInLast30Days = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersNotLoggedInLast3Months = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersNotLoggedInLast6Months = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersNotLoggedInLast12Months = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersNeverLoggedOn = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersLoggedInLast14Days = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersLoggedInLast30Days = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersLoggedInLast3Months = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersLoggedInLast6Months = new DevExpress.XtraBars.BarButtonItem();
            this.biComputersLoggedInLast12Months = new DevExpress.XtraBars.BarButtonItem();
            this.btnNewSchedule = new DevExpress.XtraBars.BarButtonItem();
            this.btnEditSchedule = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteSchedule = new DevExpress.XtraBars.BarButtonItem();
            this.btnRefreshSchedule = new DevExpress.XtraBars.BarButtonItem();
            this.btnRunNow = new DevExpress.XtraBars.BarButtonItem();
            this.btnEmailSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnBackup = new DevExpress.XtraBars.BarButtonItem();
            this.btnRestore = new DevExpress.XtraBars.BarButtonItem();
            this.btnCloneSchedule = new DevExpress.XtraBars.BarButtonItem();
            this.btnPauseSchedule = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopyScheduleRow = new DevExpress.XtraBars.BarButtonItem();
            this.imagesRibbonLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.rpQuery = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgDomain = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgOUs = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgObjects = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgColumns = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgAction = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgFilter = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpGroupReports = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSettings = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupActions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupExport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpQuickFilters = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgQuickFilters = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpActions = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgActions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpExport = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgExport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgPrint = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgDatabase = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpScheduler = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgScheduler = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpLicense = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgLicenser = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgConfigBackup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.cbPath = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ddlDCs = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.ddlReports = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.gcResults = new DevExpress.XtraGrid.GridControl();
            this.gvResults = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.riPopupContainerLastLogonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            this.lblPopupMessage = new DevExpress.XtraEditors.LabelControl();
            this.lblPopupHeader = new DevExpress.XtraEditors.LabelControl();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.bgwRetrieveData = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.printingSystem = new DevExpress.XtraPrinting.PrintingSystem(this.components);
            this.printableComponentLinkGrid = new DevExpress.XtraPrinting.PrintableComponentLink(this.components);
            this.bgwExportToDB = new System.ComponentModel.BackgroundWorker();
            this.cbOUs = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnlPathContainer = new DevExpress.XtraEditors.PanelControl();
            this.lblOUs = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageResult = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageSchedules = new DevExpress.XtraTab.XtraTabPage();
            this.gridSchedules = new DevExpress.XtraGrid.GridControl();
            this.gvSchedules = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTrigger = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcStartRunDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLastRunDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcNextRunDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcScheduleType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLastMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bgwDisableObjects = new System.ComponentModel.BackgroundWorker();
            this.bgwEnableObjects = new System.ComponentModel.BackgroundWorker();
            this.bgwDeleteObjects = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerMoveObjects = new System.ComponentModel.BackgroundWorker();
            this.bgwRemoveFromGroup = new System.ComponentModel.BackgroundWorker();
            this.bgwAddToGroup = new System.ComponentModel.BackgroundWorker();
            this.bgwRemoveFromAllGroups = new System.ComponentModel.BackgroundWorker();
            this.bgwSetExpiry = new System.ComponentModel.BackgroundWorker();
            this.gridContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bgwReports = new System.ComponentModel.BackgroundWorker();
            this.bgwGridReport = new System.ComponentModel.BackgroundWorker();
            this.bgwScheduler = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.gridSchContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.biUsersNotLoggedInLast30DaysOrNever = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPrintOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCsvOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupExportOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesRibbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlPresets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlDomains)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlQuickFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinQuickFilterDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDomains)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesRibbonLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlDCs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPopupContainerLastLogonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).BeginInit();
            this.popupContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOUs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPathContainer)).BeginInit();
            this.pnlPathContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageResult.SuspendLayout();
            this.tabPageSchedules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSchedules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSchedules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSchContextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // gcLastError
            // 
            resources.ApplyResources(this.gcLastError, "gcLastError");
            this.gcLastError.FieldName = "LastError";
            this.gcLastError.Name = "gcLastError";
            // 
            // ribbonControl
            // 
            this.ribbonControl.ApplicationButtonDropDownControl = this.applicationMenu;
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.AutoSizeItems = true;
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Images = this.imagesRibbon;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.btnBrowseOUs,
            this.btnStart,
            this.btnStop,
            this.btnObjectsUsers,
            this.btnObjectsComputers,
            this.beiPresets,
            this.lblStatus,
            this.btnPrint,
            this.btnExportPDF,
            this.btnExportCSV,
            this.btnExportXLS,
            this.btnExportDatabase,
            this.btnSelectColumns,
            this.cbEncodingASCII,
            this.cbEncodingUnicode,
            this.cbEncodingUTF8,
            this.barButtonsExportDB,
            this.btnStopExportToDB,
            this.lblExportToDBStatus,
            this.lblExportToDBStatusLabel,
            this.exportMenu,
            this.btnExit,
            this.btnSettings,
            this.btnFilter,
            this.beiDomains,
            this.btnDisable,
            this.btnEnable,
            this.btnDelete,
            this.btnMove,
            this.btnAddToGroup,
            this.btnRemoveFromGroup,
            this.btnRemoveFromAllGroups,
            this.btnSetExpiryDate,
            this.beiQuickFilters,
            this.beiQuickFilterDays,
            this.btnApplyQuickFilter,
            this.btnClearQuickFilter,
            this.btnSelectDCs,
            this.btnCredentials,
            this.btnDomain,
            this.btnExportXLSX,
            this.barButtonItemActions,
            this.barButtonItemExport,
            this.barButtonItemCmdLine,
            this.barButtonItemHelp,
            this.btnLicenseActivator,
            this.bbiReports,
            this.bsiUserReports,
            this.bsiPasswordReports,
            this.bsiComputerReports,
            this.biAllUsers,
            this.biDisabledUsers,
            this.biEnabledUsers,
            this.biLockedUsers,
            this.biUnlockedUsers,
            this.biUsersCreatedToday,
            this.biUsersCreatedThisWeek,
            this.biUsersCreatedThisMonth,
            this.biExpiredUsers,
            this.biUsersExpiredToday,
            this.biUsersExpiredThisWeek,
            this.biUsersExpiredThisMonth,
            this.biUsersWithExpiryDate,
            this.biUsersNotLoggedInLast14Days,
            this.biUsersNeverLoggedOn,
            this.biUsersPassNotRequire,
            this.biUsersMustChangePassAtNextLogin,
            this.biUsersPassChangedToday,
            this.biUsersNotLoggedInLast30Days,
            this.biUsersNotLoggedInLast3Months,
            this.biUsersNotLoggedInLast6Months,
            this.biUsersNotLoggedInLast12Months,
            this.biUsersLoggedInLast14Days,
            this.biUsersLoggedInLast30Days,
            this.biUsersLoggedInLast3Months,
            this.biUsersLoggedInLast6Months,
            this.biUsersLoggedInLast12Months,
            this.biUsersPassChangedThisWeek,
            this.biUsersPassChangedThisMonth,
            this.biUsersWithExpiredPass,
            this.biUsersWithPassExpireIn7Days,
            this.biUsersWithPassNeverExpire,
            this.biUsersCannotChangePass,
            this.biUsersWithPassExpireIn14Days,
            this.biUsersWithPassExpireIn21Days,
            this.btnNewSchedule,
            this.btnEditSchedule,
            this.btnDeleteSchedule,
            this.btnRefreshSchedule,
            this.btnRunNow,
            this.btnEmailSettings,
            this.btnBackup,
            this.btnRestore,
            this.btnCloneSchedule,
            this.bbiExportAllRows,
            this.bbiExportSelectedRows,
            this.bbiCsvExportAll,
            this.bbiCsvExportSelected,
            this.bbiPrintSimple,
            this.bbiPrintAdvance,
            this.btnPauseSchedule,
            this.biAllComputers,
            this.biComputersCreatedToday,
            this.biComputersCreatedThisWeek,
            this.biComputersCreatedThisMonth,
            this.biComputersNotLoggedInLast14Days,
            this.biComputersNotLoggedInLast30Days,
            this.biComputersNotLoggedInLast3Months,
            this.biComputersNotLoggedInLast6Months,
            this.biComputersNotLoggedInLast12Months,
            this.biComputersNeverLoggedOn,
            this.biComputersLoggedInLast14Days,
            this.biComputersLoggedInLast30Days,
            this.biComputersLoggedInLast3Months,
            this.biComputersLoggedInLast6Months,
            this.biComputersLoggedInLast12Months,
            this.btnCopyScheduleRow,
            this.biUsersNotLoggedInLast30DaysOrNever});
            this.ribbonControl.LargeImages = this.imagesRibbonLarge;
            this.ribbonControl.MaxItemId = 174;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpQuery,
            this.rpQuickFilters,
            this.rpActions,
            this.rpExport,
            this.rpScheduler,
            this.rpLicense});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cbPath,
            this.ddlPresets,
            this.ddlDomains,
            this.ddlDCs,
            this.ddlQuickFilters,
            this.spinQuickFilterDays,
            this.ddlReports,
            this.repositoryItemComboBox2});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.Toolbar.ItemLinks.Add(this.btnStart);
            this.ribbonControl.Toolbar.ItemLinks.Add(this.btnStop);
            this.ribbonControl.SelectedPageChanged += new System.EventHandler(this.ribbonControl_SelectedPageChanged);
            // 
            // applicationMenu
            // 
            this.applicationMenu.ItemLinks.Add(this.btnBrowseOUs);
            this.applicationMenu.ItemLinks.Add(this.btnSelectColumns);
            this.applicationMenu.ItemLinks.Add(this.btnStart, true);
            this.applicationMenu.ItemLinks.Add(this.btnStop);
            this.applicationMenu.ItemLinks.Add(this.btnPrint, true);
            this.applicationMenu.ItemLinks.Add(this.exportMenu);
            this.applicationMenu.ItemLinks.Add(this.btnSettings, true);
            this.applicationMenu.ItemLinks.Add(this.barButtonItemCmdLine);
            this.applicationMenu.ItemLinks.Add(this.barButtonItemHelp);
            this.applicationMenu.ItemLinks.Add(this.btnExit, true);
            this.applicationMenu.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.SmallImagesText;
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = this.ribbonControl;
            // 
            // btnBrowseOUs
            // 
            resources.ApplyResources(this.btnBrowseOUs, "btnBrowseOUs");
            this.btnBrowseOUs.Enabled = false;
            this.btnBrowseOUs.Id = 16;
            this.btnBrowseOUs.ImageIndex = 42;
            this.btnBrowseOUs.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B));
            this.btnBrowseOUs.LargeImageIndex = 39;
            this.btnBrowseOUs.Name = "btnBrowseOUs";
            this.btnBrowseOUs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBrowseOUs_ItemClick);
            // 
            // btnSelectColumns
            // 
            resources.ApplyResources(this.btnSelectColumns, "btnSelectColumns");
            this.btnSelectColumns.Id = 47;
            this.btnSelectColumns.ImageIndex = 36;
            this.btnSelectColumns.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D));
            this.btnSelectColumns.Name = "btnSelectColumns";
            this.btnSelectColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectColumns_ItemClick);
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Id = 18;
            this.btnStart.ImageIndex = 1;
            this.btnStart.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.btnStart.LargeImageIndex = 0;
            this.btnStart.Name = "btnStart";
            this.btnStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStart_ItemClick);
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Enabled = false;
            this.btnStop.Id = 19;
            this.btnStop.ImageIndex = 2;
            this.btnStop.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F6);
            this.btnStop.LargeImageIndex = 1;
            this.btnStop.Name = "btnStop";
            this.btnStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStop_ItemClick);
            // 
            // btnPrint
            // 
            this.btnPrint.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.DropDownControl = this.popupPrintOptions;
            this.btnPrint.Enabled = false;
            this.btnPrint.Id = 39;
            this.btnPrint.ImageIndex = 34;
            this.btnPrint.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
            this.btnPrint.LargeImageIndex = 32;
            this.btnPrint.Name = "btnPrint";
            // 
            // popupPrintOptions
            // 
            this.popupPrintOptions.ItemLinks.Add(this.bbiPrintSimple);
            this.popupPrintOptions.ItemLinks.Add(this.bbiPrintAdvance);
            this.popupPrintOptions.Name = "popupPrintOptions";
            this.popupPrintOptions.Ribbon = this.ribbonControl;
            // 
            // bbiPrintSimple
            // 
            resources.ApplyResources(this.bbiPrintSimple, "bbiPrintSimple");
            this.bbiPrintSimple.Id = 154;
            this.bbiPrintSimple.Name = "bbiPrintSimple";
            this.bbiPrintSimple.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrintSimple_ItemClick);
            // 
            // bbiPrintAdvance
            // 
            resources.ApplyResources(this.bbiPrintAdvance, "bbiPrintAdvance");
            this.bbiPrintAdvance.Id = 155;
            this.bbiPrintAdvance.Name = "bbiPrintAdvance";
            this.bbiPrintAdvance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrintAdvance_ItemClick);
            // 
            // exportMenu
            // 
            resources.ApplyResources(this.exportMenu, "exportMenu");
            this.exportMenu.Id = 65;
            this.exportMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportCSV),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportXLS),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportXLSX),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportPDF),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExportDatabase)});
            this.exportMenu.Name = "exportMenu";
            // 
            // btnExportCSV
            // 
            this.btnExportCSV.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnExportCSV, "btnExportCSV");
            this.btnExportCSV.DropDownControl = this.popupCsvOptions;
            this.btnExportCSV.Enabled = false;
            this.btnExportCSV.Id = 41;
            this.btnExportCSV.ImageIndex = 7;
            this.btnExportCSV.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
            this.btnExportCSV.LargeImageIndex = 6;
            this.btnExportCSV.Name = "btnExportCSV";
            // 
            // popupCsvOptions
            // 
            this.popupCsvOptions.ItemLinks.Add(this.bbiCsvExportAll);
            this.popupCsvOptions.ItemLinks.Add(this.bbiCsvExportSelected);
            this.popupCsvOptions.ItemLinks.Add(this.cbEncodingASCII, true);
            this.popupCsvOptions.ItemLinks.Add(this.cbEncodingUnicode);
            this.popupCsvOptions.ItemLinks.Add(this.cbEncodingUTF8);
            this.popupCsvOptions.Name = "popupCsvOptions";
            this.popupCsvOptions.Ribbon = this.ribbonControl;
            this.popupCsvOptions.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popup_BeforePopup);
            // 
            // bbiCsvExportAll
            // 
            resources.ApplyResources(this.bbiCsvExportAll, "bbiCsvExportAll");
            this.bbiCsvExportAll.Id = 152;
            this.bbiCsvExportAll.Name = "bbiCsvExportAll";
            this.bbiCsvExportAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportAllRows_ItemClick);
            // 
            // bbiCsvExportSelected
            // 
            resources.ApplyResources(this.bbiCsvExportSelected, "bbiCsvExportSelected");
            this.bbiCsvExportSelected.Enabled = false;
            this.bbiCsvExportSelected.Id = 153;
            this.bbiCsvExportSelected.Name = "bbiCsvExportSelected";
            this.bbiCsvExportSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportSelectedRows_ItemClick);
            // 
            // cbEncodingASCII
            // 
            resources.ApplyResources(this.cbEncodingASCII, "cbEncodingASCII");
            this.cbEncodingASCII.Id = 56;
            this.cbEncodingASCII.Name = "cbEncodingASCII";
            this.cbEncodingASCII.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cbEncodingCheckbox_ItemClick);
            // 
            // cbEncodingUnicode
            // 
            resources.ApplyResources(this.cbEncodingUnicode, "cbEncodingUnicode");
            this.cbEncodingUnicode.Id = 57;
            this.cbEncodingUnicode.Name = "cbEncodingUnicode";
            this.cbEncodingUnicode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cbEncodingCheckbox_ItemClick);
            // 
            // cbEncodingUTF8
            // 
            resources.ApplyResources(this.cbEncodingUTF8, "cbEncodingUTF8");
            this.cbEncodingUTF8.Id = 58;
            this.cbEncodingUTF8.Name = "cbEncodingUTF8";
            this.cbEncodingUTF8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.cbEncodingCheckbox_ItemClick);
            // 
            // btnExportXLS
            // 
            this.btnExportXLS.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnExportXLS, "btnExportXLS");
            this.btnExportXLS.DropDownControl = this.popupExportOptions;
            this.btnExportXLS.Enabled = false;
            this.btnExportXLS.Id = 42;
            this.btnExportXLS.ImageIndex = 8;
            this.btnExportXLS.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E));
            this.btnExportXLS.LargeImageIndex = 7;
            this.btnExportXLS.Name = "btnExportXLS";
            // 
            // popupExportOptions
            // 
            this.popupExportOptions.ItemLinks.Add(this.bbiExportAllRows);
            this.popupExportOptions.ItemLinks.Add(this.bbiExportSelectedRows);
            this.popupExportOptions.Name = "popupExportOptions";
            this.popupExportOptions.Ribbon = this.ribbonControl;
            this.popupExportOptions.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popup_BeforePopup);
            // 
            // bbiExportAllRows
            // 
            resources.ApplyResources(this.bbiExportAllRows, "bbiExportAllRows");
            this.bbiExportAllRows.Id = 150;
            this.bbiExportAllRows.Name = "bbiExportAllRows";
            this.bbiExportAllRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportAllRows_ItemClick);
            // 
            // bbiExportSelectedRows
            // 
            resources.ApplyResources(this.bbiExportSelectedRows, "bbiExportSelectedRows");
            this.bbiExportSelectedRows.Enabled = false;
            this.bbiExportSelectedRows.Id = 151;
            this.bbiExportSelectedRows.Name = "bbiExportSelectedRows";
            this.bbiExportSelectedRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportSelectedRows_ItemClick);
            // 
            // btnExportXLSX
            // 
            this.btnExportXLSX.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnExportXLSX, "btnExportXLSX");
            this.btnExportXLSX.DropDownControl = this.popupExportOptions;
            this.btnExportXLSX.Enabled = false;
            this.btnExportXLSX.Id = 91;
            this.btnExportXLSX.ImageIndex = 8;
            this.btnExportXLSX.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X));
            this.btnExportXLSX.LargeImageIndex = 7;
            this.btnExportXLSX.Name = "btnExportXLSX";
            // 
            // btnExportPDF
            // 
            this.btnExportPDF.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnExportPDF, "btnExportPDF");
            this.btnExportPDF.DropDownControl = this.popupExportOptions;
            this.btnExportPDF.Enabled = false;
            this.btnExportPDF.Id = 40;
            this.btnExportPDF.ImageIndex = 6;
            this.btnExportPDF.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.btnExportPDF.LargeImageIndex = 5;
            this.btnExportPDF.Name = "btnExportPDF";
            // 
            // btnExportDatabase
            // 
            this.btnExportDatabase.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnExportDatabase, "btnExportDatabase");
            this.btnExportDatabase.DropDownControl = this.popupExportOptions;
            this.btnExportDatabase.Enabled = false;
            this.btnExportDatabase.Id = 43;
            this.btnExportDatabase.ImageIndex = 37;
            this.btnExportDatabase.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T));
            this.btnExportDatabase.LargeImageIndex = 31;
            this.btnExportDatabase.Name = "btnExportDatabase";
            // 
            // btnSettings
            // 
            resources.ApplyResources(this.btnSettings, "btnSettings");
            this.btnSettings.Id = 68;
            this.btnSettings.ImageIndex = 15;
            this.btnSettings.LargeImageIndex = 15;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSettings_ItemClick);
            // 
            // barButtonItemCmdLine
            // 
            resources.ApplyResources(this.barButtonItemCmdLine, "barButtonItemCmdLine");
            this.barButtonItemCmdLine.Id = 93;
            this.barButtonItemCmdLine.ImageIndex = 44;
            this.barButtonItemCmdLine.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F7);
            this.barButtonItemCmdLine.Name = "barButtonItemCmdLine";
            this.barButtonItemCmdLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCmdLine_ItemClick);
            // 
            // barButtonItemHelp
            // 
            resources.ApplyResources(this.barButtonItemHelp, "barButtonItemHelp");
            this.barButtonItemHelp.Id = 94;
            this.barButtonItemHelp.ImageIndex = 45;
            this.barButtonItemHelp.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.barButtonItemHelp.Name = "barButtonItemHelp";
            this.barButtonItemHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemHelp_ItemClick);
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Id = 67;
            this.btnExit.Name = "btnExit";
            this.btnExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExit_ItemClick);
            // 
            // imagesRibbon
            // 
            this.imagesRibbon.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesRibbon.ImageStream")));
            this.imagesRibbon.Images.SetKeyName(0, "Search_16x16.png");
            this.imagesRibbon.Images.SetKeyName(1, "Play_16x16.png");
            this.imagesRibbon.Images.SetKeyName(2, "Stop_16x16.png");
            this.imagesRibbon.Images.SetKeyName(3, "user.ico");
            this.imagesRibbon.Images.SetKeyName(4, "Print_16x16.png");
            this.imagesRibbon.Images.SetKeyName(5, "databse.ico");
            this.imagesRibbon.Images.SetKeyName(6, "pdf.ico");
            this.imagesRibbon.Images.SetKeyName(7, "csv.ico");
            this.imagesRibbon.Images.SetKeyName(8, "excel.ico");
            this.imagesRibbon.Images.SetKeyName(9, "computer.ico");
            this.imagesRibbon.Images.SetKeyName(10, "contact.ico");
            this.imagesRibbon.Images.SetKeyName(11, "group.ico");
            this.imagesRibbon.Images.SetKeyName(12, "Calendar_32x32.png");
            this.imagesRibbon.Images.SetKeyName(13, "columns.png");
            this.imagesRibbon.Images.SetKeyName(14, "1303116698_filter_data.ico");
            this.imagesRibbon.Images.SetKeyName(15, "settings.ico");
            this.imagesRibbon.Images.SetKeyName(16, "Remove_16x16.png");
            this.imagesRibbon.Images.SetKeyName(17, "Check_16x16.png");
            this.imagesRibbon.Images.SetKeyName(18, "Delete_16x16.png");
            this.imagesRibbon.Images.SetKeyName(19, "Move_User_16x16.png");
            this.imagesRibbon.Images.SetKeyName(20, "AddToGroup_16x16.png");
            this.imagesRibbon.Images.SetKeyName(21, "RemoveFromGroup_16x16.png");
            this.imagesRibbon.Images.SetKeyName(22, "RemoveFromAllGroups_16x16.png");
            this.imagesRibbon.Images.SetKeyName(23, "1315390562_date_edit.png");
            this.imagesRibbon.Images.SetKeyName(24, "server_add.png");
            this.imagesRibbon.Images.SetKeyName(25, "server_key.png");
            this.imagesRibbon.Images.SetKeyName(26, "server_small.png");
            this.imagesRibbon.Images.SetKeyName(27, "server_connect_small.png");
            this.imagesRibbon.Images.SetKeyName(28, "server_key_small.png");
            this.imagesRibbon.Images.SetKeyName(29, "1304120828_user.png");
            this.imagesRibbon.Images.SetKeyName(30, "1304120881_user_group.png");
            this.imagesRibbon.Images.SetKeyName(31, "browse.png");
            this.imagesRibbon.Images.SetKeyName(32, "monitor.png");
            this.imagesRibbon.Images.SetKeyName(33, "date.png");
            this.imagesRibbon.Images.SetKeyName(34, "printer.png");
            this.imagesRibbon.Images.SetKeyName(35, "calendar.png");
            this.imagesRibbon.Images.SetKeyName(36, "columns.png");
            this.imagesRibbon.Images.SetKeyName(37, "database.png");
            this.imagesRibbon.Images.SetKeyName(38, "calendar_view_month.png");
            this.imagesRibbon.Images.SetKeyName(39, "domain.png");
            this.imagesRibbon.Images.SetKeyName(40, "credentials.png");
            this.imagesRibbon.Images.SetKeyName(41, "domaincon.png");
            this.imagesRibbon.Images.SetKeyName(42, "browse.png");
            this.imagesRibbon.Images.SetKeyName(43, "user.png");
            this.imagesRibbon.Images.SetKeyName(44, "cmd.png");
            this.imagesRibbon.Images.SetKeyName(45, "help.png");
            // 
            // btnObjectsUsers
            // 
            this.btnObjectsUsers.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.btnObjectsUsers, "btnObjectsUsers");
            this.btnObjectsUsers.Down = true;
            this.btnObjectsUsers.Id = 22;
            this.btnObjectsUsers.ImageIndex = 29;
            this.btnObjectsUsers.LargeImageIndex = 27;
            this.btnObjectsUsers.Name = "btnObjectsUsers";
            // 
            // btnObjectsComputers
            // 
            this.btnObjectsComputers.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.btnObjectsComputers, "btnObjectsComputers");
            this.btnObjectsComputers.Id = 27;
            this.btnObjectsComputers.ImageIndex = 32;
            this.btnObjectsComputers.LargeImageIndex = 30;
            this.btnObjectsComputers.Name = "btnObjectsComputers";
            // 
            // beiPresets
            // 
            resources.ApplyResources(this.beiPresets, "beiPresets");
            this.beiPresets.Edit = this.ddlPresets;
            this.beiPresets.Id = 36;
            this.beiPresets.Name = "beiPresets";
            this.beiPresets.EditValueChanged += new System.EventHandler(this.beiPresets_EditValueChanged);
            // 
            // ddlPresets
            // 
            resources.ApplyResources(this.ddlPresets, "ddlPresets");
            this.ddlPresets.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlPresets.Buttons"))))}
            );
            this.ddlPresets.Name = "ddlPresets";
            this.ddlPresets.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // lblStatus
            // 
            this.lblStatus.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Id = 37;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            this.lblStatus.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lblStatus_HyperlinkClick);
            // 
            // barButtonsExportDB
            // 
            this.barButtonsExportDB.Id = 61;
            this.barButtonsExportDB.ItemLinks.Add(this.lblExportToDBStatusLabel);
            this.barButtonsExportDB.ItemLinks.Add(this.lblExportToDBStatus);
            this.barButtonsExportDB.ItemLinks.Add(this.btnStopExportToDB);
            this.barButtonsExportDB.Name = "barButtonsExportDB";
            this.barButtonsExportDB.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // lblExportToDBStatusLabel
            // 
            resources.ApplyResources(this.lblExportToDBStatusLabel, "lblExportToDBStatusLabel");
            this.lblExportToDBStatusLabel.Id = 64;
            this.lblExportToDBStatusLabel.Name = "lblExportToDBStatusLabel";
            this.lblExportToDBStatusLabel.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // lblExportToDBStatus
            // 
            resources.ApplyResources(this.lblExportToDBStatus, "lblExportToDBStatus");
            this.lblExportToDBStatus.Id = 63;
            this.lblExportToDBStatus.Name = "lblExportToDBStatus";
            this.lblExportToDBStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnStopExportToDB
            // 
            resources.ApplyResources(this.btnStopExportToDB, "btnStopExportToDB");
            this.btnStopExportToDB.Enabled = false;
            this.btnStopExportToDB.Id = 62;
            this.btnStopExportToDB.ImageIndex = 2;
            this.btnStopExportToDB.Name = "btnStopExportToDB";
            this.btnStopExportToDB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStopExportToDB_ItemClick);
            // 
            // btnFilter
            // 
            resources.ApplyResources(this.btnFilter, "btnFilter");
            this.btnFilter.Enabled = false;
            this.btnFilter.Id = 69;
            this.btnFilter.ImageIndex = 14;
            this.btnFilter.LargeImageIndex = 14;
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFilter_ItemClick);
            // 
            // beiDomains
            // 
            resources.ApplyResources(this.beiDomains, "beiDomains");
            this.beiDomains.Edit = this.ddlDomains;
            this.beiDomains.Id = 71;
            this.beiDomains.ImageIndex = 26;
            this.beiDomains.LargeImageIndex = 24;
            this.beiDomains.Name = "beiDomains";
            this.beiDomains.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.beiDomains.EditValueChanged += new System.EventHandler(this.beiDomains_EditValueChanged);
            // 
            // ddlDomains
            // 
            resources.ApplyResources(this.ddlDomains, "ddlDomains");
            this.ddlDomains.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlDomains.Buttons"))))}
            );
            this.ddlDomains.Name = "ddlDomains";
            // 
            // btnDisable
            // 
            resources.ApplyResources(this.btnDisable, "btnDisable");
            this.btnDisable.Enabled = false;
            this.btnDisable.Id = 76;
            this.btnDisable.ImageIndex = 16;
            this.btnDisable.LargeImageIndex = 16;
            this.btnDisable.Name = "btnDisable";
            this.btnDisable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDisable_ItemClick);
            // 
            // btnEnable
            // 
            resources.ApplyResources(this.btnEnable, "btnEnable");
            this.btnEnable.Enabled = false;
            this.btnEnable.Id = 77;
            this.btnEnable.ImageIndex = 17;
            this.btnEnable.LargeImageIndex = 17;
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEnable_ItemClick);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Enabled = false;
            this.btnDelete.Id = 78;
            this.btnDelete.ImageIndex = 18;
            this.btnDelete.LargeImageIndex = 18;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // btnMove
            // 
            resources.ApplyResources(this.btnMove, "btnMove");
            this.btnMove.Enabled = false;
            this.btnMove.Id = 79;
            this.btnMove.ImageIndex = 19;
            this.btnMove.LargeImageIndex = 19;
            this.btnMove.Name = "btnMove";
            this.btnMove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMove_ItemClick);
            // 
            // btnAddToGroup
            // 
            resources.ApplyResources(this.btnAddToGroup, "btnAddToGroup");
            this.btnAddToGroup.Enabled = false;
            this.btnAddToGroup.Id = 80;
            this.btnAddToGroup.ImageIndex = 20;
            this.btnAddToGroup.LargeImageIndex = 20;
            this.btnAddToGroup.Name = "btnAddToGroup";
            this.btnAddToGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddToGroup_ItemClick);
            // 
            // btnRemoveFromGroup
            // 
            resources.ApplyResources(this.btnRemoveFromGroup, "btnRemoveFromGroup");
            this.btnRemoveFromGroup.Enabled = false;
            this.btnRemoveFromGroup.Id = 81;
            this.btnRemoveFromGroup.ImageIndex = 21;
            this.btnRemoveFromGroup.LargeImageIndex = 21;
            this.btnRemoveFromGroup.Name = "btnRemoveFromGroup";
            this.btnRemoveFromGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveFromGroup_ItemClick);
            // 
            // btnRemoveFromAllGroups
            // 
            resources.ApplyResources(this.btnRemoveFromAllGroups, "btnRemoveFromAllGroups");
            this.btnRemoveFromAllGroups.Enabled = false;
            this.btnRemoveFromAllGroups.Id = 82;
            this.btnRemoveFromAllGroups.ImageIndex = 22;
            this.btnRemoveFromAllGroups.LargeImageIndex = 22;
            this.btnRemoveFromAllGroups.Name = "btnRemoveFromAllGroups";
            this.btnRemoveFromAllGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveFromAllGroups_ItemClick);
            // 
            // btnSetExpiryDate
            // 
            resources.ApplyResources(this.btnSetExpiryDate, "btnSetExpiryDate");
            this.btnSetExpiryDate.Enabled = false;
            this.btnSetExpiryDate.Id = 83;
            this.btnSetExpiryDate.ImageIndex = 23;
            this.btnSetExpiryDate.LargeImageIndex = 23;
            this.btnSetExpiryDate.Name = "btnSetExpiryDate";
            this.btnSetExpiryDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetExpiryDate_ItemClick);
            // 
            // beiQuickFilters
            // 
            resources.ApplyResources(this.beiQuickFilters, "beiQuickFilters");
            this.beiQuickFilters.Edit = this.ddlQuickFilters;
            this.beiQuickFilters.Enabled = false;
            this.beiQuickFilters.Id = 84;
            this.beiQuickFilters.Name = "beiQuickFilters";
            this.beiQuickFilters.EditValueChanged += new System.EventHandler(this.beiQuickFilters_EditValueChanged);
            // 
            // ddlQuickFilters
            // 
            resources.ApplyResources(this.ddlQuickFilters, "ddlQuickFilters");
            this.ddlQuickFilters.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlQuickFilters.Buttons"))))}
            );
            this.ddlQuickFilters.Name = "ddlQuickFilters";
            this.ddlQuickFilters.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // beiQuickFilterDays
            // 
            resources.ApplyResources(this.beiQuickFilterDays, "beiQuickFilterDays");
            this.beiQuickFilterDays.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.beiQuickFilterDays.Edit = this.spinQuickFilterDays;
            this.beiQuickFilterDays.EditValue = "1";
            this.beiQuickFilterDays.Enabled = false;
            this.beiQuickFilterDays.Id = 85;
            this.beiQuickFilterDays.Name = "beiQuickFilterDays";
            // 
            // spinQuickFilterDays
            // 
            resources.ApplyResources(this.spinQuickFilterDays, "spinQuickFilterDays");
            this.spinQuickFilterDays.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinQuickFilterDays.IsFloatValue = false;
            this.spinQuickFilterDays.Mask.EditMask = resources.GetString("spinQuickFilterDays.Mask.EditMask");
            this.spinQuickFilterDays.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.spinQuickFilterDays.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinQuickFilterDays.Name = "spinQuickFilterDays";
            // 
            // btnApplyQuickFilter
            // 
            resources.ApplyResources(this.btnApplyQuickFilter, "btnApplyQuickFilter");
            this.btnApplyQuickFilter.Enabled = false;
            this.btnApplyQuickFilter.Id = 86;
            this.btnApplyQuickFilter.ImageIndex = 14;
            this.btnApplyQuickFilter.LargeImageIndex = 14;
            this.btnApplyQuickFilter.Name = "btnApplyQuickFilter";
            this.btnApplyQuickFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnApplyQuickFilter_ItemClick);
            // 
            // btnClearQuickFilter
            // 
            resources.ApplyResources(this.btnClearQuickFilter, "btnClearQuickFilter");
            this.btnClearQuickFilter.Enabled = false;
            this.btnClearQuickFilter.Id = 87;
            this.btnClearQuickFilter.ImageIndex = 18;
            this.btnClearQuickFilter.LargeImageIndex = 18;
            this.btnClearQuickFilter.Name = "btnClearQuickFilter";
            this.btnClearQuickFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClearQuickFilter_ItemClick);
            // 
            // btnSelectDCs
            // 
            resources.ApplyResources(this.btnSelectDCs, "btnSelectDCs");
            this.btnSelectDCs.Id = 88;
            this.btnSelectDCs.ImageIndex = 39;
            this.btnSelectDCs.LargeImageIndex = 36;
            this.btnSelectDCs.Name = "btnSelectDCs";
            this.btnSelectDCs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectDCs_ItemClick);
            // 
            // btnCredentials
            // 
            resources.ApplyResources(this.btnCredentials, "btnCredentials");
            this.btnCredentials.Id = 89;
            this.btnCredentials.ImageIndex = 40;
            this.btnCredentials.LargeImageIndex = 38;
            this.btnCredentials.Name = "btnCredentials";
            this.btnCredentials.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCredentials_ItemClick);
            // 
            // btnDomain
            // 
            this.btnDomain.ActAsDropDown = true;
            this.btnDomain.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.btnDomain, "btnDomain");
            this.btnDomain.DropDownControl = this.popupDomains;
            this.btnDomain.Id = 90;
            this.btnDomain.ImageIndex = 41;
            this.btnDomain.LargeImageIndex = 37;
            this.btnDomain.Name = "btnDomain";
            // 
            // popupDomains
            // 
            this.popupDomains.ItemLinks.Add(this.beiDomains);
            this.popupDomains.Name = "popupDomains";
            this.popupDomains.Ribbon = this.ribbonControl;
            // 
            // barButtonItemActions
            // 
            this.barButtonItemActions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemActions, "barButtonItemActions");
            this.barButtonItemActions.DropDownControl = this.popupMenuActions;
            this.barButtonItemActions.Id = 91;
            this.barButtonItemActions.ImageIndex = 17;
            this.barButtonItemActions.LargeImageIndex = 17;
            this.barButtonItemActions.Name = "barButtonItemActions";
            // 
            // popupMenuActions
            // 
            this.popupMenuActions.ItemLinks.Add(this.btnDisable);
            this.popupMenuActions.ItemLinks.Add(this.btnEnable);
            this.popupMenuActions.ItemLinks.Add(this.btnMove);
            this.popupMenuActions.ItemLinks.Add(this.btnAddToGroup);
            this.popupMenuActions.ItemLinks.Add(this.btnRemoveFromGroup);
            this.popupMenuActions.ItemLinks.Add(this.btnRemoveFromAllGroups);
            this.popupMenuActions.ItemLinks.Add(this.btnSetExpiryDate);
            this.popupMenuActions.ItemLinks.Add(this.btnDelete);
            this.popupMenuActions.Name = "popupMenuActions";
            this.popupMenuActions.Ribbon = this.ribbonControl;
            // 
            // barButtonItemExport
            // 
            this.barButtonItemExport.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barButtonItemExport, "barButtonItemExport");
            this.barButtonItemExport.DropDownControl = this.popupMenuExport;
            this.barButtonItemExport.Id = 92;
            this.barButtonItemExport.ImageIndex = 7;
            this.barButtonItemExport.LargeImageIndex = 6;
            this.barButtonItemExport.Name = "barButtonItemExport";
            // 
            // popupMenuExport
            // 
            this.popupMenuExport.ItemLinks.Add(this.btnExportCSV);
            this.popupMenuExport.ItemLinks.Add(this.btnExportXLS);
            this.popupMenuExport.ItemLinks.Add(this.btnExportXLSX);
            this.popupMenuExport.ItemLinks.Add(this.btnExportPDF);
            this.popupMenuExport.ItemLinks.Add(this.btnExportDatabase);
            this.popupMenuExport.ItemLinks.Add(this.btnPrint);
            this.popupMenuExport.Name = "popupMenuExport";
            this.popupMenuExport.Ribbon = this.ribbonControl;
            // 
            // btnLicenseActivator
            // 
            resources.ApplyResources(this.btnLicenseActivator, "btnLicenseActivator");
            this.btnLicenseActivator.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnLicenseActivator.Id = 95;
            this.btnLicenseActivator.LargeImageIndex = 42;
            this.btnLicenseActivator.Name = "btnLicenseActivator";
            this.btnLicenseActivator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLicenseActivator_ItemClick);
            // 
            // bbiReports
            // 
            this.bbiReports.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiReports, "bbiReports");
            this.bbiReports.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbiReports.DropDownControl = this.popupMenuReports;
            this.bbiReports.Id = 100;
            this.bbiReports.LargeImageIndex = 43;
            this.bbiReports.Name = "bbiReports";
            // 
            // popupMenuReports
            // 
            this.popupMenuReports.ItemLinks.Add(this.bsiUserReports);
            this.popupMenuReports.ItemLinks.Add(this.bsiPasswordReports);
            this.popupMenuReports.ItemLinks.Add(this.bsiComputerReports);
            this.popupMenuReports.Name = "popupMenuReports";
            this.popupMenuReports.Ribbon = this.ribbonControl;
            // 
            // bsiUserReports
            // 
            resources.ApplyResources(this.bsiUserReports, "bsiUserReports");
            this.bsiUserReports.Id = 101;
            this.bsiUserReports.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biAllUsers),
            new DevExpress.XtraBars.LinkPersistInfo(this.biDisabledUsers),
            new DevExpress.XtraBars.LinkPersistInfo(this.biEnabledUsers),
            new DevExpress.XtraBars.LinkPersistInfo(this.biLockedUsers),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUnlockedUsers),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersCreatedToday),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersCreatedThisWeek),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersCreatedThisMonth),
            new DevExpress.XtraBars.LinkPersistInfo(this.biExpiredUsers),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersExpiredToday),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersExpiredThisWeek),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersExpiredThisMonth),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersWithExpiryDate),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersNotLoggedInLast14Days),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersNotLoggedInLast30Days),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersNotLoggedInLast3Months),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersNotLoggedInLast6Months),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersNotLoggedInLast12Months),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersNeverLoggedOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersNotLoggedInLast30DaysOrNever),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersLoggedInLast14Days),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersLoggedInLast30Days),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersLoggedInLast3Months),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersLoggedInLast6Months),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersLoggedInLast12Months)});
            this.bsiUserReports.Name = "bsiUserReports";
            // 
            // biAllUsers
            // 
            resources.ApplyResources(this.biAllUsers, "biAllUsers");
            this.biAllUsers.Id = 105;
            this.biAllUsers.Name = "biAllUsers";
            this.biAllUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biDisabledUsers
            // 
            resources.ApplyResources(this.biDisabledUsers, "biDisabledUsers");
            this.biDisabledUsers.Id = 106;
            this.biDisabledUsers.Name = "biDisabledUsers";
            this.biDisabledUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biEnabledUsers
            // 
            resources.ApplyResources(this.biEnabledUsers, "biEnabledUsers");
            this.biEnabledUsers.Id = 107;
            this.biEnabledUsers.Name = "biEnabledUsers";
            this.biEnabledUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biLockedUsers
            // 
            resources.ApplyResources(this.biLockedUsers, "biLockedUsers");
            this.biLockedUsers.Id = 108;
            this.biLockedUsers.Name = "biLockedUsers";
            this.biLockedUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUnlockedUsers
            // 
            resources.ApplyResources(this.biUnlockedUsers, "biUnlockedUsers");
            this.biUnlockedUsers.Id = 109;
            this.biUnlockedUsers.Name = "biUnlockedUsers";
            this.biUnlockedUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersCreatedToday
            // 
            resources.ApplyResources(this.biUsersCreatedToday, "biUsersCreatedToday");
            this.biUsersCreatedToday.Id = 110;
            this.biUsersCreatedToday.Name = "biUsersCreatedToday";
            this.biUsersCreatedToday.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersCreatedThisWeek
            // 
            resources.ApplyResources(this.biUsersCreatedThisWeek, "biUsersCreatedThisWeek");
            this.biUsersCreatedThisWeek.Id = 111;
            this.biUsersCreatedThisWeek.Name = "biUsersCreatedThisWeek";
            this.biUsersCreatedThisWeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersCreatedThisMonth
            // 
            resources.ApplyResources(this.biUsersCreatedThisMonth, "biUsersCreatedThisMonth");
            this.biUsersCreatedThisMonth.Id = 112;
            this.biUsersCreatedThisMonth.Name = "biUsersCreatedThisMonth";
            this.biUsersCreatedThisMonth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biExpiredUsers
            // 
            resources.ApplyResources(this.biExpiredUsers, "biExpiredUsers");
            this.biExpiredUsers.Id = 113;
            this.biExpiredUsers.Name = "biExpiredUsers";
            this.biExpiredUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersExpiredToday
            // 
            resources.ApplyResources(this.biUsersExpiredToday, "biUsersExpiredToday");
            this.biUsersExpiredToday.Id = 114;
            this.biUsersExpiredToday.Name = "biUsersExpiredToday";
            this.biUsersExpiredToday.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersExpiredThisWeek
            // 
            resources.ApplyResources(this.biUsersExpiredThisWeek, "biUsersExpiredThisWeek");
            this.biUsersExpiredThisWeek.Id = 115;
            this.biUsersExpiredThisWeek.Name = "biUsersExpiredThisWeek";
            this.biUsersExpiredThisWeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersExpiredThisMonth
            // 
            resources.ApplyResources(this.biUsersExpiredThisMonth, "biUsersExpiredThisMonth");
            this.biUsersExpiredThisMonth.Id = 116;
            this.biUsersExpiredThisMonth.Name = "biUsersExpiredThisMonth";
            this.biUsersExpiredThisMonth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersWithExpiryDate
            // 
            resources.ApplyResources(this.biUsersWithExpiryDate, "biUsersWithExpiryDate");
            this.biUsersWithExpiryDate.Id = 117;
            this.biUsersWithExpiryDate.Name = "biUsersWithExpiryDate";
            this.biUsersWithExpiryDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersNotLoggedInLast14Days
            // 
            resources.ApplyResources(this.biUsersNotLoggedInLast14Days, "biUsersNotLoggedInLast14Days");
            this.biUsersNotLoggedInLast14Days.Id = 118;
            this.biUsersNotLoggedInLast14Days.Name = "biUsersNotLoggedInLast14Days";
            this.biUsersNotLoggedInLast14Days.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersNotLoggedInLast30Days
            // 
            resources.ApplyResources(this.biUsersNotLoggedInLast30Days, "biUsersNotLoggedInLast30Days");
            this.biUsersNotLoggedInLast30Days.Id = 124;
            this.biUsersNotLoggedInLast30Days.Name = "biUsersNotLoggedInLast30Days";
            this.biUsersNotLoggedInLast30Days.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersNotLoggedInLast3Months
            // 
            resources.ApplyResources(this.biUsersNotLoggedInLast3Months, "biUsersNotLoggedInLast3Months");
            this.biUsersNotLoggedInLast3Months.Id = 125;
            this.biUsersNotLoggedInLast3Months.Name = "biUsersNotLoggedInLast3Months";
            this.biUsersNotLoggedInLast3Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersNotLoggedInLast6Months
            // 
            resources.ApplyResources(this.biUsersNotLoggedInLast6Months, "biUsersNotLoggedInLast6Months");
            this.biUsersNotLoggedInLast6Months.Id = 126;
            this.biUsersNotLoggedInLast6Months.Name = "biUsersNotLoggedInLast6Months";
            this.biUsersNotLoggedInLast6Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersNotLoggedInLast12Months
            // 
            resources.ApplyResources(this.biUsersNotLoggedInLast12Months, "biUsersNotLoggedInLast12Months");
            this.biUsersNotLoggedInLast12Months.Id = 127;
            this.biUsersNotLoggedInLast12Months.Name = "biUsersNotLoggedInLast12Months";
            this.biUsersNotLoggedInLast12Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersNeverLoggedOn
            // 
            resources.ApplyResources(this.biUsersNeverLoggedOn, "biUsersNeverLoggedOn");
            this.biUsersNeverLoggedOn.Id = 119;
            this.biUsersNeverLoggedOn.Name = "biUsersNeverLoggedOn";
            this.biUsersNeverLoggedOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersLoggedInLast14Days
            // 
            resources.ApplyResources(this.biUsersLoggedInLast14Days, "biUsersLoggedInLast14Days");
            this.biUsersLoggedInLast14Days.Id = 128;
            this.biUsersLoggedInLast14Days.Name = "biUsersLoggedInLast14Days";
            this.biUsersLoggedInLast14Days.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersLoggedInLast30Days
            // 
            resources.ApplyResources(this.biUsersLoggedInLast30Days, "biUsersLoggedInLast30Days");
            this.biUsersLoggedInLast30Days.Id = 129;
            this.biUsersLoggedInLast30Days.Name = "biUsersLoggedInLast30Days";
            this.biUsersLoggedInLast30Days.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersLoggedInLast3Months
            // 
            resources.ApplyResources(this.biUsersLoggedInLast3Months, "biUsersLoggedInLast3Months");
            this.biUsersLoggedInLast3Months.Id = 130;
            this.biUsersLoggedInLast3Months.Name = "biUsersLoggedInLast3Months";
            this.biUsersLoggedInLast3Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersLoggedInLast6Months
            // 
            resources.ApplyResources(this.biUsersLoggedInLast6Months, "biUsersLoggedInLast6Months");
            this.biUsersLoggedInLast6Months.Id = 131;
            this.biUsersLoggedInLast6Months.Name = "biUsersLoggedInLast6Months";
            this.biUsersLoggedInLast6Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersLoggedInLast12Months
            // 
            resources.ApplyResources(this.biUsersLoggedInLast12Months, "biUsersLoggedInLast12Months");
            this.biUsersLoggedInLast12Months.Id = 132;
            this.biUsersLoggedInLast12Months.Name = "biUsersLoggedInLast12Months";
            this.biUsersLoggedInLast12Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // bsiPasswordReports
            // 
            resources.ApplyResources(this.bsiPasswordReports, "bsiPasswordReports");
            this.bsiPasswordReports.Id = 102;
            this.bsiPasswordReports.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersPassNotRequire),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersMustChangePassAtNextLogin),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersPassChangedToday),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersPassChangedThisWeek),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersPassChangedThisMonth),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersWithExpiredPass),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersWithPassExpireIn7Days),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersWithPassExpireIn14Days),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersWithPassExpireIn21Days),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersWithPassNeverExpire),
            new DevExpress.XtraBars.LinkPersistInfo(this.biUsersCannotChangePass)});
            this.bsiPasswordReports.Name = "bsiPasswordReports";
            // 
            // biUsersPassNotRequire
            // 
            resources.ApplyResources(this.biUsersPassNotRequire, "biUsersPassNotRequire");
            this.biUsersPassNotRequire.Id = 121;
            this.biUsersPassNotRequire.Name = "biUsersPassNotRequire";
            this.biUsersPassNotRequire.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersMustChangePassAtNextLogin
            // 
            resources.ApplyResources(this.biUsersMustChangePassAtNextLogin, "biUsersMustChangePassAtNextLogin");
            this.biUsersMustChangePassAtNextLogin.Id = 122;
            this.biUsersMustChangePassAtNextLogin.Name = "biUsersMustChangePassAtNextLogin";
            this.biUsersMustChangePassAtNextLogin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersPassChangedToday
            // 
            resources.ApplyResources(this.biUsersPassChangedToday, "biUsersPassChangedToday");
            this.biUsersPassChangedToday.Id = 123;
            this.biUsersPassChangedToday.Name = "biUsersPassChangedToday";
            this.biUsersPassChangedToday.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersPassChangedThisWeek
            // 
            resources.ApplyResources(this.biUsersPassChangedThisWeek, "biUsersPassChangedThisWeek");
            this.biUsersPassChangedThisWeek.Id = 133;
            this.biUsersPassChangedThisWeek.Name = "biUsersPassChangedThisWeek";
            this.biUsersPassChangedThisWeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersPassChangedThisMonth
            // 
            resources.ApplyResources(this.biUsersPassChangedThisMonth, "biUsersPassChangedThisMonth");
            this.biUsersPassChangedThisMonth.Id = 134;
            this.biUsersPassChangedThisMonth.Name = "biUsersPassChangedThisMonth";
            this.biUsersPassChangedThisMonth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersWithExpiredPass
            // 
            resources.ApplyResources(this.biUsersWithExpiredPass, "biUsersWithExpiredPass");
            this.biUsersWithExpiredPass.Id = 135;
            this.biUsersWithExpiredPass.Name = "biUsersWithExpiredPass";
            this.biUsersWithExpiredPass.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersWithPassExpireIn7Days
            // 
            resources.ApplyResources(this.biUsersWithPassExpireIn7Days, "biUsersWithPassExpireIn7Days");
            this.biUsersWithPassExpireIn7Days.Id = 136;
            this.biUsersWithPassExpireIn7Days.Name = "biUsersWithPassExpireIn7Days";
            this.biUsersWithPassExpireIn7Days.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersWithPassExpireIn14Days
            // 
            resources.ApplyResources(this.biUsersWithPassExpireIn14Days, "biUsersWithPassExpireIn14Days");
            this.biUsersWithPassExpireIn14Days.Id = 139;
            this.biUsersWithPassExpireIn14Days.Name = "biUsersWithPassExpireIn14Days";
            this.biUsersWithPassExpireIn14Days.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersWithPassExpireIn21Days
            // 
            resources.ApplyResources(this.biUsersWithPassExpireIn21Days, "biUsersWithPassExpireIn21Days");
            this.biUsersWithPassExpireIn21Days.Id = 140;
            this.biUsersWithPassExpireIn21Days.Name = "biUsersWithPassExpireIn21Days";
            this.biUsersWithPassExpireIn21Days.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersWithPassNeverExpire
            // 
            resources.ApplyResources(this.biUsersWithPassNeverExpire, "biUsersWithPassNeverExpire");
            this.biUsersWithPassNeverExpire.Id = 137;
            this.biUsersWithPassNeverExpire.Name = "biUsersWithPassNeverExpire";
            this.biUsersWithPassNeverExpire.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biUsersCannotChangePass
            // 
            resources.ApplyResources(this.biUsersCannotChangePass, "biUsersCannotChangePass");
            this.biUsersCannotChangePass.Id = 138;
            this.biUsersCannotChangePass.Name = "biUsersCannotChangePass";
            this.biUsersCannotChangePass.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // bsiComputerReports
            // 
            resources.ApplyResources(this.bsiComputerReports, "bsiComputerReports");
            this.bsiComputerReports.Id = 103;
            this.bsiComputerReports.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.biAllComputers),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersCreatedToday),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersCreatedThisWeek),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersCreatedThisMonth),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersNotLoggedInLast14Days),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersNotLoggedInLast30Days),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersNotLoggedInLast3Months),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersNotLoggedInLast6Months),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersNotLoggedInLast12Months),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersNeverLoggedOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersLoggedInLast14Days),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersLoggedInLast30Days),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersLoggedInLast3Months),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersLoggedInLast6Months),
            new DevExpress.XtraBars.LinkPersistInfo(this.biComputersLoggedInLast12Months)});
            this.bsiComputerReports.Name = "bsiComputerReports";
            // 
            // biAllComputers
            // 
            resources.ApplyResources(this.biAllComputers, "biAllComputers");
            this.biAllComputers.Id = 157;
            this.biAllComputers.Name = "biAllComputers";
            this.biAllComputers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersCreatedToday
            // 
            resources.ApplyResources(this.biComputersCreatedToday, "biComputersCreatedToday");
            this.biComputersCreatedToday.Id = 158;
            this.biComputersCreatedToday.Name = "biComputersCreatedToday";
            this.biComputersCreatedToday.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersCreatedThisWeek
            // 
            resources.ApplyResources(this.biComputersCreatedThisWeek, "biComputersCreatedThisWeek");
            this.biComputersCreatedThisWeek.Id = 159;
            this.biComputersCreatedThisWeek.Name = "biComputersCreatedThisWeek";
            this.biComputersCreatedThisWeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersCreatedThisMonth
            // 
            resources.ApplyResources(this.biComputersCreatedThisMonth, "biComputersCreatedThisMonth");
            this.biComputersCreatedThisMonth.Id = 160;
            this.biComputersCreatedThisMonth.Name = "biComputersCreatedThisMonth";
            this.biComputersCreatedThisMonth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersNotLoggedInLast14Days
            // 
            resources.ApplyResources(this.biComputersNotLoggedInLast14Days, "biComputersNotLoggedInLast14Days");
            this.biComputersNotLoggedInLast14Days.Id = 161;
            this.biComputersNotLoggedInLast14Days.Name = "biComputersNotLoggedInLast14Days";
            this.biComputersNotLoggedInLast14Days.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersNotLoggedInLast30Days
            // 
            resources.ApplyResources(this.biComputersNotLoggedInLast30Days, "biComputersNotLoggedInLast30Days");
            this.biComputersNotLoggedInLast30Days.Id = 162;
            this.biComputersNotLoggedInLast30Days.Name = "biComputersNotLoggedInLast30Days";
            this.biComputersNotLoggedInLast30Days.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersNotLoggedInLast3Months
            // 
            resources.ApplyResources(this.biComputersNotLoggedInLast3Months, "biComputersNotLoggedInLast3Months");
            this.biComputersNotLoggedInLast3Months.Id = 163;
            this.biComputersNotLoggedInLast3Months.Name = "biComputersNotLoggedInLast3Months";
            this.biComputersNotLoggedInLast3Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersNotLoggedInLast6Months
            // 
            resources.ApplyResources(this.biComputersNotLoggedInLast6Months, "biComputersNotLoggedInLast6Months");
            this.biComputersNotLoggedInLast6Months.Id = 164;
            this.biComputersNotLoggedInLast6Months.Name = "biComputersNotLoggedInLast6Months";
            this.biComputersNotLoggedInLast6Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersNotLoggedInLast12Months
            // 
            resources.ApplyResources(this.biComputersNotLoggedInLast12Months, "biComputersNotLoggedInLast12Months");
            this.biComputersNotLoggedInLast12Months.Id = 165;
            this.biComputersNotLoggedInLast12Months.Name = "biComputersNotLoggedInLast12Months";
            this.biComputersNotLoggedInLast12Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersNeverLoggedOn
            // 
            resources.ApplyResources(this.biComputersNeverLoggedOn, "biComputersNeverLoggedOn");
            this.biComputersNeverLoggedOn.Id = 166;
            this.biComputersNeverLoggedOn.Name = "biComputersNeverLoggedOn";
            this.biComputersNeverLoggedOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersLoggedInLast14Days
            // 
            resources.ApplyResources(this.biComputersLoggedInLast14Days, "biComputersLoggedInLast14Days");
            this.biComputersLoggedInLast14Days.Id = 167;
            this.biComputersLoggedInLast14Days.Name = "biComputersLoggedInLast14Days";
            this.biComputersLoggedInLast14Days.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersLoggedInLast30Days
            // 
            resources.ApplyResources(this.biComputersLoggedInLast30Days, "biComputersLoggedInLast30Days");
            this.biComputersLoggedInLast30Days.Id = 168;
            this.biComputersLoggedInLast30Days.Name = "biComputersLoggedInLast30Days";
            this.biComputersLoggedInLast30Days.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersLoggedInLast3Months
            // 
            resources.ApplyResources(this.biComputersLoggedInLast3Months, "biComputersLoggedInLast3Months");
            this.biComputersLoggedInLast3Months.Id = 169;
            this.biComputersLoggedInLast3Months.Name = "biComputersLoggedInLast3Months";
            this.biComputersLoggedInLast3Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersLoggedInLast6Months
            // 
            resources.ApplyResources(this.biComputersLoggedInLast6Months, "biComputersLoggedInLast6Months");
            this.biComputersLoggedInLast6Months.Id = 170;
            this.biComputersLoggedInLast6Months.Name = "biComputersLoggedInLast6Months";
            this.biComputersLoggedInLast6Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // biComputersLoggedInLast12Months
            // 
            resources.ApplyResources(this.biComputersLoggedInLast12Months, "biComputersLoggedInLast12Months");
            this.biComputersLoggedInLast12Months.Id = 171;
            this.biComputersLoggedInLast12Months.Name = "biComputersLoggedInLast12Months";
            this.biComputersLoggedInLast12Months.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // btnNewSchedule
            // 
            resources.ApplyResources(this.btnNewSchedule, "btnNewSchedule");
            this.btnNewSchedule.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnNewSchedule.Id = 141;
            this.btnNewSchedule.LargeImageIndex = 44;
            this.btnNewSchedule.Name = "btnNewSchedule";
            this.btnNewSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewSchedule_ItemClick);
            // 
            // btnEditSchedule
            // 
            resources.ApplyResources(this.btnEditSchedule, "btnEditSchedule");
            this.btnEditSchedule.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnEditSchedule.Id = 142;
            this.btnEditSchedule.LargeImageIndex = 45;
            this.btnEditSchedule.Name = "btnEditSchedule";
            this.btnEditSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEditSchedule_ItemClick);
            // 
            // btnDeleteSchedule
            // 
            resources.ApplyResources(this.btnDeleteSchedule, "btnDeleteSchedule");
            this.btnDeleteSchedule.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnDeleteSchedule.Id = 143;
            this.btnDeleteSchedule.LargeImageIndex = 46;
            this.btnDeleteSchedule.Name = "btnDeleteSchedule";
            this.btnDeleteSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteSchedule_ItemClick);
            // 
            // btnRefreshSchedule
            // 
            resources.ApplyResources(this.btnRefreshSchedule, "btnRefreshSchedule");
            this.btnRefreshSchedule.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnRefreshSchedule.Id = 144;
            this.btnRefreshSchedule.LargeImageIndex = 47;
            this.btnRefreshSchedule.Name = "btnRefreshSchedule";
            this.btnRefreshSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefreshSchedule_ItemClick);
            // 
            // btnRunNow
            // 
            resources.ApplyResources(this.btnRunNow, "btnRunNow");
            this.btnRunNow.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnRunNow.Id = 145;
            this.btnRunNow.LargeImageIndex = 48;
            this.btnRunNow.Name = "btnRunNow";
            this.btnRunNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRunNow_ItemClick);
            // 
            // btnEmailSettings
            // 
            resources.ApplyResources(this.btnEmailSettings, "btnEmailSettings");
            this.btnEmailSettings.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnEmailSettings.Id = 146;
            this.btnEmailSettings.LargeImageIndex = 49;
            this.btnEmailSettings.Name = "btnEmailSettings";
            this.btnEmailSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEmailSettings_ItemClick);
            // 
            // btnBackup
            // 
            resources.ApplyResources(this.btnBackup, "btnBackup");
            this.btnBackup.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnBackup.Id = 147;
            this.btnBackup.LargeImageIndex = 50;
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBackup_ItemClick);
            // 
            // btnRestore
            // 
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnRestore.Id = 148;
            this.btnRestore.LargeImageIndex = 51;
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRestore_ItemClick);
            // 
            // btnCloneSchedule
            // 
            resources.ApplyResources(this.btnCloneSchedule, "btnCloneSchedule");
            this.btnCloneSchedule.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnCloneSchedule.Id = 149;
            this.btnCloneSchedule.LargeImageIndex = 52;
            this.btnCloneSchedule.Name = "btnCloneSchedule";
            this.btnCloneSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCloneSchedule_ItemClick);
            // 
            // btnPauseSchedule
            // 
            resources.ApplyResources(this.btnPauseSchedule, "btnPauseSchedule");
            this.btnPauseSchedule.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btnPauseSchedule.Id = 156;
            this.btnPauseSchedule.LargeImageIndex = 53;
            this.btnPauseSchedule.Name = "btnPauseSchedule";
            this.btnPauseSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPauseSchedule_ItemClick);
            // 
            // btnCopyScheduleRow
            // 
            resources.ApplyResources(this.btnCopyScheduleRow, "btnCopyScheduleRow");
            this.btnCopyScheduleRow.Id = 172;
            this.btnCopyScheduleRow.Name = "btnCopyScheduleRow";
            this.btnCopyScheduleRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopyScheduleRow_ItemClick);
            // 
            // imagesRibbonLarge
            // 
            resources.ApplyResources(this.imagesRibbonLarge, "imagesRibbonLarge");
            this.imagesRibbonLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imagesRibbonLarge.ImageStream")));
            this.imagesRibbonLarge.Images.SetKeyName(0, "Play_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(1, "Stop_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(2, "Print_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(3, "user.ico");
            this.imagesRibbonLarge.Images.SetKeyName(4, "databse.ico");
            this.imagesRibbonLarge.Images.SetKeyName(5, "pdf.ico");
            this.imagesRibbonLarge.Images.SetKeyName(6, "csv.ico");
            this.imagesRibbonLarge.Images.SetKeyName(7, "excel.ico");
            this.imagesRibbonLarge.Images.SetKeyName(8, "computer.ico");
            this.imagesRibbonLarge.Images.SetKeyName(9, "contact.ico");
            this.imagesRibbonLarge.Images.SetKeyName(10, "group.ico");
            this.imagesRibbonLarge.Images.SetKeyName(11, "Search_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(12, "Calendar_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(13, "column.ico");
            this.imagesRibbonLarge.Images.SetKeyName(14, "1303116698_filter_data.ico");
            this.imagesRibbonLarge.Images.SetKeyName(15, "settings.ico");
            this.imagesRibbonLarge.Images.SetKeyName(16, "Remove_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(17, "Check_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(18, "Delete_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(19, "Move_User_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(20, "AddToGroup_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(21, "RemoveFromGroup_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(22, "RemoveFromAllGroups_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(23, "1315390549_date_edit.png");
            this.imagesRibbonLarge.Images.SetKeyName(24, "server.png");
            this.imagesRibbonLarge.Images.SetKeyName(25, "server_connect.png");
            this.imagesRibbonLarge.Images.SetKeyName(26, "server_key.png");
            this.imagesRibbonLarge.Images.SetKeyName(27, "1304120828_user.png");
            this.imagesRibbonLarge.Images.SetKeyName(28, "browse.png");
            this.imagesRibbonLarge.Images.SetKeyName(29, "1304120881_user_group.png");
            this.imagesRibbonLarge.Images.SetKeyName(30, "monitor.png");
            this.imagesRibbonLarge.Images.SetKeyName(31, "database.png");
            this.imagesRibbonLarge.Images.SetKeyName(32, "printer.png");
            this.imagesRibbonLarge.Images.SetKeyName(33, "date.png");
            this.imagesRibbonLarge.Images.SetKeyName(34, "calendar.png");
            this.imagesRibbonLarge.Images.SetKeyName(35, "calendar_view_month.png");
            this.imagesRibbonLarge.Images.SetKeyName(36, "domain.png");
            this.imagesRibbonLarge.Images.SetKeyName(37, "domaincon.png");
            this.imagesRibbonLarge.Images.SetKeyName(38, "credentials.png");
            this.imagesRibbonLarge.Images.SetKeyName(39, "browse.png");
            this.imagesRibbonLarge.Images.SetKeyName(40, "user.png");
            this.imagesRibbonLarge.Images.SetKeyName(41, "IconLicensed.png");
            this.imagesRibbonLarge.Images.SetKeyName(42, "IconTrial.png");
            this.imagesRibbonLarge.Images.SetKeyName(43, "Report.png");
            this.imagesRibbonLarge.InsertGalleryImage("add_32x32.png", "images/actions/add_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_32x32.png"), 44);
            this.imagesRibbonLarge.Images.SetKeyName(44, "add_32x32.png");
            this.imagesRibbonLarge.InsertGalleryImage("edit_32x32.png", "images/edit/edit_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/edit_32x32.png"), 45);
            this.imagesRibbonLarge.Images.SetKeyName(45, "edit_32x32.png");
            this.imagesRibbonLarge.InsertGalleryImage("cancel_32x32.png", "images/actions/cancel_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancel_32x32.png"), 46);
            this.imagesRibbonLarge.Images.SetKeyName(46, "cancel_32x32.png");
            this.imagesRibbonLarge.InsertGalleryImage("refresh_32x32.png", "images/actions/refresh_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/refresh_32x32.png"), 47);
            this.imagesRibbonLarge.Images.SetKeyName(47, "refresh_32x32.png");
            this.imagesRibbonLarge.InsertGalleryImage("next_32x32.png", "images/arrows/next_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrows/next_32x32.png"), 48);
            this.imagesRibbonLarge.Images.SetKeyName(48, "next_32x32.png");
            this.imagesRibbonLarge.InsertGalleryImage("mail_32x32.png", "images/mail/mail_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/mail/mail_32x32.png"), 49);
            this.imagesRibbonLarge.Images.SetKeyName(49, "mail_32x32.png");
            this.imagesRibbonLarge.InsertGalleryImage("save_32x32.png", "images/save/save_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/save/save_32x32.png"), 50);
            this.imagesRibbonLarge.Images.SetKeyName(50, "save_32x32.png");
            this.imagesRibbonLarge.InsertGalleryImage("saveto_32x32.png", "images/save/saveto_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/save/saveto_32x32.png"), 51);
            this.imagesRibbonLarge.Images.SetKeyName(51, "saveto_32x32.png");
            this.imagesRibbonLarge.InsertGalleryImage("copy_32x32.png", "images/edit/copy_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_32x32.png"), 52);
            this.imagesRibbonLarge.Images.SetKeyName(52, "copy_32x32.png");
            this.imagesRibbonLarge.Images.SetKeyName(53, "IconPause.png");
            // 
            // rpQuery
            // 
            this.rpQuery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgDomain,
            this.rpgOUs,
            this.rpgObjects,
            this.rpgColumns,
            this.rpgAction,
            this.rpgFilter,
            this.rpGroupReports,
            this.rpgSettings,
            this.ribbonPageGroupActions,
            this.ribbonPageGroupExport});
            this.rpQuery.Name = "rpQuery";
            resources.ApplyResources(this.rpQuery, "rpQuery");
            // 
            // rpgDomain
            // 
            this.rpgDomain.ItemLinks.Add(this.btnSelectDCs);
            this.rpgDomain.ItemLinks.Add(this.btnCredentials);
            this.rpgDomain.ItemLinks.Add(this.btnDomain);
            this.rpgDomain.Name = "rpgDomain";
            this.rpgDomain.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgDomain, "rpgDomain");
            // 
            // rpgOUs
            // 
            this.rpgOUs.ItemLinks.Add(this.btnBrowseOUs);
            this.rpgOUs.Name = "rpgOUs";
            this.rpgOUs.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgOUs, "rpgOUs");
            // 
            // rpgObjects
            // 
            this.rpgObjects.AllowTextClipping = false;
            this.rpgObjects.ItemLinks.Add(this.btnObjectsUsers);
            this.rpgObjects.ItemLinks.Add(this.btnObjectsComputers);
            this.rpgObjects.Name = "rpgObjects";
            this.rpgObjects.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgObjects, "rpgObjects");
            // 
            // rpgColumns
            // 
            this.rpgColumns.AllowMinimize = false;
            this.rpgColumns.AllowTextClipping = false;
            this.rpgColumns.ItemLinks.Add(this.beiPresets);
            this.rpgColumns.ItemLinks.Add(this.btnSelectColumns);
            this.rpgColumns.Name = "rpgColumns";
            this.rpgColumns.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgColumns, "rpgColumns");
            // 
            // rpgAction
            // 
            this.rpgAction.AllowTextClipping = false;
            this.rpgAction.ItemLinks.Add(this.btnStart);
            this.rpgAction.ItemLinks.Add(this.btnStop);
            this.rpgAction.Name = "rpgAction";
            this.rpgAction.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgAction, "rpgAction");
            // 
            // rpgFilter
            // 
            this.rpgFilter.AllowMinimize = false;
            this.rpgFilter.AllowTextClipping = false;
            this.rpgFilter.ItemLinks.Add(this.btnFilter);
            this.rpgFilter.Name = "rpgFilter";
            this.rpgFilter.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgFilter, "rpgFilter");
            // 
            // rpGroupReports
            // 
            this.rpGroupReports.AllowTextClipping = false;
            this.rpGroupReports.ItemLinks.Add(this.bbiReports);
            this.rpGroupReports.Name = "rpGroupReports";
            this.rpGroupReports.ShowCaptionButton = false;
            resources.ApplyResources(this.rpGroupReports, "rpGroupReports");
            // 
            // rpgSettings
            // 
            this.rpgSettings.AllowMinimize = false;
            this.rpgSettings.AllowTextClipping = false;
            this.rpgSettings.ItemLinks.Add(this.btnSettings);
            this.rpgSettings.Name = "rpgSettings";
            this.rpgSettings.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgSettings, "rpgSettings");
            // 
            // ribbonPageGroupActions
            // 
            this.ribbonPageGroupActions.AllowTextClipping = false;
            this.ribbonPageGroupActions.ItemLinks.Add(this.barButtonItemActions);
            this.ribbonPageGroupActions.Name = "ribbonPageGroupActions";
            this.ribbonPageGroupActions.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupActions, "ribbonPageGroupActions");
            // 
            // ribbonPageGroupExport
            // 
            this.ribbonPageGroupExport.AllowTextClipping = false;
            this.ribbonPageGroupExport.ItemLinks.Add(this.barButtonItemExport);
            this.ribbonPageGroupExport.Name = "ribbonPageGroupExport";
            this.ribbonPageGroupExport.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupExport, "ribbonPageGroupExport");
            // 
            // rpQuickFilters
            // 
            this.rpQuickFilters.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgQuickFilters});
            this.rpQuickFilters.Name = "rpQuickFilters";
            resources.ApplyResources(this.rpQuickFilters, "rpQuickFilters");
            // 
            // rpgQuickFilters
            // 
            this.rpgQuickFilters.ItemLinks.Add(this.beiQuickFilters);
            this.rpgQuickFilters.ItemLinks.Add(this.beiQuickFilterDays, false, "", "", true);
            this.rpgQuickFilters.ItemLinks.Add(this.btnApplyQuickFilter, true);
            this.rpgQuickFilters.ItemLinks.Add(this.btnClearQuickFilter);
            this.rpgQuickFilters.Name = "rpgQuickFilters";
            this.rpgQuickFilters.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgQuickFilters, "rpgQuickFilters");
            // 
            // rpActions
            // 
            this.rpActions.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgActions});
            this.rpActions.Name = "rpActions";
            resources.ApplyResources(this.rpActions, "rpActions");
            // 
            // rpgActions
            // 
            this.rpgActions.ItemLinks.Add(this.btnEnable);
            this.rpgActions.ItemLinks.Add(this.btnDisable);
            this.rpgActions.ItemLinks.Add(this.btnDelete, true);
            this.rpgActions.ItemLinks.Add(this.btnMove, true);
            this.rpgActions.ItemLinks.Add(this.btnAddToGroup, true);
            this.rpgActions.ItemLinks.Add(this.btnRemoveFromGroup);
            this.rpgActions.ItemLinks.Add(this.btnRemoveFromAllGroups);
            this.rpgActions.ItemLinks.Add(this.btnSetExpiryDate, true);
            this.rpgActions.Name = "rpgActions";
            this.rpgActions.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgActions, "rpgActions");
            // 
            // rpExport
            // 
            this.rpExport.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgExport,
            this.rpgPrint,
            this.rpgDatabase});
            this.rpExport.Name = "rpExport";
            resources.ApplyResources(this.rpExport, "rpExport");
            // 
            // rpgExport
            // 
            this.rpgExport.ItemLinks.Add(this.btnExportCSV);
            this.rpgExport.ItemLinks.Add(this.btnExportXLS);
            this.rpgExport.ItemLinks.Add(this.btnExportXLSX);
            this.rpgExport.ItemLinks.Add(this.btnExportPDF);
            this.rpgExport.Name = "rpgExport";
            this.rpgExport.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgExport, "rpgExport");
            // 
            // rpgPrint
            // 
            this.rpgPrint.ItemLinks.Add(this.btnPrint);
            this.rpgPrint.Name = "rpgPrint";
            this.rpgPrint.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgPrint, "rpgPrint");
            // 
            // rpgDatabase
            // 
            this.rpgDatabase.ItemLinks.Add(this.btnExportDatabase);
            this.rpgDatabase.Name = "rpgDatabase";
            this.rpgDatabase.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgDatabase, "rpgDatabase");
            // 
            // rpScheduler
            // 
            this.rpScheduler.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgScheduler});
            this.rpScheduler.Name = "rpScheduler";
            resources.ApplyResources(this.rpScheduler, "rpScheduler");
            // 
            // rpgScheduler
            // 
            this.rpgScheduler.ItemLinks.Add(this.btnNewSchedule);
            this.rpgScheduler.ItemLinks.Add(this.btnCloneSchedule);
            this.rpgScheduler.ItemLinks.Add(this.btnEditSchedule);
            this.rpgScheduler.ItemLinks.Add(this.btnDeleteSchedule);
            this.rpgScheduler.ItemLinks.Add(this.btnRefreshSchedule);
            this.rpgScheduler.ItemLinks.Add(this.btnPauseSchedule);
            this.rpgScheduler.ItemLinks.Add(this.btnRunNow);
            this.rpgScheduler.ItemLinks.Add(this.btnEmailSettings);
            this.rpgScheduler.Name = "rpgScheduler";
            this.rpgScheduler.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgScheduler, "rpgScheduler");
            // 
            // rpLicense
            // 
            this.rpLicense.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgLicenser,
            this.rpgConfigBackup});
            this.rpLicense.Name = "rpLicense";
            resources.ApplyResources(this.rpLicense, "rpLicense");
            // 
            // rpgLicenser
            // 
            this.rpgLicenser.AllowTextClipping = false;
            this.rpgLicenser.ItemLinks.Add(this.btnLicenseActivator);
            this.rpgLicenser.Name = "rpgLicenser";
            this.rpgLicenser.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgLicenser, "rpgLicenser");
            // 
            // rpgConfigBackup
            // 
            this.rpgConfigBackup.AllowTextClipping = false;
            this.rpgConfigBackup.ItemLinks.Add(this.btnBackup);
            this.rpgConfigBackup.ItemLinks.Add(this.btnRestore);
            this.rpgConfigBackup.Name = "rpgConfigBackup";
            this.rpgConfigBackup.ShowCaptionButton = false;
            resources.ApplyResources(this.rpgConfigBackup, "rpgConfigBackup");
            // 
            // cbPath
            // 
            resources.ApplyResources(this.cbPath, "cbPath");
            this.cbPath.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbPath.Buttons"))))}
            );
            this.cbPath.Name = "cbPath";
            // 
            // ddlDCs
            // 
            resources.ApplyResources(this.ddlDCs, "ddlDCs");
            this.ddlDCs.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlDCs.Buttons"))))}
            );
            this.ddlDCs.Name = "ddlDCs";
            // 
            // ddlReports
            // 
            resources.ApplyResources(this.ddlReports, "ddlReports");
            this.ddlReports.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ddlReports.Buttons"))))}
            );
            this.ddlReports.Name = "ddlReports";
            this.ddlReports.Sorted = true;
            // 
            // repositoryItemComboBox2
            // 
            resources.ApplyResources(this.repositoryItemComboBox2, "repositoryItemComboBox2");
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox2.Buttons"))))}
            );
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            this.repositoryItemComboBox2.Sorted = true;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.lblStatus);
            this.ribbonStatusBar.ItemLinks.Add(this.barButtonsExportDB, true);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Office 2013 Light Gray";
            // 
            // gcResults
            // 
            this.gcResults.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.gcResults, "gcResults");
            this.gcResults.MainView = this.gvResults;
            this.gcResults.MenuManager = this.ribbonControl;
            this.gcResults.Name = "gcResults";
            this.gcResults.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riPopupContainerLastLogonEdit});
            this.gcResults.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvResults});
            // 
            // gvResults
            // 
            this.gvResults.GridControl = this.gcResults;
            this.gvResults.Name = "gvResults";
            this.gvResults.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvResults.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvResults.OptionsBehavior.AutoPopulateColumns = false;
            this.gvResults.OptionsDetail.EnableMasterViewMode = false;
            this.gvResults.OptionsPrint.AutoWidth = false;
            this.gvResults.OptionsSelection.MultiSelect = true;
            this.gvResults.OptionsView.ColumnAutoWidth = false;
            this.gvResults.OptionsView.EnableAppearanceEvenRow = true;
            this.gvResults.OptionsView.ShowAutoFilterRow = true;
            this.gvResults.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.gvResults.OptionsView.ShowGroupPanel = false;
            this.gvResults.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvResults_CustomRowCellEdit);
            this.gvResults.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvResults_PopupMenuShowing);
            this.gvResults.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvResults_SelectionChanged);
            this.gvResults.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gvResults_ShowingEditor);
            this.gvResults.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvResults_FocusedRowChanged);
            this.gvResults.FilterEditorCreated += new DevExpress.XtraGrid.Views.Base.FilterControlEventHandler(this.gvResults_FilterEditorCreated);
            this.gvResults.RowCountChanged += new System.EventHandler(this.gvResults_RowCountChanged);
            // 
            // riPopupContainerLastLogonEdit
            // 
            this.riPopupContainerLastLogonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riPopupContainerLastLogonEdit.Buttons"))))}
            );
            this.riPopupContainerLastLogonEdit.Name = "riPopupContainerLastLogonEdit";
            this.riPopupContainerLastLogonEdit.PopupControl = this.popupContainerControl;
            this.riPopupContainerLastLogonEdit.PopupSizeable = false;
            this.riPopupContainerLastLogonEdit.ShowPopupCloseButton = false;
            // 
            // popupContainerControl
            // 
            this.popupContainerControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("popupContainerControl.Appearance.BackColor")));
            this.popupContainerControl.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.popupContainerControl, "popupContainerControl");
            this.popupContainerControl.CausesValidation = false;
            this.popupContainerControl.ContentImage = global::TrueLastLogon.Properties.Resources.switchtimescalesto_16x16;
            this.popupContainerControl.ContentImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.popupContainerControl.Controls.Add(this.lblPopupMessage);
            this.popupContainerControl.Controls.Add(this.lblPopupHeader);
            this.popupContainerControl.Name = "popupContainerControl";
            // 
            // lblPopupMessage
            // 
            resources.ApplyResources(this.lblPopupMessage, "lblPopupMessage");
            this.lblPopupMessage.Name = "lblPopupMessage";
            // 
            // lblPopupHeader
            // 
            this.lblPopupHeader.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblPopupHeader.Appearance.Font")));
            resources.ApplyResources(this.lblPopupHeader, "lblPopupHeader");
            this.lblPopupHeader.Name = "lblPopupHeader";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Id = -1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // bgwRetrieveData
            // 
            this.bgwRetrieveData.WorkerReportsProgress = true;
            this.bgwRetrieveData.WorkerSupportsCancellation = true;
            this.bgwRetrieveData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerRetrieveData_DoWork);
            this.bgwRetrieveData.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerRetrieveData_ProgressChanged);
            this.bgwRetrieveData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerRetrieveData_RunWorkerCompleted);
            // 
            // printingSystem
            // 
            this.printingSystem.Links.AddRange(new object[] {
            this.printableComponentLinkGrid});
            // 
            // printableComponentLinkGrid
            // 
            this.printableComponentLinkGrid.Landscape = true;
            this.printableComponentLinkGrid.PrintingSystemBase = this.printingSystem;
            // 
            // bgwExportToDB
            // 
            this.bgwExportToDB.WorkerReportsProgress = true;
            this.bgwExportToDB.WorkerSupportsCancellation = true;
            this.bgwExportToDB.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerExportToDB_DoWork);
            this.bgwExportToDB.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerExportToDB_ProgressChanged);
            this.bgwExportToDB.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerExportToDB_RunWorkerCompleted);
            // 
            // cbOUs
            // 
            resources.ApplyResources(this.cbOUs, "cbOUs");
            this.cbOUs.MenuManager = this.ribbonControl;
            this.cbOUs.Name = "cbOUs";
            this.cbOUs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbOUs.Properties.Buttons"))))}
            );
            // 
            // pnlPathContainer
            // 
            resources.ApplyResources(this.pnlPathContainer, "pnlPathContainer");
            this.pnlPathContainer.Controls.Add(this.lblOUs);
            this.pnlPathContainer.Controls.Add(this.cbOUs);
            this.pnlPathContainer.Name = "pnlPathContainer";
            // 
            // lblOUs
            // 
            resources.ApplyResources(this.lblOUs, "lblOUs");
            this.lblOUs.Name = "lblOUs";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pnlPathContainer);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.tabControl);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPageResult;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageResult,
            this.tabPageSchedules});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            this.tabControl.CloseButtonClick += new System.EventHandler(this.tabControl_CloseButtonClick);
            // 
            // tabPageResult
            // 
            this.tabPageResult.Controls.Add(this.popupContainerControl);
            this.tabPageResult.Controls.Add(this.gcResults);
            this.tabPageResult.Name = "tabPageResult";
            resources.ApplyResources(this.tabPageResult, "tabPageResult");
            // 
            // tabPageSchedules
            // 
            this.tabPageSchedules.Controls.Add(this.gridSchedules);
            this.tabPageSchedules.Name = "tabPageSchedules";
            this.tabPageSchedules.PageVisible = false;
            resources.ApplyResources(this.tabPageSchedules, "tabPageSchedules");
            // 
            // gridSchedules
            // 
            this.gridSchedules.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.gridSchedules, "gridSchedules");
            this.gridSchedules.MainView = this.gvSchedules;
            this.gridSchedules.Name = "gridSchedules";
            this.gridSchedules.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSchedules});
            this.gridSchedules.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridSchedules_MouseDoubleClick);
            // 
            // gvSchedules
            // 
            this.gvSchedules.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcName,
            this.gcTrigger,
            this.gcStartRunDate,
            this.gcLastRunDate,
            this.gcNextRunDate,
            this.gcScheduleType,
            this.gcLastMessage,
            this.gcLastError});
            this.gvSchedules.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            styleFormatCondition1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor")));
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.gcLastError;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "!IsNullOrEmpty([LastError])";
            this.gvSchedules.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.gvSchedules.GridControl = this.gridSchedules;
            this.gvSchedules.Name = "gvSchedules";
            this.gvSchedules.OptionsBehavior.Editable = false;
            this.gvSchedules.OptionsBehavior.ReadOnly = true;
            this.gvSchedules.OptionsCustomization.AllowFilter = false;
            this.gvSchedules.OptionsCustomization.AllowGroup = false;
            this.gvSchedules.OptionsMenu.EnableColumnMenu = false;
            this.gvSchedules.OptionsNavigation.UseTabKey = false;
            this.gvSchedules.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvSchedules.OptionsSelection.MultiSelect = true;
            this.gvSchedules.OptionsView.ShowGroupPanel = false;
            this.gvSchedules.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvSchedules_PopupMenuShowing);
            this.gvSchedules.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvSchedules_CustomUnboundColumnData);
            // 
            // gcName
            // 
            resources.ApplyResources(this.gcName, "gcName");
            this.gcName.FieldName = "Name";
            this.gcName.Name = "gcName";
            // 
            // gcTrigger
            // 
            resources.ApplyResources(this.gcTrigger, "gcTrigger");
            this.gcTrigger.FieldName = "gcTrigger";
            this.gcTrigger.Name = "gcTrigger";
            this.gcTrigger.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // gcStartRunDate
            // 
            resources.ApplyResources(this.gcStartRunDate, "gcStartRunDate");
            this.gcStartRunDate.DisplayFormat.FormatString = "F";
            this.gcStartRunDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcStartRunDate.FieldName = "Trigger.FirstRunDate";
            this.gcStartRunDate.Name = "gcStartRunDate";
            // 
            // gcLastRunDate
            // 
            resources.ApplyResources(this.gcLastRunDate, "gcLastRunDate");
            this.gcLastRunDate.DisplayFormat.FormatString = "F";
            this.gcLastRunDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcLastRunDate.FieldName = "Trigger.LastRunDate";
            this.gcLastRunDate.Name = "gcLastRunDate";
            // 
            // gcNextRunDate
            // 
            resources.ApplyResources(this.gcNextRunDate, "gcNextRunDate");
            this.gcNextRunDate.DisplayFormat.FormatString = "F";
            this.gcNextRunDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcNextRunDate.FieldName = "Trigger.NextRunDate";
            this.gcNextRunDate.Name = "gcNextRunDate";
            // 
            // gcScheduleType
            // 
            resources.ApplyResources(this.gcScheduleType, "gcScheduleType");
            this.gcScheduleType.FieldName = "gcScheduleType";
            this.gcScheduleType.Name = "gcScheduleType";
            this.gcScheduleType.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // gcLastMessage
            // 
            resources.ApplyResources(this.gcLastMessage, "gcLastMessage");
            this.gcLastMessage.FieldName = "LastMessage";
            this.gcLastMessage.Name = "gcLastMessage";
            // 
            // bgwDisableObjects
            // 
            this.bgwDisableObjects.WorkerReportsProgress = true;
            this.bgwDisableObjects.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerDisableObjects_DoWork);
            this.bgwDisableObjects.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerDisableObjects_ProgressChanged);
            this.bgwDisableObjects.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerDisableObjects_RunWorkerCompleted);
            // 
            // bgwEnableObjects
            // 
            this.bgwEnableObjects.WorkerReportsProgress = true;
            this.bgwEnableObjects.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerEnableObjects_DoWork);
            this.bgwEnableObjects.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerEnableObjects_ProgressChanged);
            this.bgwEnableObjects.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerEnableObjects_RunWorkerCompleted);
            // 
            // bgwDeleteObjects
            // 
            this.bgwDeleteObjects.WorkerReportsProgress = true;
            this.bgwDeleteObjects.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerDeleteObjects_DoWork);
            this.bgwDeleteObjects.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerDeleteObjects_ProgressChanged);
            this.bgwDeleteObjects.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerDeleteObjects_RunWorkerCompleted);
            // 
            // bgWorkerMoveObjects
            // 
            this.bgWorkerMoveObjects.WorkerReportsProgress = true;
            this.bgWorkerMoveObjects.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerMoveObjects_DoWork);
            this.bgWorkerMoveObjects.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerMoveObjects_ProgressChanged);
            this.bgWorkerMoveObjects.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerMoveObjects_RunWorkerCompleted);
            // 
            // bgwRemoveFromGroup
            // 
            this.bgwRemoveFromGroup.WorkerReportsProgress = true;
            this.bgwRemoveFromGroup.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerRemoveFromGroup_DoWork);
            this.bgwRemoveFromGroup.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerRemoveFromGroup_ProgressChanged);
            this.bgwRemoveFromGroup.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerRemoveFromGroup_RunWorkerCompleted);
            // 
            // bgwAddToGroup
            // 
            this.bgwAddToGroup.WorkerReportsProgress = true;
            this.bgwAddToGroup.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerAddToGroup_DoWork);
            this.bgwAddToGroup.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerAddToGroup_ProgressChanged);
            this.bgwAddToGroup.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerAddToGroup_RunWorkerCompleted);
            // 
            // bgwRemoveFromAllGroups
            // 
            this.bgwRemoveFromAllGroups.WorkerReportsProgress = true;
            this.bgwRemoveFromAllGroups.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerRemoveFromAllGroups_DoWork);
            this.bgwRemoveFromAllGroups.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerRemoveFromAllGroups_ProgressChanged);
            this.bgwRemoveFromAllGroups.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerRemoveFromAllGroups_RunWorkerCompleted);
            // 
            // bgwSetExpiry
            // 
            this.bgwSetExpiry.WorkerReportsProgress = true;
            this.bgwSetExpiry.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerSetExpiry_DoWork);
            this.bgwSetExpiry.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerSetExpiry_ProgressChanged);
            this.bgwSetExpiry.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerSetExpiry_RunWorkerCompleted);
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.ItemLinks.Add(this.btnDisable);
            this.gridContextMenu.ItemLinks.Add(this.btnEnable);
            this.gridContextMenu.ItemLinks.Add(this.btnDelete, true);
            this.gridContextMenu.ItemLinks.Add(this.btnMove, true);
            this.gridContextMenu.ItemLinks.Add(this.btnAddToGroup, true);
            this.gridContextMenu.ItemLinks.Add(this.btnRemoveFromGroup);
            this.gridContextMenu.ItemLinks.Add(this.btnRemoveFromAllGroups);
            this.gridContextMenu.ItemLinks.Add(this.btnSetExpiryDate, true);
            this.gridContextMenu.Name = "gridContextMenu";
            this.gridContextMenu.Ribbon = this.ribbonControl;
            // 
            // bgwReports
            // 
            this.bgwReports.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerReports_DoWork);
            this.bgwReports.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerReports_RunWorkerCompleted);
            // 
            // bgwGridReport
            // 
            this.bgwGridReport.WorkerReportsProgress = true;
            this.bgwGridReport.WorkerSupportsCancellation = true;
            this.bgwGridReport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerGridReport_DoWork);
            this.bgwGridReport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerGridReport_ProgressChanged);
            this.bgwGridReport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerGridReport_RunWorkerCompleted);
            // 
            // bgwScheduler
            // 
            this.bgwScheduler.WorkerReportsProgress = true;
            this.bgwScheduler.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwScheduler_DoWork);
            this.bgwScheduler.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwScheduler_ProgressChanged);
            this.bgwScheduler.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwScheduler_RunWorkerCompleted);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "TrueLastLogonConfigBackup";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // gridSchContextMenu
            // 
            this.gridSchContextMenu.ItemLinks.Add(this.btnCopyScheduleRow);
            this.gridSchContextMenu.Name = "gridSchContextMenu";
            this.gridSchContextMenu.Ribbon = this.ribbonControl;
            // 
            // biUsersNotLoggedInLast30DaysOrNever
            // 
            resources.ApplyResources(this.biUsersNotLoggedInLast30DaysOrNever, "biUsersNotLoggedInLast30DaysOrNever");
            this.biUsersNotLoggedInLast30DaysOrNever.Id = 173;
            this.biUsersNotLoggedInLast30DaysOrNever.Name = "biUsersNotLoggedInLast30DaysOrNever";
            this.biUsersNotLoggedInLast30DaysOrNever.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biReport_ItemClick);
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonControl);
            this.Name = "FrmMain";
            this.Ribbon = this.ribbonControl;
            this.StatusBar = this.ribbonStatusBar;
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPrintOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCsvOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupExportOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesRibbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlPresets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlDomains)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlQuickFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinQuickFilterDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDomains)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagesRibbonLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlDCs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riPopupContainerLastLogonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).EndInit();
            this.popupContainerControl.ResumeLayout(false);
            this.popupContainerControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOUs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPathContainer)).EndInit();
            this.pnlPathContainer.ResumeLayout(false);
            this.pnlPathContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageResult.ResumeLayout(false);
            this.tabPageResult.PerformLayout();
            this.tabPageSchedules.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSchedules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSchedules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSchContextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Columns.GridColumn gcLastError;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
        internal DevExpress.XtraBars.BarButtonItem btnBrowseOUs;
        private DevExpress.XtraBars.BarButtonItem btnSelectColumns;
        private DevExpress.XtraBars.BarButtonItem btnStart;
        private DevExpress.XtraBars.BarButtonItem btnStop;
        private DevExpress.XtraBars.BarButtonItem btnPrint;
        private DevExpress.XtraBars.PopupMenu popupPrintOptions;
        private DevExpress.XtraBars.BarButtonItem bbiPrintSimple;
        private DevExpress.XtraBars.BarButtonItem bbiPrintAdvance;
        private DevExpress.XtraBars.BarSubItem exportMenu;
        private DevExpress.XtraBars.BarButtonItem btnExportCSV;
        private DevExpress.XtraBars.PopupMenu popupCsvOptions;
        private DevExpress.XtraBars.BarButtonItem bbiCsvExportAll;
        private DevExpress.XtraBars.BarButtonItem bbiCsvExportSelected;
        private DevExpress.XtraBars.BarCheckItem cbEncodingASCII;
        private DevExpress.XtraBars.BarCheckItem cbEncodingUnicode;
        private DevExpress.XtraBars.BarCheckItem cbEncodingUTF8;
        private DevExpress.XtraBars.BarButtonItem btnExportXLS;
        private DevExpress.XtraBars.PopupMenu popupExportOptions;
        private DevExpress.XtraBars.BarButtonItem bbiExportAllRows;
        private DevExpress.XtraBars.BarButtonItem bbiExportSelectedRows;
        private DevExpress.XtraBars.BarButtonItem btnExportXLSX;
        private DevExpress.XtraBars.BarButtonItem btnExportPDF;
        private DevExpress.XtraBars.BarButtonItem btnExportDatabase;
        private DevExpress.XtraBars.BarButtonItem btnSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCmdLine;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHelp;
        private DevExpress.XtraBars.BarButtonItem btnExit;
        private DevExpress.Utils.ImageCollection imagesRibbon;
        private DevExpress.XtraBars.BarButtonItem btnObjectsUsers;
        private DevExpress.XtraBars.BarButtonItem btnObjectsComputers;
        private DevExpress.XtraBars.BarEditItem beiPresets;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ddlPresets;
        private DevExpress.XtraBars.BarStaticItem lblStatus;
        private DevExpress.XtraBars.BarButtonGroup barButtonsExportDB;
        private DevExpress.XtraBars.BarStaticItem lblExportToDBStatusLabel;
        private DevExpress.XtraBars.BarStaticItem lblExportToDBStatus;
        private DevExpress.XtraBars.BarButtonItem btnStopExportToDB;
        private DevExpress.XtraBars.BarButtonItem btnFilter;
        private DevExpress.XtraBars.BarEditItem beiDomains;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ddlDomains;
        private DevExpress.XtraBars.BarButtonItem btnDisable;
        private DevExpress.XtraBars.BarButtonItem btnEnable;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraBars.BarButtonItem btnMove;
        private DevExpress.XtraBars.BarButtonItem btnAddToGroup;
        private DevExpress.XtraBars.BarButtonItem btnRemoveFromGroup;
        private DevExpress.XtraBars.BarButtonItem btnRemoveFromAllGroups;
        private DevExpress.XtraBars.BarButtonItem btnSetExpiryDate;
        private DevExpress.XtraBars.BarEditItem beiQuickFilters;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ddlQuickFilters;
        private DevExpress.XtraBars.BarEditItem beiQuickFilterDays;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinQuickFilterDays;
        private DevExpress.XtraBars.BarButtonItem btnApplyQuickFilter;
        private DevExpress.XtraBars.BarButtonItem btnClearQuickFilter;
        private DevExpress.XtraBars.BarButtonItem btnSelectDCs;
        private DevExpress.XtraBars.BarButtonItem btnCredentials;
        private DevExpress.XtraBars.BarButtonItem btnDomain;
        private DevExpress.XtraBars.PopupMenu popupDomains;
        private DevExpress.XtraBars.BarButtonItem barButtonItemActions;
        private DevExpress.XtraBars.PopupMenu popupMenuActions;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExport;
        private DevExpress.XtraBars.PopupMenu popupMenuExport;
        private DevExpress.XtraBars.BarButtonItem btnLicenseActivator;
        private DevExpress.XtraBars.BarButtonItem bbiReports;
        private DevExpress.XtraBars.PopupMenu popupMenuReports;
        private DevExpress.XtraBars.BarSubItem bsiUserReports;
        private DevExpress.XtraBars.BarButtonItem biAllUsers;
        private DevExpress.XtraBars.BarButtonItem biDisabledUsers;
        private DevExpress.XtraBars.BarButtonItem biEnabledUsers;
        private DevExpress.XtraBars.BarButtonItem biLockedUsers;
        private DevExpress.XtraBars.BarButtonItem biUnlockedUsers;
        private DevExpress.XtraBars.BarButtonItem biUsersCreatedToday;
        private DevExpress.XtraBars.BarButtonItem biUsersCreatedThisWeek;
        private DevExpress.XtraBars.BarButtonItem biUsersCreatedThisMonth;
        private DevExpress.XtraBars.BarButtonItem biExpiredUsers;
        private DevExpress.XtraBars.BarButtonItem biUsersExpiredToday;
        private DevExpress.XtraBars.BarButtonItem biUsersExpiredThisWeek;
        private DevExpress.XtraBars.BarButtonItem biUsersExpiredThisMonth;
        private DevExpress.XtraBars.BarButtonItem biUsersWithExpiryDate;
        private DevExpress.XtraBars.BarButtonItem biUsersNotLoggedInLast14Days;
        private DevExpress.XtraBars.BarButtonItem biUsersNotLoggedInLast30Days;
        private DevExpress.XtraBars.BarButtonItem biUsersNotLoggedInLast3Months;
        private DevExpress.XtraBars.BarButtonItem biUsersNotLoggedInLast6Months;
        private DevExpress.XtraBars.BarButtonItem biUsersNotLoggedInLast12Months;
        private DevExpress.XtraBars.BarButtonItem biUsersNeverLoggedOn;
        private DevExpress.XtraBars.BarButtonItem biUsersLoggedInLast14Days;
        private DevExpress.XtraBars.BarButtonItem biUsersLoggedInLast30Days;
        private DevExpress.XtraBars.BarButtonItem biUsersLoggedInLast3Months;
        private DevExpress.XtraBars.BarButtonItem biUsersLoggedInLast6Months;
        private DevExpress.XtraBars.BarButtonItem biUsersLoggedInLast12Months;
        private DevExpress.XtraBars.BarSubItem bsiPasswordReports;
        private DevExpress.XtraBars.BarButtonItem biUsersPassNotRequire;
        private DevExpress.XtraBars.BarButtonItem biUsersMustChangePassAtNextLogin;
        private DevExpress.XtraBars.BarButtonItem biUsersPassChangedToday;
        private DevExpress.XtraBars.BarButtonItem biUsersPassChangedThisWeek;
        private DevExpress.XtraBars.BarButtonItem biUsersPassChangedThisMonth;
        private DevExpress.XtraBars.BarButtonItem biUsersWithExpiredPass;
        private DevExpress.XtraBars.BarButtonItem biUsersWithPassExpireIn7Days;
        private DevExpress.XtraBars.BarButtonItem biUsersWithPassExpireIn14Days;
        private DevExpress.XtraBars.BarButtonItem biUsersWithPassExpireIn21Days;
        private DevExpress.XtraBars.BarButtonItem biUsersWithPassNeverExpire;
        private DevExpress.XtraBars.BarButtonItem biUsersCannotChangePass;
        private DevExpress.XtraBars.BarSubItem bsiComputerReports;
        private DevExpress.XtraBars.BarButtonItem biAllComputers;
        private DevExpress.XtraBars.BarButtonItem biComputersCreatedToday;
        private DevExpress.XtraBars.BarButtonItem biComputersCreatedThisWeek;
        private DevExpress.XtraBars.BarButtonItem biComputersCreatedThisMonth;
        private DevExpress.XtraBars.BarButtonItem biComputersNotLoggedInLast14Days;
        private DevExpress.XtraBars.BarButtonItem biComputersNotLoggedInLast30Days;
        private DevExpress.XtraBars.BarButtonItem biComputersNotLoggedInLast3Months;
        private DevExpress.XtraBars.BarButtonItem biComputersNotLoggedInLast6Months;
        private DevExpress.XtraBars.BarButtonItem biComputersNotLoggedInLast12Months;
        private DevExpress.XtraBars.BarButtonItem biComputersNeverLoggedOn;
        private DevExpress.XtraBars.BarButtonItem biComputersLoggedInLast14Days;
        private DevExpress.XtraBars.BarButtonItem biComputersLoggedInLast30Days;
        private DevExpress.XtraBars.BarButtonItem biComputersLoggedInLast3Months;
        private DevExpress.XtraBars.BarButtonItem biComputersLoggedInLast6Months;
        private DevExpress.XtraBars.BarButtonItem biComputersLoggedInLast12Months;
        private DevExpress.XtraBars.BarButtonItem btnNewSchedule;
        private DevExpress.XtraBars.BarButtonItem btnEditSchedule;
        private DevExpress.XtraBars.BarButtonItem btnDeleteSchedule;
        private DevExpress.XtraBars.BarButtonItem btnRefreshSchedule;
        private DevExpress.XtraBars.BarButtonItem btnRunNow;
        private DevExpress.XtraBars.BarButtonItem btnEmailSettings;
        private DevExpress.XtraBars.BarButtonItem btnBackup;
        private DevExpress.XtraBars.BarButtonItem btnRestore;
        private DevExpress.XtraBars.BarButtonItem btnCloneSchedule;
        private DevExpress.XtraBars.BarButtonItem btnPauseSchedule;
        private DevExpress.XtraBars.BarButtonItem btnCopyScheduleRow;
        private DevExpress.Utils.ImageCollection imagesRibbonLarge;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpQuery;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgDomain;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOUs;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgObjects;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgColumns;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAction;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgFilter;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpGroupReports;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSettings;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupActions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupExport;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpQuickFilters;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgQuickFilters;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpActions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgActions;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpExport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgExport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPrint;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgDatabase;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpScheduler;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgScheduler;
        private DevExpress.XtraBars.Ribbon.RibbonPage rpLicense;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgLicenser;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgConfigBackup;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbPath;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit ddlDCs;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ddlReports;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private DevExpress.XtraGrid.GridControl gcResults;
        private DevExpress.XtraGrid.Views.Grid.GridView gvResults;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit riPopupContainerLastLogonEdit;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl;
        private DevExpress.XtraEditors.LabelControl lblPopupMessage;
        private DevExpress.XtraEditors.LabelControl lblPopupHeader;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private System.ComponentModel.BackgroundWorker bgwRetrieveData;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private DevExpress.XtraPrinting.PrintingSystem printingSystem;
        private DevExpress.XtraPrinting.PrintableComponentLink printableComponentLinkGrid;
        private System.ComponentModel.BackgroundWorker bgwExportToDB;
        private DevExpress.XtraEditors.ComboBoxEdit cbOUs;
        private DevExpress.XtraEditors.PanelControl pnlPathContainer;
        private DevExpress.XtraEditors.LabelControl lblOUs;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPageResult;
        private DevExpress.XtraTab.XtraTabPage tabPageSchedules;
        private DevExpress.XtraGrid.GridControl gridSchedules;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSchedules;
        private DevExpress.XtraGrid.Columns.GridColumn gcName;
        private DevExpress.XtraGrid.Columns.GridColumn gcTrigger;
        private DevExpress.XtraGrid.Columns.GridColumn gcStartRunDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcLastRunDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcNextRunDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcScheduleType;
        private DevExpress.XtraGrid.Columns.GridColumn gcLastMessage;
        private System.ComponentModel.BackgroundWorker bgwDisableObjects;
        private System.ComponentModel.BackgroundWorker bgwEnableObjects;
        private System.ComponentModel.BackgroundWorker bgwDeleteObjects;
        private System.ComponentModel.BackgroundWorker bgWorkerMoveObjects;
        private System.ComponentModel.BackgroundWorker bgwRemoveFromGroup;
        private System.ComponentModel.BackgroundWorker bgwAddToGroup;
        private System.ComponentModel.BackgroundWorker bgwRemoveFromAllGroups;
        private System.ComponentModel.BackgroundWorker bgwSetExpiry;
        private DevExpress.XtraBars.PopupMenu gridContextMenu;
        private System.ComponentModel.BackgroundWorker bgwReports;
        private System.ComponentModel.BackgroundWorker bgwGridReport;
        private System.ComponentModel.BackgroundWorker bgwScheduler;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraBars.PopupMenu gridSchContextMenu;
        private DevExpress.XtraBars.BarButtonItem biUsersNotLoggedInLast30DaysOrNever;
    }
}
