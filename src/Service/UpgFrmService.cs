/*
 * Declares an internal service class that has only an empty constructor and no state or behaviour.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Frm;
using MiniDtu_Pro.Tool;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;

namespace MiniDtu_Pro.Service
{
    internal class UpgFrmService
    {
        public UpgFrmService()
        {
        }
    }
}
