/*
 * Edits an enumeration column's default text and its value list, one "value=description" pair a
 * line. Every line must hold an integer value and a description, and at least one line is needed.
 */
using System;
using System.Collections.Generic;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  public class EnumColumnControl : DevExpress.XtraEditors.XtraUserControl, IColumnTypeOptionsControl
  {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.LabelControl lblDefaultValue;
    private DevExpress.XtraEditors.TextEdit txtDefaultValue;
    private DevExpress.XtraEditors.LabelControl lblEnumItems;
    private DevExpress.XtraEditors.MemoEdit memoEnumItems;
    private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;

    public EnumColumnControl()
    {
      this.InitializeComponent();
    }

    public void LoadColumnTypeOptions(Column column)
    {
      var enumColumn = column as EnumColumn;
      if (enumColumn != null)
      {
        this.txtDefaultValue.Text = enumColumn.DefaultValue;
        // Each item becomes one "value=description" line, so Value 2 with Description "Off" gives
        // "2=Off"; joining with Environment.NewLine gives text that GetEnumItems splits back into
        // the same items.
        List<string> lines = enumColumn.EnumItems.ConvertAll(item => string.Format("{0}={1}", item.Value, item.Description));
        this.memoEnumItems.Text = string.Join(Environment.NewLine, lines.ToArray());
      }
    }

    public void SetColumnTypeOptions(Column column)
    {
      var enumColumn = column as EnumColumn;
      if (enumColumn != null)
      {
        enumColumn.DefaultValue = this.txtDefaultValue.Text;
        // GetEnumItems gives null when any line is malformed, and that null is stored as it is;
        // ValidateControls refuses exactly that case.
        enumColumn.EnumItems = this.GetEnumItems();
      }
    }

    public bool ValidateControls()
    {
      this.errorProvider.ClearErrors();

      List<EnumItem> items = this.GetEnumItems();
      // Null means a malformed line and an empty list means no lines at all; both get the same
      // message on the memo.
      if (items == null || items.Count == 0)
      {
        this.errorProvider.SetError(this.memoEnumItems, Resources.ErrorNoEnumValue);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Reads the value list from the memo; blank lines are skipped, and a line that is not
    /// "integer=description" gives null.
    /// </summary>
    private List<EnumItem> GetEnumItems()
    {
      var items = new List<EnumItem>();
      // Splitting on both '\r' and '\n' with RemoveEmptyEntries handles "\r\n" line ends without
      // producing empty items between them.
      foreach (string line in this.memoEnumItems.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
      {
        // A line of only spaces survives the split, so it is skipped here rather than failing the
        // parse.
        if (line.Trim() == string.Empty)
        {
          continue;
        }

        // Only the first '=' separates, so a description may hold more: "3=a=b" gives value 3 and
        // description "a=b".
        int separator = line.IndexOf('=');
        int value;
        // Both parts are trimmed, so " 5 = Locked " gives 5 and "Locked"; "x=Locked" or "5="
        // fails, and one bad line discards the whole list.
        if (separator < 0 || !int.TryParse(line.Substring(0, separator).Trim(), out value) || line.Substring(separator + 1).Trim() == string.Empty)
        {
          return null;
        }

        items.Add(new EnumItem { Value = value, Description = line.Substring(separator + 1).Trim() });
      }
      return items;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnumColumnControl));
      this.lblDefaultValue = new DevExpress.XtraEditors.LabelControl();
      this.txtDefaultValue = new DevExpress.XtraEditors.TextEdit();
      this.lblEnumItems = new DevExpress.XtraEditors.LabelControl();
      this.memoEnumItems = new DevExpress.XtraEditors.MemoEdit();
      this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.txtDefaultValue.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.memoEnumItems.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // lblDefaultValue
      // 
      resources.ApplyResources(this.lblDefaultValue, "lblDefaultValue");
      this.lblDefaultValue.Name = "lblDefaultValue";
      // 
      // txtDefaultValue
      // 
      resources.ApplyResources(this.txtDefaultValue, "txtDefaultValue");
      this.txtDefaultValue.Name = "txtDefaultValue";
      // 
      // lblEnumItems
      // 
      resources.ApplyResources(this.lblEnumItems, "lblEnumItems");
      this.lblEnumItems.Name = "lblEnumItems";
      // 
      // memoEnumItems
      // 
      resources.ApplyResources(this.memoEnumItems, "memoEnumItems");
      this.memoEnumItems.Name = "memoEnumItems";
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // EnumColumnControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.memoEnumItems);
      this.Controls.Add(this.lblEnumItems);
      this.Controls.Add(this.txtDefaultValue);
      this.Controls.Add(this.lblDefaultValue);
      this.Name = "EnumColumnControl";
      ((System.ComponentModel.ISupportInitialize)(this.txtDefaultValue.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.memoEnumItems.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
