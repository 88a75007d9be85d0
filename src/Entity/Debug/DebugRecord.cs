/*
 * One debug line: its text and the brush it is drawn with.
 */
using System;
using System.Windows.Media;


namespace MiniDtu_Pro.Entity.Debug
{
    class DebugRecord
    {
        public String str;
        public SolidColorBrush solidColorBrush;
    }
}
