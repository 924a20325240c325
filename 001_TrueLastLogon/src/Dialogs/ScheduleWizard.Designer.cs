namespace TrueLastLogon.Dialogs
{
    public partial class ScheduleWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary> 
        /// Designer support - do not modify the following code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleWizard));
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.wpScheduleName = new DevExpress.XtraWizard.WizardPage();
            this.txtScheduleName = new DevExpress.XtraEditors.TextEdit();
            this.lblScheduleName = new DevExpress.XtraEditors.LabelControl();
            this.wpFinal = new DevExpress.XtraWizard.CompletionWizardPage();
            this.btnTestSchedule = new DevExpress.XtraEditors.SimpleButton();
            this.lblSummary = new DevExpress.XtraEditors.LabelControl();
            this.memoSummary = new DevExpress.XtraEditors.MemoEdit();
            this.wpTriggerType = new DevExpress.XtraWizard.WizardPage();
            this.lblTriggerType = new DevExpress.XtraEditors.LabelControl();
            this.rbgTriggerType = new DevExpress.XtraEditors.RadioGroup();
            this.wpOnceTrigger = new DevExpress.XtraWizard.WizardPage();
            this.lblOnceTime = new DevExpress.XtraEditors.LabelControl();
            this.lblOnceDate = new DevExpress.XtraEditors.LabelControl();
            this.teOnceStartTime = new DevExpress.XtraEditors.TimeEdit();
            this.deOnceStartDate = new DevExpress.XtraEditors.DateEdit();
            this.wpQueryInfo = new DevExpress.XtraWizard.WizardPage();
            this.lblReport = new DevExpress.XtraEditors.LabelControl();
            this.cbReports = new TrueLastLogon.Controls.CustomControl.CustComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnSelectDCs = new DevExpress.XtraEditors.SimpleButton();
            this.lblQuickFilterDays = new DevExpress.XtraEditors.LabelControl();
            this.spinQuickFilterDays = new DevExpress.XtraEditors.SpinEdit();
            this.cbQuickFilters = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblQuickFilter = new DevExpress.XtraEditors.LabelControl();
            this.lblDCs = new DevExpress.XtraEditors.LabelControl();
            this.cbDomains = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDomain = new DevExpress.XtraEditors.LabelControl();
            this.lblCredentialsNote = new DevExpress.XtraEditors.LabelControl();
            this.txtFilter = new DevExpress.XtraEditors.ButtonEdit();
            this.lblFilter = new DevExpress.XtraEditors.LabelControl();
            this.cbSortOrder = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbSortColumn = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSort = new DevExpress.XtraEditors.LabelControl();
            this.btnTestQuery = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddRemoveColumns = new DevExpress.XtraEditors.SimpleButton();
            this.cbPresets = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblColumns = new DevExpress.XtraEditors.LabelControl();
            this.cbObjectsComputers = new DevExpress.XtraEditors.CheckEdit();
            this.cbObjectsUsers = new DevExpress.XtraEditors.CheckEdit();
            this.lblObjects = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtUsername = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnBrowseOUs = new DevExpress.XtraEditors.SimpleButton();
            this.cbOUs = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblOUs = new DevExpress.XtraEditors.LabelControl();
            this.wpWeeklyTrigger = new DevExpress.XtraWizard.WizardPage();
            this.lblWeeklyStartTime = new DevExpress.XtraEditors.LabelControl();
            this.lblWeeklyDaysOfTheWeek = new DevExpress.XtraEditors.LabelControl();
            this.clsWeeklyDaysOfTheWeek = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.teWeeklyStartTime = new DevExpress.XtraEditors.TimeEdit();
            this.wpDailyTrigger = new DevExpress.XtraWizard.WizardPage();
            this.lblDailyStartDate = new DevExpress.XtraEditors.LabelControl();
            this.lblDailyRecurEvery = new DevExpress.XtraEditors.LabelControl();
            this.lblDailyStartTime = new DevExpress.XtraEditors.LabelControl();
            this.lblDailyDays = new DevExpress.XtraEditors.LabelControl();
            this.seDailyRecurEvery = new DevExpress.XtraEditors.SpinEdit();
            this.teDailyStartTime = new DevExpress.XtraEditors.TimeEdit();
            this.deDailyStartDate = new DevExpress.XtraEditors.DateEdit();
            this.wpMonthlyTrigger = new DevExpress.XtraWizard.WizardPage();
            this.lblMonthlyDay = new DevExpress.XtraEditors.LabelControl();
            this.seMonthlyDay = new DevExpress.XtraEditors.SpinEdit();
            this.lblMonthlyStartTime = new DevExpress.XtraEditors.LabelControl();
            this.teMonthlyStartTime = new DevExpress.XtraEditors.TimeEdit();
            this.wpExportTo = new DevExpress.XtraWizard.WizardPage();
            this.rbgExportFormat = new DevExpress.XtraEditors.RadioGroup();
            this.lblExportFormat = new DevExpress.XtraEditors.LabelControl();
            this.wpFileExportOptions = new DevExpress.XtraWizard.WizardPage();
            this.cbFileEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblEncoding = new DevExpress.XtraEditors.LabelControl();
            this.lblFormat = new DevExpress.XtraEditors.LabelControl();
            this.cbFileExportFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gcEmail = new DevExpress.XtraEditors.GroupControl();
            this.txtExportEmailSubject = new DevExpress.XtraEditors.TextEdit();
            this.lblEmailSubject = new DevExpress.XtraEditors.LabelControl();
            this.lblEmailHelp = new DevExpress.XtraEditors.LabelControl();
            this.btnExportSendTestEmail = new DevExpress.XtraEditors.SimpleButton();
            this.txtExportEmailRecipients = new DevExpress.XtraEditors.TextEdit();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.gcSave = new DevExpress.XtraEditors.GroupControl();
            this.cbAppendTimestamp = new DevExpress.XtraEditors.CheckEdit();
            this.txtFile = new DevExpress.XtraEditors.ButtonEdit();
            this.lblFile = new DevExpress.XtraEditors.LabelControl();
            this.lblFileExportAction = new DevExpress.XtraEditors.LabelControl();
            this.cbFileExportAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.wpDatabaseExportOptions = new DevExpress.XtraWizard.WizardPage();
            this.cbTableAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTableAction = new DevExpress.XtraEditors.LabelControl();
            this.txtTableName = new DevExpress.XtraEditors.TextEdit();
            this.lblTableName = new DevExpress.XtraEditors.LabelControl();
            this.txtConnectionString = new DevExpress.XtraEditors.ButtonEdit();
            this.lblConnectionString = new DevExpress.XtraEditors.LabelControl();
            this.wpScheduleType = new DevExpress.XtraWizard.WizardPage();
            this.lblScheduleType = new DevExpress.XtraEditors.LabelControl();
            this.cbScheduleType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.wpActions = new DevExpress.XtraWizard.WizardPage();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtActionEmailSubject = new DevExpress.XtraEditors.TextEdit();
            this.lblActionEmailSubject = new DevExpress.XtraEditors.LabelControl();
            this.cbSendActionsEmail = new DevExpress.XtraEditors.CheckEdit();
            this.lblActionEmailHint = new DevExpress.XtraEditors.LabelControl();
            this.btnActionSendTestEmail = new DevExpress.XtraEditors.SimpleButton();
            this.txtActionEmailRecipients = new DevExpress.XtraEditors.TextEdit();
            this.lblActionEmails = new DevExpress.XtraEditors.LabelControl();
            this.gcActions = new DevExpress.XtraEditors.GroupControl();
            this.lblAllColumns = new DevExpress.XtraEditors.LabelControl();
            this.btnRemoveAction = new DevExpress.XtraEditors.SimpleButton();
            this.lbActions = new DevExpress.XtraEditors.ListBoxControl();
            this.btnAddAction = new DevExpress.XtraEditors.SimpleButton();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.buttonImages = new DevExpress.Utils.ImageCollection(this.components);
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.wpMinuteTrigger = new DevExpress.XtraWizard.WizardPage();
            this.seMinutelyDuration = new DevExpress.XtraEditors.SpinEdit();
            this.lblMinutelyMinute = new DevExpress.XtraEditors.LabelControl();
            this.lblMinutelyRunEvery = new DevExpress.XtraEditors.LabelControl();
            this.wpHourlyTrigger = new DevExpress.XtraWizard.WizardPage();
            this.seHourlyDuration = new DevExpress.XtraEditors.SpinEdit();
            this.lblHourlyHour = new DevExpress.XtraEditors.LabelControl();
            this.lblHourlyRunEvery = new DevExpress.XtraEditors.LabelControl();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.bgWorkerTestSchedule = new System.ComponentModel.BackgroundWorker();
            this.bgwExportSendTestEmail = new System.ComponentModel.BackgroundWorker();
            this.bgwActionSendTestEmail = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wpScheduleName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtScheduleName.Properties)).BeginInit();
            this.wpFinal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoSummary.Properties)).BeginInit();
            this.wpTriggerType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbgTriggerType.Properties)).BeginInit();
            this.wpOnceTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teOnceStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOnceStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOnceStartDate.Properties)).BeginInit();
            this.wpQueryInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbReports.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinQuickFilterDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbQuickFilters.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDomains.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortColumn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPresets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObjectsComputers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObjectsUsers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOUs.Properties)).BeginInit();
            this.wpWeeklyTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clsWeeklyDaysOfTheWeek)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teWeeklyStartTime.Properties)).BeginInit();
            this.wpDailyTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seDailyRecurEvery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDailyStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDailyStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDailyStartDate.Properties)).BeginInit();
            this.wpMonthlyTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seMonthlyDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMonthlyStartTime.Properties)).BeginInit();
            this.wpExportTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbgExportFormat.Properties)).BeginInit();
            this.wpFileExportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFileEncoding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFileExportFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcEmail)).BeginInit();
            this.gcEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtExportEmailSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExportEmailRecipients.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSave)).BeginInit();
            this.gcSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAppendTimestamp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFileExportAction.Properties)).BeginInit();
            this.wpDatabaseExportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTableAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTableName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).BeginInit();
            this.wpScheduleType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbScheduleType.Properties)).BeginInit();
            this.wpActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtActionEmailSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSendActionsEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActionEmailRecipients.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcActions)).BeginInit();
            this.gcActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonImages)).BeginInit();
            this.wpMinuteTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seMinutelyDuration.Properties)).BeginInit();
            this.wpHourlyTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seHourlyDuration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.wpScheduleName);
            this.wizardControl.Controls.Add(this.wpFinal);
            this.wizardControl.Controls.Add(this.wpTriggerType);
            this.wizardControl.Controls.Add(this.wpOnceTrigger);
            this.wizardControl.Controls.Add(this.wpQueryInfo);
            this.wizardControl.Controls.Add(this.wpWeeklyTrigger);
            this.wizardControl.Controls.Add(this.wpDailyTrigger);
            this.wizardControl.Controls.Add(this.wpMonthlyTrigger);
            this.wizardControl.Controls.Add(this.wpExportTo);
            this.wizardControl.Controls.Add(this.wpFileExportOptions);
            this.wizardControl.Controls.Add(this.wpDatabaseExportOptions);
            this.wizardControl.Controls.Add(this.wpScheduleType);
            this.wizardControl.Controls.Add(this.wpActions);
            this.wizardControl.Controls.Add(this.wpMinuteTrigger);
            this.wizardControl.Controls.Add(this.wpHourlyTrigger);
            resources.ApplyResources(this.wizardControl, "wizardControl");
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wpScheduleName,
            this.wpTriggerType,
            this.wpMinuteTrigger,
            this.wpHourlyTrigger,
            this.wpOnceTrigger,
            this.wpDailyTrigger,
            this.wpWeeklyTrigger,
            this.wpMonthlyTrigger,
            this.wpScheduleType,
            this.wpQueryInfo,
            this.wpExportTo,
            this.wpFileExportOptions,
            this.wpDatabaseExportOptions,
            this.wpActions,
            this.wpFinal});
            this.wizardControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_FinishClick);
            // 
            // wpScheduleName
            // 
            this.wpScheduleName.Controls.Add(this.txtScheduleName);
            this.wpScheduleName.Controls.Add(this.lblScheduleName);
            this.wpScheduleName.Name = "wpScheduleName";
            resources.ApplyResources(this.wpScheduleName, "wpScheduleName");
            // 
            // txtScheduleName
            // 
            resources.ApplyResources(this.txtScheduleName, "txtScheduleName");
            this.txtScheduleName.Name = "txtScheduleName";
            // 
            // lblScheduleName
            // 
            resources.ApplyResources(this.lblScheduleName, "lblScheduleName");
            this.lblScheduleName.Name = "lblScheduleName";
            // 
            // wpFinal
            // 
            this.wpFinal.Controls.Add(this.btnTestSchedule);
            this.wpFinal.Controls.Add(this.lblSummary);
            this.wpFinal.Controls.Add(this.memoSummary);
            this.wpFinal.Name = "wpFinal";
            resources.ApplyResources(this.wpFinal, "wpFinal");
            // 
            // btnTestSchedule
            // 
            resources.ApplyResources(this.btnTestSchedule, "btnTestSchedule");
            this.btnTestSchedule.Name = "btnTestSchedule";
            this.btnTestSchedule.Click += new System.EventHandler(this.btnTestSchedule_Click);
            // 
            // lblSummary
            // 
            resources.ApplyResources(this.lblSummary, "lblSummary");
            this.lblSummary.Name = "lblSummary";
            // 
            // memoSummary
            // 
            resources.ApplyResources(this.memoSummary, "memoSummary");
            this.memoSummary.Name = "memoSummary";
            this.memoSummary.Properties.ReadOnly = true;
            this.memoSummary.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memoSummary.Properties.WordWrap = false;
            // 
            // wpTriggerType
            // 
            this.wpTriggerType.Controls.Add(this.lblTriggerType);
            this.wpTriggerType.Controls.Add(this.rbgTriggerType);
            this.wpTriggerType.Name = "wpTriggerType";
            resources.ApplyResources(this.wpTriggerType, "wpTriggerType");
            // 
            // lblTriggerType
            // 
            resources.ApplyResources(this.lblTriggerType, "lblTriggerType");
            this.lblTriggerType.Name = "lblTriggerType";
            // 
            // rbgTriggerType
            // 
            resources.ApplyResources(this.rbgTriggerType, "rbgTriggerType");
            this.rbgTriggerType.Name = "rbgTriggerType";
            this.rbgTriggerType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // wpOnceTrigger
            // 
            this.wpOnceTrigger.Controls.Add(this.lblOnceTime);
            this.wpOnceTrigger.Controls.Add(this.lblOnceDate);
            this.wpOnceTrigger.Controls.Add(this.teOnceStartTime);
            this.wpOnceTrigger.Controls.Add(this.deOnceStartDate);
            this.wpOnceTrigger.Name = "wpOnceTrigger";
            resources.ApplyResources(this.wpOnceTrigger, "wpOnceTrigger");
            // 
            // lblOnceTime
            // 
            resources.ApplyResources(this.lblOnceTime, "lblOnceTime");
            this.lblOnceTime.Name = "lblOnceTime";
            // 
            // lblOnceDate
            // 
            resources.ApplyResources(this.lblOnceDate, "lblOnceDate");
            this.lblOnceDate.Name = "lblOnceDate";
            // 
            // teOnceStartTime
            // 
            resources.ApplyResources(this.teOnceStartTime, "teOnceStartTime");
            this.teOnceStartTime.Name = "teOnceStartTime";
            this.teOnceStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.teOnceStartTime.Properties.Mask.EditMask = resources.GetString("teOnceStartTime.Properties.Mask.EditMask");
            // 
            // deOnceStartDate
            // 
            resources.ApplyResources(this.deOnceStartDate, "deOnceStartDate");
            this.deOnceStartDate.Name = "deOnceStartDate";
            this.deOnceStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("deOnceStartDate.Properties.Buttons"))))});
            this.deOnceStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // wpQueryInfo
            // 
            this.wpQueryInfo.Controls.Add(this.lblReport);
            this.wpQueryInfo.Controls.Add(this.cbReports);
            this.wpQueryInfo.Controls.Add(this.labelControl2);
            this.wpQueryInfo.Controls.Add(this.btnSelectDCs);
            this.wpQueryInfo.Controls.Add(this.lblQuickFilterDays);
            this.wpQueryInfo.Controls.Add(this.spinQuickFilterDays);
            this.wpQueryInfo.Controls.Add(this.cbQuickFilters);
            this.wpQueryInfo.Controls.Add(this.lblQuickFilter);
            this.wpQueryInfo.Controls.Add(this.lblDCs);
            this.wpQueryInfo.Controls.Add(this.cbDomains);
            this.wpQueryInfo.Controls.Add(this.lblDomain);
            this.wpQueryInfo.Controls.Add(this.lblCredentialsNote);
            this.wpQueryInfo.Controls.Add(this.txtFilter);
            this.wpQueryInfo.Controls.Add(this.lblFilter);
            this.wpQueryInfo.Controls.Add(this.cbSortOrder);
            this.wpQueryInfo.Controls.Add(this.cbSortColumn);
            this.wpQueryInfo.Controls.Add(this.lblSort);
            this.wpQueryInfo.Controls.Add(this.btnTestQuery);
            this.wpQueryInfo.Controls.Add(this.btnAddRemoveColumns);
            this.wpQueryInfo.Controls.Add(this.cbPresets);
            this.wpQueryInfo.Controls.Add(this.lblColumns);
            this.wpQueryInfo.Controls.Add(this.cbObjectsComputers);
            this.wpQueryInfo.Controls.Add(this.cbObjectsUsers);
            this.wpQueryInfo.Controls.Add(this.lblObjects);
            this.wpQueryInfo.Controls.Add(this.txtPassword);
            this.wpQueryInfo.Controls.Add(this.lblPassword);
            this.wpQueryInfo.Controls.Add(this.txtUsername);
            this.wpQueryInfo.Controls.Add(this.labelControl1);
            this.wpQueryInfo.Controls.Add(this.btnBrowseOUs);
            this.wpQueryInfo.Controls.Add(this.cbOUs);
            this.wpQueryInfo.Controls.Add(this.lblOUs);
            this.wpQueryInfo.Name = "wpQueryInfo";
            resources.ApplyResources(this.wpQueryInfo, "wpQueryInfo");
            // 
            // lblReport
            // 
            resources.ApplyResources(this.lblReport, "lblReport");
            this.lblReport.Name = "lblReport";
            // 
            // cbReports
            // 
            resources.ApplyResources(this.cbReports, "cbReports");
            this.cbReports.Name = "cbReports";
            this.cbReports.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbReports.Properties.Buttons"))))});
            this.cbReports.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl2.Appearance.ForeColor")));
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // btnSelectDCs
            // 
            resources.ApplyResources(this.btnSelectDCs, "btnSelectDCs");
            this.btnSelectDCs.Name = "btnSelectDCs";
            this.btnSelectDCs.Click += new System.EventHandler(this.btnSelectDCs_Click);
            // 
            // lblQuickFilterDays
            // 
            resources.ApplyResources(this.lblQuickFilterDays, "lblQuickFilterDays");
            this.lblQuickFilterDays.Name = "lblQuickFilterDays";
            // 
            // spinQuickFilterDays
            // 
            resources.ApplyResources(this.spinQuickFilterDays, "spinQuickFilterDays");
            this.spinQuickFilterDays.Name = "spinQuickFilterDays";
            this.spinQuickFilterDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinQuickFilterDays.Properties.IsFloatValue = false;
            this.spinQuickFilterDays.Properties.Mask.EditMask = resources.GetString("spinQuickFilterDays.Properties.Mask.EditMask");
            this.spinQuickFilterDays.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.spinQuickFilterDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cbQuickFilters
            // 
            resources.ApplyResources(this.cbQuickFilters, "cbQuickFilters");
            this.cbQuickFilters.Name = "cbQuickFilters";
            this.cbQuickFilters.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbQuickFilters.Properties.Buttons"))))});
            this.cbQuickFilters.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbQuickFilters.SelectedIndexChanged += new System.EventHandler(this.cbQuickFilters_SelectedIndexChanged);
            // 
            // lblQuickFilter
            // 
            resources.ApplyResources(this.lblQuickFilter, "lblQuickFilter");
            this.lblQuickFilter.Name = "lblQuickFilter";
            // 
            // lblDCs
            // 
            resources.ApplyResources(this.lblDCs, "lblDCs");
            this.lblDCs.Name = "lblDCs";
            // 
            // cbDomains
            // 
            resources.ApplyResources(this.cbDomains, "cbDomains");
            this.cbDomains.Name = "cbDomains";
            this.cbDomains.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDomains.Properties.Buttons"))))});
            this.cbDomains.Properties.EditValueChanged += new System.EventHandler(this.cbDomains_Properties_EditValueChanged);
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            // 
            // lblCredentialsNote
            // 
            resources.ApplyResources(this.lblCredentialsNote, "lblCredentialsNote");
            this.lblCredentialsNote.Name = "lblCredentialsNote";
            // 
            // txtFilter
            // 
            resources.ApplyResources(this.txtFilter, "txtFilter");
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtFilter.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtFilter_ButtonClick);
            // 
            // lblFilter
            // 
            resources.ApplyResources(this.lblFilter, "lblFilter");
            this.lblFilter.Name = "lblFilter";
            // 
            // cbSortOrder
            // 
            resources.ApplyResources(this.cbSortOrder, "cbSortOrder");
            this.cbSortOrder.Name = "cbSortOrder";
            this.cbSortOrder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortOrder.Properties.Buttons"))))});
            this.cbSortOrder.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbSortColumn
            // 
            resources.ApplyResources(this.cbSortColumn, "cbSortColumn");
            this.cbSortColumn.Name = "cbSortColumn";
            this.cbSortColumn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortColumn.Properties.Buttons"))))});
            this.cbSortColumn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortColumn.EditValueChanged += new System.EventHandler(this.cbSortColumn_EditValueChanged);
            // 
            // lblSort
            // 
            resources.ApplyResources(this.lblSort, "lblSort");
            this.lblSort.Name = "lblSort";
            // 
            // btnTestQuery
            // 
            resources.ApplyResources(this.btnTestQuery, "btnTestQuery");
            this.btnTestQuery.Name = "btnTestQuery";
            this.btnTestQuery.Click += new System.EventHandler(this.btnTestQuery_Click);
            // 
            // btnAddRemoveColumns
            // 
            resources.ApplyResources(this.btnAddRemoveColumns, "btnAddRemoveColumns");
            this.btnAddRemoveColumns.Name = "btnAddRemoveColumns";
            this.btnAddRemoveColumns.Click += new System.EventHandler(this.btnAddRemoveColumns_Click);
            // 
            // cbPresets
            // 
            resources.ApplyResources(this.cbPresets, "cbPresets");
            this.cbPresets.Name = "cbPresets";
            this.cbPresets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbPresets.Properties.Buttons"))))});
            this.cbPresets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPresets.EditValueChanged += new System.EventHandler(this.cbPresets_EditValueChanged);
            // 
            // lblColumns
            // 
            resources.ApplyResources(this.lblColumns, "lblColumns");
            this.lblColumns.Name = "lblColumns";
            // 
            // cbObjectsComputers
            // 
            resources.ApplyResources(this.cbObjectsComputers, "cbObjectsComputers");
            this.cbObjectsComputers.Name = "cbObjectsComputers";
            this.cbObjectsComputers.Properties.Caption = resources.GetString("cbObjectsComputers.Properties.Caption");
            // 
            // cbObjectsUsers
            // 
            resources.ApplyResources(this.cbObjectsUsers, "cbObjectsUsers");
            this.cbObjectsUsers.Name = "cbObjectsUsers";
            this.cbObjectsUsers.Properties.Caption = resources.GetString("cbObjectsUsers.Properties.Caption");
            // 
            // lblObjects
            // 
            resources.ApplyResources(this.lblObjects, "lblObjects");
            this.lblObjects.Name = "lblObjects";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtUsername
            // 
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // btnBrowseOUs
            // 
            resources.ApplyResources(this.btnBrowseOUs, "btnBrowseOUs");
            this.btnBrowseOUs.Name = "btnBrowseOUs";
            this.btnBrowseOUs.Click += new System.EventHandler(this.btnBrowseOUs_Click);
            // 
            // cbOUs
            // 
            resources.ApplyResources(this.cbOUs, "cbOUs");
            this.cbOUs.Name = "cbOUs";
            this.cbOUs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbOUs.Properties.Buttons"))))});
            // 
            // lblOUs
            // 
            resources.ApplyResources(this.lblOUs, "lblOUs");
            this.lblOUs.Name = "lblOUs";
            // 
            // wpWeeklyTrigger
            // 
            this.wpWeeklyTrigger.Controls.Add(this.lblWeeklyStartTime);
            this.wpWeeklyTrigger.Controls.Add(this.lblWeeklyDaysOfTheWeek);
            this.wpWeeklyTrigger.Controls.Add(this.clsWeeklyDaysOfTheWeek);
            this.wpWeeklyTrigger.Controls.Add(this.teWeeklyStartTime);
            this.wpWeeklyTrigger.Name = "wpWeeklyTrigger";
            resources.ApplyResources(this.wpWeeklyTrigger, "wpWeeklyTrigger");
            // 
            // lblWeeklyStartTime
            // 
            resources.ApplyResources(this.lblWeeklyStartTime, "lblWeeklyStartTime");
            this.lblWeeklyStartTime.Name = "lblWeeklyStartTime";
            // 
            // lblWeeklyDaysOfTheWeek
            // 
            resources.ApplyResources(this.lblWeeklyDaysOfTheWeek, "lblWeeklyDaysOfTheWeek");
            this.lblWeeklyDaysOfTheWeek.Name = "lblWeeklyDaysOfTheWeek";
            // 
            // clsWeeklyDaysOfTheWeek
            // 
            this.clsWeeklyDaysOfTheWeek.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("clsWeeklyDaysOfTheWeek.Appearance.BackColor")));
            this.clsWeeklyDaysOfTheWeek.Appearance.Options.UseBackColor = true;
            this.clsWeeklyDaysOfTheWeek.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.clsWeeklyDaysOfTheWeek.CheckOnClick = true;
            resources.ApplyResources(this.clsWeeklyDaysOfTheWeek, "clsWeeklyDaysOfTheWeek");
            this.clsWeeklyDaysOfTheWeek.Name = "clsWeeklyDaysOfTheWeek";
            this.clsWeeklyDaysOfTheWeek.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // teWeeklyStartTime
            // 
            resources.ApplyResources(this.teWeeklyStartTime, "teWeeklyStartTime");
            this.teWeeklyStartTime.Name = "teWeeklyStartTime";
            this.teWeeklyStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.teWeeklyStartTime.Properties.Mask.EditMask = resources.GetString("teWeeklyStartTime.Properties.Mask.EditMask");
            // 
            // wpDailyTrigger
            // 
            this.wpDailyTrigger.Controls.Add(this.lblDailyStartDate);
            this.wpDailyTrigger.Controls.Add(this.lblDailyRecurEvery);
            this.wpDailyTrigger.Controls.Add(this.lblDailyStartTime);
            this.wpDailyTrigger.Controls.Add(this.lblDailyDays);
            this.wpDailyTrigger.Controls.Add(this.seDailyRecurEvery);
            this.wpDailyTrigger.Controls.Add(this.teDailyStartTime);
            this.wpDailyTrigger.Controls.Add(this.deDailyStartDate);
            this.wpDailyTrigger.Name = "wpDailyTrigger";
            resources.ApplyResources(this.wpDailyTrigger, "wpDailyTrigger");
            // 
            // lblDailyStartDate
            // 
            resources.ApplyResources(this.lblDailyStartDate, "lblDailyStartDate");
            this.lblDailyStartDate.Name = "lblDailyStartDate";
            // 
            // lblDailyRecurEvery
            // 
            resources.ApplyResources(this.lblDailyRecurEvery, "lblDailyRecurEvery");
            this.lblDailyRecurEvery.Name = "lblDailyRecurEvery";
            // 
            // lblDailyStartTime
            // 
            resources.ApplyResources(this.lblDailyStartTime, "lblDailyStartTime");
            this.lblDailyStartTime.Name = "lblDailyStartTime";
            // 
            // lblDailyDays
            // 
            resources.ApplyResources(this.lblDailyDays, "lblDailyDays");
            this.lblDailyDays.Name = "lblDailyDays";
            // 
            // seDailyRecurEvery
            // 
            resources.ApplyResources(this.seDailyRecurEvery, "seDailyRecurEvery");
            this.seDailyRecurEvery.Name = "seDailyRecurEvery";
            this.seDailyRecurEvery.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seDailyRecurEvery.Properties.IsFloatValue = false;
            this.seDailyRecurEvery.Properties.Mask.EditMask = resources.GetString("seDailyRecurEvery.Properties.Mask.EditMask");
            this.seDailyRecurEvery.Properties.MaxValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.seDailyRecurEvery.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // teDailyStartTime
            // 
            resources.ApplyResources(this.teDailyStartTime, "teDailyStartTime");
            this.teDailyStartTime.Name = "teDailyStartTime";
            this.teDailyStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.teDailyStartTime.Properties.Mask.EditMask = resources.GetString("teDailyStartTime.Properties.Mask.EditMask");
            // 
            // deDailyStartDate
            // 
            resources.ApplyResources(this.deDailyStartDate, "deDailyStartDate");
            this.deDailyStartDate.Name = "deDailyStartDate";
            this.deDailyStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("deDailyStartDate.Properties.Buttons"))))});
            this.deDailyStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // wpMonthlyTrigger
            // 
            this.wpMonthlyTrigger.Controls.Add(this.lblMonthlyDay);
            this.wpMonthlyTrigger.Controls.Add(this.seMonthlyDay);
            this.wpMonthlyTrigger.Controls.Add(this.lblMonthlyStartTime);
            this.wpMonthlyTrigger.Controls.Add(this.teMonthlyStartTime);
            this.wpMonthlyTrigger.Name = "wpMonthlyTrigger";
            resources.ApplyResources(this.wpMonthlyTrigger, "wpMonthlyTrigger");
            // 
            // lblMonthlyDay
            // 
            resources.ApplyResources(this.lblMonthlyDay, "lblMonthlyDay");
            this.lblMonthlyDay.Name = "lblMonthlyDay";
            // 
            // seMonthlyDay
            // 
            resources.ApplyResources(this.seMonthlyDay, "seMonthlyDay");
            this.seMonthlyDay.Name = "seMonthlyDay";
            this.seMonthlyDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seMonthlyDay.Properties.IsFloatValue = false;
            this.seMonthlyDay.Properties.Mask.EditMask = resources.GetString("seMonthlyDay.Properties.Mask.EditMask");
            this.seMonthlyDay.Properties.MaxValue = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.seMonthlyDay.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblMonthlyStartTime
            // 
            resources.ApplyResources(this.lblMonthlyStartTime, "lblMonthlyStartTime");
            this.lblMonthlyStartTime.Name = "lblMonthlyStartTime";
            // 
            // teMonthlyStartTime
            // 
            resources.ApplyResources(this.teMonthlyStartTime, "teMonthlyStartTime");
            this.teMonthlyStartTime.Name = "teMonthlyStartTime";
            this.teMonthlyStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.teMonthlyStartTime.Properties.Mask.EditMask = resources.GetString("teMonthlyStartTime.Properties.Mask.EditMask");
            // 
            // wpExportTo
            // 
            this.wpExportTo.Controls.Add(this.rbgExportFormat);
            this.wpExportTo.Controls.Add(this.lblExportFormat);
            this.wpExportTo.Name = "wpExportTo";
            resources.ApplyResources(this.wpExportTo, "wpExportTo");
            // 
            // rbgExportFormat
            // 
            resources.ApplyResources(this.rbgExportFormat, "rbgExportFormat");
            this.rbgExportFormat.Name = "rbgExportFormat";
            this.rbgExportFormat.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // lblExportFormat
            // 
            resources.ApplyResources(this.lblExportFormat, "lblExportFormat");
            this.lblExportFormat.Name = "lblExportFormat";
            // 
            // wpFileExportOptions
            // 
            this.wpFileExportOptions.Controls.Add(this.cbFileEncoding);
            this.wpFileExportOptions.Controls.Add(this.lblEncoding);
            this.wpFileExportOptions.Controls.Add(this.lblFormat);
            this.wpFileExportOptions.Controls.Add(this.cbFileExportFormat);
            this.wpFileExportOptions.Controls.Add(this.gcEmail);
            this.wpFileExportOptions.Controls.Add(this.gcSave);
            this.wpFileExportOptions.Controls.Add(this.lblFileExportAction);
            this.wpFileExportOptions.Controls.Add(this.cbFileExportAction);
            this.wpFileExportOptions.Name = "wpFileExportOptions";
            resources.ApplyResources(this.wpFileExportOptions, "wpFileExportOptions");
            // 
            // cbFileEncoding
            // 
            resources.ApplyResources(this.cbFileEncoding, "cbFileEncoding");
            this.cbFileEncoding.Name = "cbFileEncoding";
            this.cbFileEncoding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbFileEncoding.Properties.Buttons"))))});
            this.cbFileEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblEncoding
            // 
            resources.ApplyResources(this.lblEncoding, "lblEncoding");
            this.lblEncoding.Name = "lblEncoding";
            // 
            // lblFormat
            // 
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // cbFileExportFormat
            // 
            resources.ApplyResources(this.cbFileExportFormat, "cbFileExportFormat");
            this.cbFileExportFormat.Name = "cbFileExportFormat";
            this.cbFileExportFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbFileExportFormat.Properties.Buttons"))))});
            this.cbFileExportFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbFileExportFormat.EditValueChanged += new System.EventHandler(this.cbFileExportFormat_EditValueChanged);
            // 
            // gcEmail
            // 
            resources.ApplyResources(this.gcEmail, "gcEmail");
            this.gcEmail.Controls.Add(this.txtExportEmailSubject);
            this.gcEmail.Controls.Add(this.lblEmailSubject);
            this.gcEmail.Controls.Add(this.lblEmailHelp);
            this.gcEmail.Controls.Add(this.btnExportSendTestEmail);
            this.gcEmail.Controls.Add(this.txtExportEmailRecipients);
            this.gcEmail.Controls.Add(this.lblEmail);
            this.gcEmail.Name = "gcEmail";
            this.gcEmail.UseDisabledStatePainter = false;
            // 
            // txtExportEmailSubject
            // 
            resources.ApplyResources(this.txtExportEmailSubject, "txtExportEmailSubject");
            this.txtExportEmailSubject.Name = "txtExportEmailSubject";
            // 
            // lblEmailSubject
            // 
            resources.ApplyResources(this.lblEmailSubject, "lblEmailSubject");
            this.lblEmailSubject.Name = "lblEmailSubject";
            // 
            // lblEmailHelp
            // 
            resources.ApplyResources(this.lblEmailHelp, "lblEmailHelp");
            this.lblEmailHelp.Name = "lblEmailHelp";
            // 
            // btnExportSendTestEmail
            // 
            resources.ApplyResources(this.btnExportSendTestEmail, "btnExportSendTestEmail");
            this.btnExportSendTestEmail.Name = "btnExportSendTestEmail";
            this.btnExportSendTestEmail.Click += new System.EventHandler(this.btnExportSendTestEmail_Click);
            // 
            // txtExportEmailRecipients
            // 
            resources.ApplyResources(this.txtExportEmailRecipients, "txtExportEmailRecipients");
            this.txtExportEmailRecipients.Name = "txtExportEmailRecipients";
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.Name = "lblEmail";
            // 
            // gcSave
            // 
            resources.ApplyResources(this.gcSave, "gcSave");
            this.gcSave.Controls.Add(this.cbAppendTimestamp);
            this.gcSave.Controls.Add(this.txtFile);
            this.gcSave.Controls.Add(this.lblFile);
            this.gcSave.Name = "gcSave";
            this.gcSave.UseDisabledStatePainter = false;
            // 
            // cbAppendTimestamp
            // 
            resources.ApplyResources(this.cbAppendTimestamp, "cbAppendTimestamp");
            this.cbAppendTimestamp.Name = "cbAppendTimestamp";
            this.cbAppendTimestamp.Properties.Caption = resources.GetString("cbAppendTimestamp.Properties.Caption");
            // 
            // txtFile
            // 
            resources.ApplyResources(this.txtFile, "txtFile");
            this.txtFile.Name = "txtFile";
            this.txtFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtFile.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtFile_ButtonPressed);
            // 
            // lblFile
            // 
            resources.ApplyResources(this.lblFile, "lblFile");
            this.lblFile.Name = "lblFile";
            // 
            // lblFileExportAction
            // 
            resources.ApplyResources(this.lblFileExportAction, "lblFileExportAction");
            this.lblFileExportAction.Name = "lblFileExportAction";
            // 
            // cbFileExportAction
            // 
            resources.ApplyResources(this.cbFileExportAction, "cbFileExportAction");
            this.cbFileExportAction.Name = "cbFileExportAction";
            this.cbFileExportAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbFileExportAction.Properties.Buttons"))))});
            this.cbFileExportAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbFileExportAction.EditValueChanged += new System.EventHandler(this.cbFileExportAction_EditValueChanged);
            // 
            // wpDatabaseExportOptions
            // 
            this.wpDatabaseExportOptions.Controls.Add(this.cbTableAction);
            this.wpDatabaseExportOptions.Controls.Add(this.lblTableAction);
            this.wpDatabaseExportOptions.Controls.Add(this.txtTableName);
            this.wpDatabaseExportOptions.Controls.Add(this.lblTableName);
            this.wpDatabaseExportOptions.Controls.Add(this.txtConnectionString);
            this.wpDatabaseExportOptions.Controls.Add(this.lblConnectionString);
            this.wpDatabaseExportOptions.Name = "wpDatabaseExportOptions";
            resources.ApplyResources(this.wpDatabaseExportOptions, "wpDatabaseExportOptions");
            // 
            // cbTableAction
            // 
            resources.ApplyResources(this.cbTableAction, "cbTableAction");
            this.cbTableAction.Name = "cbTableAction";
            this.cbTableAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbTableAction.Properties.Buttons"))))});
            this.cbTableAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblTableAction
            // 
            resources.ApplyResources(this.lblTableAction, "lblTableAction");
            this.lblTableAction.Name = "lblTableAction";
            // 
            // txtTableName
            // 
            resources.ApplyResources(this.txtTableName, "txtTableName");
            this.txtTableName.Name = "txtTableName";
            // 
            // lblTableName
            // 
            resources.ApplyResources(this.lblTableName, "lblTableName");
            this.lblTableName.Name = "lblTableName";
            // 
            // txtConnectionString
            // 
            resources.ApplyResources(this.txtConnectionString, "txtConnectionString");
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtConnectionString.Properties.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.txtConnectionString_Properties_CustomDisplayText);
            this.txtConnectionString.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtConnectionString_ButtonClick);
            // 
            // lblConnectionString
            // 
            resources.ApplyResources(this.lblConnectionString, "lblConnectionString");
            this.lblConnectionString.Name = "lblConnectionString";
            // 
            // wpScheduleType
            // 
            this.wpScheduleType.Controls.Add(this.lblScheduleType);
            this.wpScheduleType.Controls.Add(this.cbScheduleType);
            this.wpScheduleType.Name = "wpScheduleType";
            resources.ApplyResources(this.wpScheduleType, "wpScheduleType");
            // 
            // lblScheduleType
            // 
            resources.ApplyResources(this.lblScheduleType, "lblScheduleType");
            this.lblScheduleType.Name = "lblScheduleType";
            // 
            // cbScheduleType
            // 
            resources.ApplyResources(this.cbScheduleType, "cbScheduleType");
            this.cbScheduleType.Name = "cbScheduleType";
            this.cbScheduleType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbScheduleType.Properties.Buttons"))))});
            this.cbScheduleType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // wpActions
            // 
            this.wpActions.Controls.Add(this.groupControl1);
            this.wpActions.Controls.Add(this.gcActions);
            this.wpActions.Name = "wpActions";
            resources.ApplyResources(this.wpActions, "wpActions");
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.txtActionEmailSubject);
            this.groupControl1.Controls.Add(this.lblActionEmailSubject);
            this.groupControl1.Controls.Add(this.cbSendActionsEmail);
            this.groupControl1.Controls.Add(this.lblActionEmailHint);
            this.groupControl1.Controls.Add(this.btnActionSendTestEmail);
            this.groupControl1.Controls.Add(this.txtActionEmailRecipients);
            this.groupControl1.Controls.Add(this.lblActionEmails);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // txtActionEmailSubject
            // 
            resources.ApplyResources(this.txtActionEmailSubject, "txtActionEmailSubject");
            this.txtActionEmailSubject.Name = "txtActionEmailSubject";
            // 
            // lblActionEmailSubject
            // 
            resources.ApplyResources(this.lblActionEmailSubject, "lblActionEmailSubject");
            this.lblActionEmailSubject.Name = "lblActionEmailSubject";
            // 
            // cbSendActionsEmail
            // 
            resources.ApplyResources(this.cbSendActionsEmail, "cbSendActionsEmail");
            this.cbSendActionsEmail.Name = "cbSendActionsEmail";
            this.cbSendActionsEmail.Properties.Caption = resources.GetString("cbSendActionsEmail.Properties.Caption");
            this.cbSendActionsEmail.CheckedChanged += new System.EventHandler(this.cbSendActionsEmail_CheckedChanged);
            // 
            // lblActionEmailHint
            // 
            resources.ApplyResources(this.lblActionEmailHint, "lblActionEmailHint");
            this.lblActionEmailHint.Name = "lblActionEmailHint";
            // 
            // btnActionSendTestEmail
            // 
            resources.ApplyResources(this.btnActionSendTestEmail, "btnActionSendTestEmail");
            this.btnActionSendTestEmail.Name = "btnActionSendTestEmail";
            this.btnActionSendTestEmail.Click += new System.EventHandler(this.btnActionSendTestEmail_Click);
            // 
            // txtActionEmailRecipients
            // 
            resources.ApplyResources(this.txtActionEmailRecipients, "txtActionEmailRecipients");
            this.txtActionEmailRecipients.Name = "txtActionEmailRecipients";
            // 
            // lblActionEmails
            // 
            resources.ApplyResources(this.lblActionEmails, "lblActionEmails");
            this.lblActionEmails.Name = "lblActionEmails";
            // 
            // gcActions
            // 
            resources.ApplyResources(this.gcActions, "gcActions");
            this.gcActions.Controls.Add(this.lblAllColumns);
            this.gcActions.Controls.Add(this.btnRemoveAction);
            this.gcActions.Controls.Add(this.lbActions);
            this.gcActions.Controls.Add(this.btnAddAction);
            this.gcActions.Controls.Add(this.btnUp);
            this.gcActions.Controls.Add(this.btnDown);
            this.gcActions.Name = "gcActions";
            this.gcActions.UseDisabledStatePainter = false;
            // 
            // lblAllColumns
            // 
            resources.ApplyResources(this.lblAllColumns, "lblAllColumns");
            this.lblAllColumns.Name = "lblAllColumns";
            // 
            // btnRemoveAction
            // 
            resources.ApplyResources(this.btnRemoveAction, "btnRemoveAction");
            this.btnRemoveAction.Name = "btnRemoveAction";
            this.btnRemoveAction.Click += new System.EventHandler(this.btnRemoveAction_Click);
            // 
            // lbActions
            // 
            resources.ApplyResources(this.lbActions, "lbActions");
            this.lbActions.Name = "lbActions";
            this.lbActions.SelectedIndexChanged += new System.EventHandler(this.lbActions_SelectedIndexChanged);
            // 
            // btnAddAction
            // 
            resources.ApplyResources(this.btnAddAction, "btnAddAction");
            this.btnAddAction.Name = "btnAddAction";
            this.btnAddAction.Click += new System.EventHandler(this.btnAddAction_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.ImageIndex = 0;
            this.btnUp.ImageList = this.buttonImages;
            this.btnUp.Name = "btnUp";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // buttonImages
            // 
            this.buttonImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("buttonImages.ImageStream")));
            this.buttonImages.Images.SetKeyName(0, "up.png");
            this.buttonImages.Images.SetKeyName(1, "down.png");
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.ImageIndex = 1;
            this.btnDown.ImageList = this.buttonImages;
            this.btnDown.Name = "btnDown";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // wpMinuteTrigger
            // 
            this.wpMinuteTrigger.Controls.Add(this.seMinutelyDuration);
            this.wpMinuteTrigger.Controls.Add(this.lblMinutelyMinute);
            this.wpMinuteTrigger.Controls.Add(this.lblMinutelyRunEvery);
            this.wpMinuteTrigger.Name = "wpMinuteTrigger";
            resources.ApplyResources(this.wpMinuteTrigger, "wpMinuteTrigger");
            // 
            // seMinutelyDuration
            // 
            resources.ApplyResources(this.seMinutelyDuration, "seMinutelyDuration");
            this.seMinutelyDuration.Name = "seMinutelyDuration";
            this.seMinutelyDuration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seMinutelyDuration.Properties.Buttons"))))});
            this.seMinutelyDuration.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seMinutelyDuration.Properties.Mask.EditMask = resources.GetString("seMinutelyDuration.Properties.Mask.EditMask");
            // 
            // lblMinutelyMinute
            // 
            resources.ApplyResources(this.lblMinutelyMinute, "lblMinutelyMinute");
            this.lblMinutelyMinute.Name = "lblMinutelyMinute";
            // 
            // lblMinutelyRunEvery
            // 
            resources.ApplyResources(this.lblMinutelyRunEvery, "lblMinutelyRunEvery");
            this.lblMinutelyRunEvery.Name = "lblMinutelyRunEvery";
            // 
            // wpHourlyTrigger
            // 
            this.wpHourlyTrigger.Controls.Add(this.seHourlyDuration);
            this.wpHourlyTrigger.Controls.Add(this.lblHourlyHour);
            this.wpHourlyTrigger.Controls.Add(this.lblHourlyRunEvery);
            this.wpHourlyTrigger.Name = "wpHourlyTrigger";
            resources.ApplyResources(this.wpHourlyTrigger, "wpHourlyTrigger");
            // 
            // seHourlyDuration
            // 
            resources.ApplyResources(this.seHourlyDuration, "seHourlyDuration");
            this.seHourlyDuration.Name = "seHourlyDuration";
            this.seHourlyDuration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("seHourlyDuration.Properties.Buttons"))))});
            this.seHourlyDuration.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seHourlyDuration.Properties.Mask.EditMask = resources.GetString("seHourlyDuration.Properties.Mask.EditMask");
            // 
            // lblHourlyHour
            // 
            resources.ApplyResources(this.lblHourlyHour, "lblHourlyHour");
            this.lblHourlyHour.Name = "lblHourlyHour";
            // 
            // lblHourlyRunEvery
            // 
            resources.ApplyResources(this.lblHourlyRunEvery, "lblHourlyRunEvery");
            this.lblHourlyRunEvery.Name = "lblHourlyRunEvery";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.CheckPathExists = false;
            this.saveFileDialog.OverwritePrompt = false;
            // 
            // bgWorkerTestSchedule
            // 
            this.bgWorkerTestSchedule.WorkerReportsProgress = true;
            this.bgWorkerTestSchedule.WorkerSupportsCancellation = true;
            this.bgWorkerTestSchedule.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerTestSchedule_DoWork);
            this.bgWorkerTestSchedule.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerTestSchedule_RunWorkerCompleted);
            // 
            // bgwExportSendTestEmail
            // 
            this.bgwExportSendTestEmail.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwExportSendTestEmail_DoWork);
            this.bgwExportSendTestEmail.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwExportSendTestEmail_RunWorkerCompleted);
            // 
            // bgwActionSendTestEmail
            // 
            this.bgwActionSendTestEmail.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwActionSendTestEmail_DoWork);
            this.bgwActionSendTestEmail.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwActionSendTestEmail_RunWorkerCompleted);
            // 
            // ScheduleWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleWizard";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wpScheduleName.ResumeLayout(false);
            this.wpScheduleName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtScheduleName.Properties)).EndInit();
            this.wpFinal.ResumeLayout(false);
            this.wpFinal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoSummary.Properties)).EndInit();
            this.wpTriggerType.ResumeLayout(false);
            this.wpTriggerType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbgTriggerType.Properties)).EndInit();
            this.wpOnceTrigger.ResumeLayout(false);
            this.wpOnceTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teOnceStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOnceStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deOnceStartDate.Properties)).EndInit();
            this.wpQueryInfo.ResumeLayout(false);
            this.wpQueryInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbReports.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinQuickFilterDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbQuickFilters.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDomains.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortColumn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPresets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObjectsComputers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbObjectsUsers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOUs.Properties)).EndInit();
            this.wpWeeklyTrigger.ResumeLayout(false);
            this.wpWeeklyTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clsWeeklyDaysOfTheWeek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teWeeklyStartTime.Properties)).EndInit();
            this.wpDailyTrigger.ResumeLayout(false);
            this.wpDailyTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seDailyRecurEvery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teDailyStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDailyStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDailyStartDate.Properties)).EndInit();
            this.wpMonthlyTrigger.ResumeLayout(false);
            this.wpMonthlyTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seMonthlyDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMonthlyStartTime.Properties)).EndInit();
            this.wpExportTo.ResumeLayout(false);
            this.wpExportTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbgExportFormat.Properties)).EndInit();
            this.wpFileExportOptions.ResumeLayout(false);
            this.wpFileExportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbFileEncoding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFileExportFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcEmail)).EndInit();
            this.gcEmail.ResumeLayout(false);
            this.gcEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtExportEmailSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExportEmailRecipients.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSave)).EndInit();
            this.gcSave.ResumeLayout(false);
            this.gcSave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbAppendTimestamp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFileExportAction.Properties)).EndInit();
            this.wpDatabaseExportOptions.ResumeLayout(false);
            this.wpDatabaseExportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTableAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTableName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).EndInit();
            this.wpScheduleType.ResumeLayout(false);
            this.wpScheduleType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbScheduleType.Properties)).EndInit();
            this.wpActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtActionEmailSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSendActionsEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActionEmailRecipients.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcActions)).EndInit();
            this.gcActions.ResumeLayout(false);
            this.gcActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonImages)).EndInit();
            this.wpMinuteTrigger.ResumeLayout(false);
            this.wpMinuteTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seMinutelyDuration.Properties)).EndInit();
            this.wpHourlyTrigger.ResumeLayout(false);
            this.wpHourlyTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seHourlyDuration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
