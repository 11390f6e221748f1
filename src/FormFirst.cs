/*
 * Welcome window shown over a given owner form. It builds the product name from the passed prefix
 * and, during construction, calls Db.CheckIsRegistered to choose between the registered message
 * and the trial-limits message.
 */
using System;
using System.Windows.Forms;

namespace MyBuildingStat
{
    /// <summary>
    /// 启动时显示在主窗口上的窗口：产品名称，以及本软件已注册还是试用版
    /// </summary>
    public class FormFirst : Form
    {
        private Label labelName;
        private Label labelState;
        private Button buttonClose;

        public FormFirst(Form owner, string strName)
        {
            InitializeComponent();
            this.Owner = owner;
            this.labelName.Text = strName + " 源泉面积统计";
            if (Db.CheckIsRegistered())
            {
                this.labelState.Text = "本软件已注册。";
            }
            else
            {
                // This form only states the trial limits to the user.
                this.labelState.Text = "试用版：只能输出[建筑面积]少于15,000平米的工程，不能输出到Excel和csv文件。";
            }
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.labelState = new Label();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font(this.Font.FontFamily, 14F, System.Drawing.FontStyle.Bold);
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(360, 30);
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelState
            // 
            this.labelState.Location = new System.Drawing.Point(12, 55);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(360, 40);
            this.labelState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(155, 105);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.Text = "关闭";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // FormFirst
            // 
            this.ClientSize = new System.Drawing.Size(384, 140);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFirst";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "欢迎";
            this.ResumeLayout(false);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
