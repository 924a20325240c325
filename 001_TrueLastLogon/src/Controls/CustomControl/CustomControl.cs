/*
 * Extends a DevExpress combo box so its item list can hold group header rows that cannot be
 * selected. RepositoryItemComboBoxEdit.AddItemsGroup puts a GroupItem ahead of a run of ordinary
 * items. CustComboBoxEdit swaps in CustPopupListBoxForm, which paints each GroupItem as a skinned
 * header and ignores clicks and selection on it. Both static constructors register the editor
 * name, so either type can be created first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

/*A custom combo box editor that can hold group items and draws them differently.
*/

namespace TrueLastLogon.Controls.CustomControl {
    /// <summary>
    /// Marker placed in the combo's Items list; the popup goes by its type, not its value, to treat
    /// a row as a header.
    /// </summary>
    public class GroupItem {
        // group item
        readonly string _itemCaption;
        public string ItemCaption { get { return _itemCaption; } }
        public GroupItem(string itemCaption) {
            _itemCaption = itemCaption;
        }
        /// <summary>
        /// Returns no text, so the header caption appears only through the popup's own painting of
        /// ItemCaption.
        /// </summary>
        public override string ToString() { return ""; }
    }


    [DesignerCategory("")]
    public sealed class CustPopupListBoxForm : PopupListBoxForm {
        public CustPopupListBoxForm(ComboBoxEdit ownerEdit) : base(ownerEdit) {
            ListBox.DrawItem += ListBox_DrawItem;
            ListBox.MouseUp += ListBox_MouseUp;
        }
        /// <summary>
        /// IndexFromPoint finds the row under the pointer; marking the mouse-up as handled on a
        /// header row keeps the base popup from acting on that click.
        /// </summary>
        void ListBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            int index = ListBox.IndexFromPoint(e.Location);
            if (ListBox.GetItem(index) is GroupItem) DXMouseEventArgs.GetMouseArgs(e).Handled = true;
        }
        void ListBox_DrawItem(object sender, ListBoxDrawItemEventArgs e) {
            if (e.Item is GroupItem) {
                DrawGroupItem(e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Paints the row with the current skin's column-header look, using the row's appearance
        /// and cache, with the caption centered both ways.
        /// </summary>
        void DrawGroupItem(ListBoxDrawItemEventArgs e) {
            var skinPainter = new SkinHeaderObjectPainter(ListBox.LookAndFeel);
            var groupItemInfo = new HeaderObjectInfoArgs();
            groupItemInfo.Appearance.Assign(e.Appearance);
            groupItemInfo.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            groupItemInfo.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            groupItemInfo.Bounds = e.Bounds;
            groupItemInfo.Cache = e.Cache;
            groupItemInfo.Caption = ((GroupItem)e.Item).ItemCaption;

            // Shrinks the caption area by one pixel on each side: a row at (0,0) sized 120x20 gets
            // a caption rectangle at (1,1) sized 118x18.
            Rectangle r = e.Bounds;
            r.Inflate(-1, -1);

            groupItemInfo.CaptionRect = r;
            skinPainter.DrawObject(groupItemInfo);
        }
        /// <summary>
        /// Returns early when the new selection is a header, so moving onto one never reaches the
        /// normal selection handling.
        /// </summary>
        protected override void OnListBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (ListBox.SelectedItem is GroupItem) return;
            base.OnListBox_SelectedIndexChanged(sender, e);
        }
    }


    [UserRepositoryItem("Register")]
    public class RepositoryItemComboBoxEdit : RepositoryItemComboBox {
        internal const string EditorName = "CustComboBoxEdit";
        static RepositoryItemComboBoxEdit() {
            Register();
        }
        public static void Register() {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(CustComboBoxEdit),
                typeof(RepositoryItemComboBoxEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true, null));
        }

        public override string EditorTypeName { get { return EditorName; } }

        /// <summary>
        /// Adds the header first and then the items, so each group's items follow its header; a
        /// second call appends a new group at the end.
        /// </summary>
        public void AddItemsGroup(string groupName, object[] items) {
            Items.Add(new GroupItem(groupName));
            Items.AddRange(items);
        }
    }


    [DesignerCategory("")]
    public class CustComboBoxEdit : ComboBoxEdit {
        static CustComboBoxEdit() {
            RepositoryItemComboBoxEdit.Register();
        }
        public override string EditorTypeName { get { return RepositoryItemComboBoxEdit.EditorName; } }
        /// <summary>
        /// Hides the base Properties with the typed repository item; the as-cast yields null if the
        /// base holds another repository type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemComboBoxEdit Properties { get { return base.Properties as RepositoryItemComboBoxEdit; } }

        protected override PopupBaseForm CreatePopupForm() {
            return new CustPopupListBoxForm(this);
        }
    }
}
