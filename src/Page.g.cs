// What Silverlight's markup compiler would generate from Page.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace ChartDragDrop
{
    public partial class Page : UserControl
    {
        internal Grid LayoutRoot;
        internal RadChart leftChart;
        internal RadChart rightChart;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/ChartDragDrop;component/Page.xaml", UriKind.Relative));
            this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
            this.leftChart = (RadChart)this.FindName("leftChart");
            this.rightChart = (RadChart)this.FindName("rightChart");
        }
    }
}
