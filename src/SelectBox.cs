/*
 * Modal picker over an ArrayList. ShowSelectBox builds the dialog, preselects the first item, and
 * returns the chosen item's ToString, or null when the dialog is cancelled or closed.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace MyBuildingStat
{
    /// <summary>
    /// 从列表中选择一项的对话框
    /// </summary>
    public class SelectBox : Form
    {
        private ListBox listBoxItems;
        private Button buttonOK;
        private Button buttonCancel;

        private SelectBox(string strTitle, ArrayList items)
        {
            InitializeComponent();
            this.Text = strTitle;
            foreach (object item in items)
            {
                listBoxItems.Items.Add(item);
            }
            // With an empty list nothing is selected, so OK does nothing and only Cancel or
            // closing ends the dialog.
            if (listBoxItems.Items.Count > 0)
            {
                listBoxItems.SelectedIndex = 0;
            }
        }

        private void InitializeComponent()
        {
            this.listBoxItems = new ListBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // listBoxItems
            // 
            this.listBoxItems.Location = new System.Drawing.Point(12, 12);
            this.listBoxItems.Name = "listBoxItems";
            this.listBoxItems.Size = new System.Drawing.Size(260, 160);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(116, 184);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(197, 184);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            // 
            // SelectBox
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 219);
            this.Controls.Add(this.listBoxItems);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectBox";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Without a selection DialogResult stays unset and the dialog stays open, so
            // ShowSelectBox only sees OK when SelectedItem is non-null.
            if (listBoxItems.SelectedItem != null)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 显示选择框，返回选中的一项，取消时返回null
        /// </summary>
        public static string ShowSelectBox(string strTitle, ArrayList items)
        {
            using (SelectBox selectBox = new SelectBox(strTitle, items))
            {
                if (selectBox.ShowDialog() == DialogResult.OK)
                {
                    // The selection is read before the using block disposes the form.
                    return selectBox.listBoxItems.SelectedItem.ToString();
                }
            }
            return null;
        }
    }
}
