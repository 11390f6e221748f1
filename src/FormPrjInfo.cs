/*
 * Dialog that edits the cover information held in Db's static fields. The constructor copies those
 * fields into eight text boxes and three check boxes. OK copies the values back, asks the project
 * form to write them, and retitles that form when the write succeeds. Cancel closes without
 * touching Db.
 */
using System;
using System.Windows.Forms;

namespace MyBuildingStat
{
    /// <summary>
    /// 修改工程信息（封面资料）：确定后写回Db和工程，取消则不改
    /// </summary>
    public class FormPrjInfo : Form
    {
        /// <summary>
        /// The position of each name is the index of its text box; the constructor and
        /// buttonOK_Click rely on this same order.
        /// </summary>
        private static readonly string[] textNames = new string[] { "工程编号", "工程名称", "建设单位", "编制单位", "编制人", "校对人", "审核人", "打印日期" };
        private static readonly string[] checkNames = new string[] { "打印编制人", "打印校对人", "打印审核人" };
        private TextBox[] textBoxes = new TextBox[textNames.Length];
        private CheckBox[] checkBoxes = new CheckBox[checkNames.Length];
        private Button buttonOK;
        private Button buttonCancel;
        private FormProject formProject;

        public FormPrjInfo(FormContainer parent, FormProject project)
        {
            InitializeComponent();
            this.Owner = parent;
            this.formProject = project;

            textBoxes[0].Text = Db.NameProjectNo;
            textBoxes[1].Text = Db.NameProject;
            textBoxes[2].Text = Db.NameConstructor;
            textBoxes[3].Text = Db.NameCompany;
            textBoxes[4].Text = Db.NameEditor;
            textBoxes[5].Text = Db.NameCollator;
            textBoxes[6].Text = Db.NameAssessor;
            textBoxes[7].Text = Db.StrDateToPrint;
            checkBoxes[0].Checked = Db.CheckedEditor;
            checkBoxes[1].Checked = Db.CheckedCollator;
            checkBoxes[2].Checked = Db.CheckedAssessor;
        }

        /// <summary>
        /// Controls are laid out in code. Row i sits near y = 12 + 27 * i, so with eight rows the
        /// check boxes land at y = 231, the buttons at y = 266, and the client area is 301 high.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            //每项一行：标签和文本框，然后是三个打印选项
            for (int i = 0; i < textNames.Length; i++)
            {
                Label label = new Label();
                label.Location = new System.Drawing.Point(12, 15 + 27 * i);
                label.Size = new System.Drawing.Size(70, 20);
                label.Text = textNames[i] + ":";
                this.Controls.Add(label);
                textBoxes[i] = new TextBox();
                textBoxes[i].Location = new System.Drawing.Point(85, 12 + 27 * i);
                textBoxes[i].Name = "textBox" + textNames[i];
                textBoxes[i].Size = new System.Drawing.Size(267, 21);
                this.Controls.Add(textBoxes[i]);
            }
            for (int i = 0; i < checkNames.Length; i++)
            {
                checkBoxes[i] = new CheckBox();
                checkBoxes[i].Location = new System.Drawing.Point(12 + 115 * i, 15 + 27 * textNames.Length);
                checkBoxes[i].Name = "checkBox" + checkNames[i];
                checkBoxes[i].Size = new System.Drawing.Size(110, 20);
                checkBoxes[i].Text = checkNames[i];
                this.Controls.Add(checkBoxes[i]);
            }
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(196, 50 + 27 * textNames.Length);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(277, 50 + 27 * textNames.Length);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // FormPrjInfo
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(364, 85 + 27 * textNames.Length);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrjInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "修改工程信息";
            this.ResumeLayout(false);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Db.NameProjectNo = textBoxes[0].Text;
            Db.NameProject = textBoxes[1].Text;
            Db.NameConstructor = textBoxes[2].Text;
            Db.NameCompany = textBoxes[3].Text;
            Db.NameEditor = textBoxes[4].Text;
            Db.NameCollator = textBoxes[5].Text;
            Db.NameAssessor = textBoxes[6].Text;
            Db.StrDateToPrint = textBoxes[7].Text;
            Db.CheckedEditor = checkBoxes[0].Checked;
            Db.CheckedCollator = checkBoxes[1].Checked;
            Db.CheckedAssessor = checkBoxes[2].Checked;
            // Db already holds the new values at this point, so a failed write only skips the
            // title change; the form closes in either case.
            if (formProject.WriteProjectInfo())
            {
                formProject.Text = "编辑工程: " + Db.NameProject + " " + Pub.GetFilenameFromPath(Db.FileProjectFullName);
            }
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
