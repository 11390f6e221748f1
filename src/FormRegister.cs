/*
 * Registration dialog whose label reflects Db.IsRegistered. The register button saves the trimmed
 * code under the RegisterCode config key, calls Db.CheckIsRegistered, reports the result and
 * refreshes the label.
 */
using System;
using System.Windows.Forms;

namespace MyBuildingStat
{
    /// <summary>
    /// 软件注册：输入注册码，存入设置文件后重新检查注册状态
    /// </summary>
    public class FormRegister : Form
    {
        private Label labelState;
        private Label labelCode;
        private TextBox textBoxCode;
        private Button buttonRegister;
        private Button buttonClose;

        public FormRegister(Form owner, string strTitle)
        {
            InitializeComponent();
            this.Owner = owner;
            this.Text = strTitle;
            ShowState();
        }

        private void ShowState()
        {
            this.labelState.Text = Db.IsRegistered ? "本软件已注册。" : "本软件是试用版，尚未注册。";
        }

        private void InitializeComponent()
        {
            this.labelState = new Label();
            this.labelCode = new Label();
            this.textBoxCode = new TextBox();
            this.buttonRegister = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // labelState
            // 
            this.labelState.Location = new System.Drawing.Point(12, 15);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(340, 20);
            // 
            // labelCode
            // 
            this.labelCode.Location = new System.Drawing.Point(12, 48);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(60, 20);
            this.labelCode.Text = "注册码:";
            // 
            // textBoxCode
            // 
            this.textBoxCode.Location = new System.Drawing.Point(75, 45);
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.Size = new System.Drawing.Size(277, 21);
            // 
            // buttonRegister
            // 
            this.buttonRegister.Location = new System.Drawing.Point(196, 80);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(75, 23);
            this.buttonRegister.Text = "注册";
            this.buttonRegister.Click += new EventHandler(this.buttonRegister_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(277, 80);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.Text = "关闭";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // FormRegister
            // 
            this.ClientSize = new System.Drawing.Size(364, 115);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.labelCode);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.buttonRegister);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRegister";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input is refused before anything is saved.
            if (this.textBoxCode.Text.Trim() == "")
            {
                MessageBox.Show("请输入注册码！", "提示");
                return;
            }
            // The code is saved before the check runs, so it stays in the config file whether or
            // not the check passes.
            new ConfigClass(Db.FileConfig).SaveConfig("RegisterCode", this.textBoxCode.Text.Trim());
            if (Db.CheckIsRegistered())
            {
                MessageBox.Show("注册成功！", "提示");
            }
            else
            {
                MessageBox.Show("注册码无效，本软件仍是试用版。", "提示");
            }
            ShowState();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
