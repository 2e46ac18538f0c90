// What Silverlight's markup compiler would generate from App.xaml.
using System;
using System.Windows;

namespace ChartDragDrop
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/ChartDragDrop;component/App.xaml", UriKind.Relative));
        }
    }
}
