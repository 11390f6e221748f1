// 替身（stand-in）：GoldPrinter 报表打印组件的最小替代实现。
// 原组件不能从任何软件源取得；这里只有程序调用到的成员，用 System.Drawing.Printing 真实地
// 绘制：标题、带列名的表格（跨页时每页重印列名）、页脚，以及页面设置、打印预览和打印。
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace GoldPrinter
{
    /// <summary>
    /// 表格的合并方式；Colspan：各格文字全相同的一行合并成横跨整行的一格
    /// </summary>
    public enum GridMergeFlag
    {
        NONE,
        NoMerge,
        Colspan
    }

    /// <summary>
    /// 报表标题
    /// </summary>
    public class Title
    {
        public string Text = "";
    }

    /// <summary>
    /// 报表表体
    /// </summary>
    public class Body
    {
        /// <summary>
        /// DataTable，列名即表头
        /// </summary>
        public object DataSource;
        /// <summary>
        /// 每列一个字母：C 居中，L 靠左，R 靠右
        /// </summary>
        public string ColsAlignString = "";
        /// <summary>
        /// 为true时各列平分页宽，否则按 ColsWidth（超出页宽时按比例缩小）
        /// </summary>
        public bool IsAverageColsWidth = true;
        public int[] ColsWidth;
        public GridMergeFlag Merge = GridMergeFlag.NONE;
    }

    /// <summary>
    /// 打印组件：页面设置、打印预览、打印到默认打印机
    /// </summary>
    public class MisGoldPrinter
    {
        public Title Title = new Title();
        public Body Body = new Body();
        /// <summary>
        /// 印在每页底部的文字
        /// </summary>
        public string Footer = "";

        private PrintDocument printDocument = new PrintDocument();
        // 字体在整个打印过程中保留：页面输出前释放字体，打印出的页面上就没有文字
        private Font font = new Font(FontFamily.GenericSansSerif, 8F);
        private Font titleFont = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold);
        private int nextRow;
        private int pageNo;

        public MisGoldPrinter()
        {
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                throw new InvalidOperationException("未安装打印机。");
            }
            printDocument.BeginPrint += delegate(object sender, PrintEventArgs e)
            {
                nextRow = 0;
                pageNo = 0;
            };
            printDocument.PrintPage += new PrintPageEventHandler(PrintPage);
        }

        /// <summary>
        /// 页面设置，所选的纸张、方向和边距用于以后的预览和打印
        /// </summary>
        public void PageSetup()
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = printDocument;
                dialog.ShowDialog();
            }
        }

        public void Preview()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = printDocument;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.ShowDialog();
            }
        }

        public void Print()
        {
            // 打印预览换过文档的打印控制器，这里换回打印到打印机的；不带进度窗口，
            // 因为 Mono 的打印预览会沿用带进度窗口的控制器，那样预览时就打印了
            printDocument.PrintController = new StandardPrintController();
            printDocument.Print();
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            DataTable table = (DataTable)Body.DataSource;
            Graphics g = e.Graphics;
            // 以磅为单位绘制：libgdiplus 打印时文字的位置总按磅计，线条按页面单位计
            g.PageUnit = GraphicsUnit.Point;
            RectangleF bounds = new RectangleF(e.MarginBounds.X * 0.72F, e.MarginBounds.Y * 0.72F, e.MarginBounds.Width * 0.72F, e.MarginBounds.Height * 0.72F);
            pageNo++;

            float rowHeight = font.GetHeight(g) + 6;
            float y = bounds.Top;
            if (pageNo == 1)
            {
                float titleHeight = titleFont.GetHeight(g) + 10;
                DrawText(g, titleFont, Title.Text, new RectangleF(bounds.Left, y, bounds.Width, titleHeight), 'C');
                y += titleHeight;
            }

            float[] widths = GetColumnWidths(table.Columns.Count, bounds.Width);
            string[] cells = new string[table.Columns.Count];
            for (int c = 0; c < cells.Length; c++)
            {
                cells[c] = table.Columns[c].ColumnName;
            }
            DrawRow(g, cells, widths, bounds.Left, y, rowHeight, false);
            y += rowHeight;

            float bottom = bounds.Bottom - rowHeight;
            while (nextRow < table.Rows.Count && y + rowHeight <= bottom)
            {
                for (int c = 0; c < cells.Length; c++)
                {
                    cells[c] = table.Rows[nextRow][c].ToString();
                }
                DrawRow(g, cells, widths, bounds.Left, y, rowHeight, Body.Merge == GridMergeFlag.Colspan && Array.TrueForAll(cells, delegate(string s) { return s == cells[0]; }));
                y += rowHeight;
                nextRow++;
            }

            g.DrawString(Footer + "    第 " + pageNo + " 页", font, Brushes.Black, bounds.Left, bounds.Bottom - rowHeight + 4);
            e.HasMorePages = nextRow < table.Rows.Count;
        }

        private float[] GetColumnWidths(int count, float pageWidth)
        {
            float[] widths = new float[count];
            float total = 0;
            for (int c = 0; c < count; c++)
            {
                widths[c] = (Body.IsAverageColsWidth || Body.ColsWidth == null || c >= Body.ColsWidth.Length) ? pageWidth / count : Body.ColsWidth[c] * 0.72F;
                total += widths[c];
            }
            float scale = total > pageWidth ? pageWidth / total : 1;
            for (int c = 0; c < count; c++)
            {
                widths[c] *= scale;
            }
            return widths;
        }

        private void DrawRow(Graphics g, string[] cells, float[] widths, float x, float y, float height, bool merged)
        {
            if (merged)
            {
                float width = 0;
                foreach (float w in widths)
                {
                    width += w;
                }
                g.DrawRectangle(Pens.Black, x, y, width, height);
                DrawText(g, font, cells[0], new RectangleF(x, y, width, height), 'L');
                return;
            }
            for (int c = 0; c < cells.Length; c++)
            {
                g.DrawRectangle(Pens.Black, x, y, widths[c], height);
                DrawText(g, font, cells[c], new RectangleF(x, y, widths[c], height), c < Body.ColsAlignString.Length ? Body.ColsAlignString[c] : 'L');
                x += widths[c];
            }
        }

        /// <summary>
        /// 在格内按对齐方式写一行字。libgdiplus 打印时按矩形排版或剪裁的文字印不出来，
        /// 所以这里自己量宽度，从一点开始写。
        /// </summary>
        private void DrawText(Graphics g, Font font, string text, RectangleF rect, char align)
        {
            StringFormat format = StringFormat.GenericTypographic;
            SizeF size = g.MeasureString(text, font, PointF.Empty, format);
            float x = align == 'C' ? rect.X + (rect.Width - size.Width) / 2 : (align == 'R' ? rect.Right - size.Width - 1 : rect.X + 1);
            g.DrawString(text, font, Brushes.Black, x, rect.Y + (rect.Height - size.Height) / 2, format);
        }
    }
}
