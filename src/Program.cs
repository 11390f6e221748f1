/*
 * Starts the Windows Forms application. When Db.ReadConfigFile returns true, an existing file path
 * passed as the first argument goes into Db.FileProjectFullName, and then FormContainer runs.
 * Otherwise a message points the user to the help files. Any exception that escapes startup is
 * shown in a message box, with a printer hint for one specific type initializer failure.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace MyBuildingStat
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                if (Db.ReadConfigFile())
                {
                    if (args.Length > 0)
                    {
                        string strFileName = args[0];
                        FileInfo fileInfoTmp = new FileInfo(strFileName);
                        // A path to a file that does not exist is ignored, and startup continues
                        // without it.
                        if (fileInfoTmp.Exists)
                        {
                            Db.FileProjectFullName = strFileName;
                        }
                    }

                    Application.EnableVisualStyles();
                    // Both calls have to come before the first form is created.
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new FormContainer());
                }
                else
                {
                    MessageBox.Show("“SelbeNex”系统必要文件不完整或设置错误，请检查“说明.txt”和“" +  Db.FileHelp + "”。", "提示");

                    Application.Exit();
                }


            }
            catch (TypeInitializationException typeEx) 
            {
                // Type initializer failures are told apart only by the exact text of the inner
                // exception message, so only this message shows the printer hint.
                if (typeEx.InnerException.Message == "未安装打印机。") 
                {
                    MessageBox.Show("系统未安装打印机！可以安装网络打印机或Office的虚拟打印机等。", "提示");
                }
                else 
                {
                    MessageBox.Show(typeEx.Message);
                }
            }
            catch (Exception ex) 
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
