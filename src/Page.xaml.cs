using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.DragDrop;

namespace ChartDragDrop
{
    public partial class Page : UserControl
    {

    }
}
