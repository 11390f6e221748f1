using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace MyBuildingStat.Tests
{
    /// <summary>
    /// 在一个 STA 线程上驱动程序的窗口；弹出的模态对话框按测试排好的应答依次处理，
    /// 没有应答的一律取消。消息框的文字和对话框的标题都记入 Log。
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Lets Get and Call reach private fields and methods of the program's forms.
        /// </summary>
        public const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public static readonly List<string> Log = new List<string>();
        static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// Dialogs already answered, so later ticks skip them until they close.
        /// </summary>
        static readonly HashSet<Form> handled = new HashSet<Form>();
        public static string Dir;

        static Ui()
        {
            // 测试宿主的 AppDomain 目录不以分隔符结尾；程序本身运行时是以分隔符结尾的
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", All).GetValue(AppDomain.CurrentDomain);
            if (!setup.ApplicationBase.EndsWith("/"))
            {
                setup.ApplicationBase += "/";
            }
            // Read after the fix above. The program joins this path directly with file names, for
            // example when copying the template project.
            Db.PathMyBuildingStat = AppDomain.CurrentDomain.BaseDirectory;
        }

        static Control dispatcher;

        /// <summary>
        /// 所有测试共用一个界面线程：程序的静态对象（如打印组件）里的窗口只能在创建它的线程上用
        /// </summary>
        static void StartUiThread()
        {
            // Run must not BeginInvoke before the dispatcher control exists.
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(delegate ()
            {
                dispatcher = new Control();
                dispatcher.CreateControl();
                // The timer lives on the UI thread, so it keeps ticking inside a modal dialog's
                // message loop; that is how dialogs get answered.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += OnTick;
                timer.Start();
                ready.Set();
                // Program.Main 的 Application.Exit 会结束这个消息循环，结束后再开始
                while (true)
                {
                    Application.Run();
                }
            });
            // A background thread lets the test host exit while the loop still runs.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }

        public static void Run(Action body)
        {
            if (dispatcher == null)
            {
                StartUiThread();
            }
            Exception error = null;
            Log.Clear();
            answers.Clear();
            // A new directory per Run keeps temp files of different tests apart.
            Dir = Path.Combine(Path.GetTempPath(), "mbs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            // Cleared so that Start without a project file opens none.
            Db.FileProjectFullName = "";
            Db.FileProjectTemp = "";
            Db.ReadConfigFile();
            ManualResetEvent done = new ManualResetEvent(false);
            dispatcher.BeginInvoke((Action)delegate ()
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    CloseAll();
                    done.Set();
                }
            });
            // A dialog nobody answers would hang the test; two minutes is the cap.
            if (!done.WaitOne(TimeSpan.FromMinutes(2)))
            {
                throw new TimeoutException("界面测试超时");
            }
            if (error != null)
            {
                // Methods invoked through reflection wrap exceptions in TargetInvocationException.
                // The inner one is rethrown with its stack trace kept.
                ExceptionDispatchInfo.Capture(error is TargetInvocationException ? error.InnerException : error).Throw();
            }
        }

        static void OnTick(object sender, EventArgs e)
        {
            handled.RemoveWhere(f => f.IsDisposed || !f.Visible);
            // 打印时的进度窗口不去动它
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => !f.IsDisposed && f.Modal && f.Visible && !handled.Contains(f) && f.GetType().Name != "PrintingDialog");
            if (dialog == null)
            {
                return;
            }
            handled.Add(dialog);
            // Message boxes carry their text in msgbox_text. Other dialogs are logged by title, or
            // by type name when the title is empty.
            FieldInfo text = dialog.GetType().GetField("msgbox_text", All);
            Log.Add(text != null ? (string)text.GetValue(dialog) : (dialog.Text != "" ? dialog.Text : dialog.GetType().Name));
            Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : Cancel;
            // Deferred so the answer runs inside the dialog's own loop, after this tick returns.
            dialog.BeginInvoke((Action)(() => answer(dialog)));
        }

        static void CloseAll()
        {
            Db.FileProjectFullName = "";
            // 隐藏着的窗口和打印进度窗口由它们的主人重复使用，不去释放
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name != "PrintingDialog").ToList())
            {
                form.Dispose();
            }
            // Removes the temporary copy the program made of the project file.
            if (Db.FileProjectTemp != "" && System.IO.File.Exists(Db.FileProjectTemp))
            {
                System.IO.File.Delete(Db.FileProjectTemp);
            }
            Db.FileProjectTemp = "";
        }

        /// <summary>
        /// 排好此后弹出的对话框的应答
        /// </summary>
        public static void Answer(params Action<Form>[] list)
        {
            foreach (Action<Form> answer in list)
            {
                answers.Enqueue(answer);
            }
        }

        public static int Pending { get { return answers.Count; } }

        public static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;
        public static readonly Action<Form> No = f => f.DialogResult = DialogResult.No;
        public static readonly Action<Form> OK = f => f.DialogResult = DialogResult.OK;
        public static readonly Action<Form> Cancel = f => f.DialogResult = DialogResult.Cancel;

        /// <summary>
        /// 在文件对话框中填入文件名并按“打开”或“保存”
        /// </summary>
        public static Action<Form> Pick(string path)
        {
            return f =>
            {
                // The editable combo box is the file name field. The button captions match the
                // English UI.
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        /// <summary>
        /// 让窗口处理完排队的消息
        /// </summary>
        public static void Pump()
        {
            // Five rounds of DoEvents 10 ms apart, about 50 ms in total.
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, All).Invoke(o, args);
        }

        /// <summary>
        /// 按下窗口中的按钮或菜单项
        /// </summary>
        public static void Click(object o, string name)
        {
            object item = Get<object>(o, name);
            if (item is Button)
            {
                ((Button)item).PerformClick();
            }
            else
            {
                ((ToolStripItem)item).PerformClick();
            }
            Pump();
        }

        /// <summary>
        /// 调用菜单项或按钮的 Click 事件处理方法（菜单项被禁用时用它）
        /// </summary>
        public static void Handler(object o, string name)
        {
            // The form itself is passed as the sender.
            Call(o, name, o, EventArgs.Empty);
            Pump();
        }

        /// <summary>
        /// 启动主窗口，有工程文件时像 Program.Main 那样先设好再显示
        /// </summary>
        public static FormContainer Start(string projectFile = null)
        {
            if (projectFile != null)
            {
                // Set before the form is built, because the window loads the project while being
                // set up.
                Db.FileProjectFullName = projectFile;
            }
            FormContainer main = new FormContainer();
            main.Show();
            Pump();
            return main;
        }

        public static string Temp(string name)
        {
            return Path.Combine(Dir, name);
        }

        /// <summary>
        /// 读工程文件的一个表
        /// </summary>
        public static DataTable Read(string file, string sql)
        {
            using (SqliteConnection conn = new SqliteConnection(Db.GetPrjConnStr(file)))
            {
                DataTable dt = new DataTable();
                // The adapter opens and closes the connection itself.
                new SqliteDataAdapter(sql, conn).Fill(dt);
                return dt;
            }
        }
    }
}
