/*
 * Small static helpers for the forms: lenient number parsing, a yes/no warning prompt, and pulling
 * the extension or file name out of paths that use either slash.
 */
using System;
using System.Windows.Forms;

namespace MyBuildingStat
{
    /// <summary>
    /// 公用函数
    /// </summary>
    public class Pub
    {
        /// <summary>
        /// 文字转为数值，不能转换的按0计
        /// </summary>
        public static double GetValForceStrTo(string str)
        {
            double val;
            // Null, empty or malformed text gives 0, so a 0 result does not separate a real zero
            // from bad input.
            if (double.TryParse(str, out val))
            {
                return val;
            }
            return 0;
        }

        /// <summary>
        /// 询问是否继续，选“是”返回true
        /// </summary>
        public static bool IsWarningYesNo(string str)
        {
            return MessageBox.Show(str, "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        /// <summary>
        /// 取最后一个“.”之后的扩展名（不含“.”），文件路径和文件对话框的过滤串都适用
        /// </summary>
        public static string GetFileExtnameFromPath(string strPath)
        {
            int i = strPath.LastIndexOf('.');
            // A dot before the last separator belongs to a folder: C:\a.b\f gives "", while
            // C:\a.b\f.txt gives "txt".
            if (i < 0 || i < strPath.LastIndexOfAny(new char[] { '\\', '/' }))
            {
                return "";
            }
            return strPath.Substring(i + 1);
        }

        /// <summary>
        /// 取路径中的文件名
        /// </summary>
        public static string GetFilenameFromPath(string strPath)
        {
            // With no separator, LastIndexOfAny gives -1 and the whole string is returned; a
            // trailing separator gives "".
            return strPath.Substring(strPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }
    }
}
