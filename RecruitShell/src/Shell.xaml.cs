/*
 * Main window shown by the Bootstrapper; its constructor only loads its XAML layout.
 */
using System.Windows;

namespace RecruitShell
{
    public partial class Shell : Window
    {
        public Shell()
        {
            InitializeComponent();
        }
    }
}
