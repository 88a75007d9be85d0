using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity.Debug;
using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace MiniDtu_Pro.Tool
{
    /********界面工具类********/
    class UIUtil
    {
        /// <summary>
        /// Queues one line for the debug log; any thread may call it. debugRecordShowM shows the
        /// queued lines on the UI thread.
        /// </summary>
        public static void AddDebugText(string str, SolidColorBrush solidColorBrush)
        {
            DebugRecord record = new DebugRecord();
            record.str = str;
            record.solidColorBrush = solidColorBrush;
            UtilParam.ringBufferDebugRecord.Enqueue(record);
        }

        /// <summary>
        /// Appends the text as one paragraph in the given colour; the log trimming removes whole
        /// paragraphs from the front. Runs on the UI thread.
        /// </summary>
        public static void AppendColoredText(RichTextBox richTextBox, string str, SolidColorBrush solidColorBrush)
        {
            Paragraph paragraph = new Paragraph(new Run(str));
            paragraph.Foreground = solidColorBrush;
            paragraph.Margin = new System.Windows.Thickness(0);
            richTextBox.Document.Blocks.Add(paragraph);
        }

        /// <summary>
        /// Writes one log line to the open record file. Returns true when saving failed or the
        /// file reached MaxcntDebugRec lines, so the caller stops saving.
        /// </summary>
        public static bool WriteDebugRecToFile(string str)
        {
            try
            {
                UtilParam.sr.WriteLine(str);
                UtilParam.sr.Flush();
                UtilParam.cntDebugRec++;
                if (UtilParam.cntDebugRec >= UtilParam.MaxcntDebugRec)
                {
                    UtilParam.cntDebugRec = 0;
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }
    }
}
