// Stand-in for the chart and drag-and-drop controls that Page.cs imports. Nothing is drawn.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Controls.DragDrop;

namespace Telerik.Windows
{
    public class RoutedEvent
    {
    }

    public static class EventManager
    {
        internal static readonly List<(object Owner, RoutedEvent Event, Delegate Handler)> Handlers = new();

        public static void RegisterClassHandler(Type classType, RoutedEvent routedEvent, Delegate handler) => Handlers.Add((classType, routedEvent, handler));
    }
}

namespace Telerik.Windows.Controls
{
    public class RadChart : ContentControl
    {
        public RadChart() => this.Content = this.DefaultView.ChartArea;

        public ChartDefaultView DefaultView { get; } = new();
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public class ChartDefaultView
    {
        public ChartArea ChartArea { get; } = new();
    }

    public class ChartArea : Panel
    {
        public ChartArea() => this.DataSeries.CollectionChanged += (sender, e) => this.Children.Add(new Series((DataSeries)e.NewItems[0]));

        public ObservableCollection<DataSeries> DataSeries { get; } = new();

        public AxisX AxisX { get; } = new();

        public bool EnableAnimations { get; set; }
    }

    public class AxisX
    {
        public bool AutoRange { get; set; } = true;

        /// <summary>
        /// AddRange ignores its arguments in this stub, while RadChart's AddRange sets the axis to
        /// that minimum, maximum and step.
        /// </summary>
        public void AddRange(double min, double max, double step)
        {
        }
    }

    public class DataSeries : ObservableCollection<DataPoint>
    {
        public BarSeriesDefinition Definition { get; set; }
    }

    public class BarSeriesDefinition
    {
        public Style ItemStyle { get; set; }
    }

    public class DataPoint
    {
        public DataPoint(double yValue) => this.YValue = yValue;

        public double YValue { get; }
    }

    public class BaseChartItem : FrameworkElement
    {
        public DataPoint DataPoint { get; internal set; }
    }

    public class Bar : BaseChartItem
    {
    }

    // One Bar per point, laid out again whenever the DataSeries changes.
    public class Series : Panel
    {
        internal Series(DataSeries data)
        {
            NotifyCollectionChangedEventHandler layout = (sender, e) =>
            {
                this.Children.Clear();
                foreach (var point in data)
                {
                    this.Children.Add(new Bar { DataPoint = point, Style = data.Definition.ItemStyle });
                }
            };
            data.CollectionChanged += layout;
            layout(null, null);
        }
    }
}

namespace Telerik.Windows.Controls.DragDrop
{
    public enum DragStatus
    {
        DragQuery,
        DropQuery,
        DragComplete,
        DropComplete,
    }

    public class DragVisualCue : ContentControl
    {
    }

    public class DragDropOptions
    {
        public object Payload { get; set; }

        public DragStatus Status { get; internal set; }

        public FrameworkElement Destination { get; internal set; }

        public object DragCue { get; set; }

        public object ArrowCue { get; set; }
    }

    public class DragDropEventArgs : EventArgs
    {
        public DragDropOptions Options { get; internal set; }

        public object OriginalSource { get; internal set; }
    }

    public class DragDropQueryEventArgs : DragDropEventArgs
    {
        public bool QueryResult { get; set; }
    }

    public static class RadDragAndDropManager
    {
        public static readonly DependencyProperty AllowDragProperty = new(), AllowDropProperty = new();
        public static readonly RoutedEvent DragQueryEvent = new(), DropQueryEvent = new(), DragInfoEvent = new(), DropInfoEvent = new();

        public static double DragStartThreshold { get; set; }

        public static void SetAllowDrop(DependencyObject element, bool value) => element.SetValue(AllowDropProperty, value);

        public static void AddDragQueryHandler(DependencyObject element, EventHandler<DragDropQueryEventArgs> handler) => EventManager.Handlers.Add((element, DragQueryEvent, handler));

        public static void AddDropQueryHandler(DependencyObject element, EventHandler<DragDropQueryEventArgs> handler) => EventManager.Handlers.Add((element, DropQueryEvent, handler));

        public static void AddDragInfoHandler(DependencyObject element, EventHandler<DragDropEventArgs> handler) => EventManager.Handlers.Add((element, DragInfoEvent, handler));

        public static void AddDropInfoHandler(DependencyObject element, EventHandler<DragDropEventArgs> handler) => EventManager.Handlers.Add((element, DropInfoEvent, handler));

        public static DragVisualCue GenerateVisualCue(FrameworkElement source) => new();

        public static ContentControl GenerateArrowCue() => new();

        // The host's part, as there is no mouse: a press on source and a release over target.
        public static void DragAndDrop(FrameworkElement source, FrameworkElement target)
        {
            var destination = target;
            while (destination != null && !Convert.ToBoolean(destination.GetValue(AllowDropProperty)))
            {
                destination = destination.Parent;
            }

            var options = new DragDropOptions { Destination = destination };
            if (destination != null && Convert.ToBoolean(source.GetValue(AllowDragProperty))
                && Raise(source, DragQueryEvent, options, DragStatus.DragQuery) && Raise(destination, DropQueryEvent, options, DragStatus.DropQuery))
            {
                // After the two queries, only the Complete statuses are raised here; Telerik's
                // manager also raises DragInfo and DropInfo while the drag goes on, with statuses
                // such as DragInProgress and DropPossible.
                Raise(destination, DropInfoEvent, options, DragStatus.DropComplete);
                Raise(source, DragInfoEvent, options, DragStatus.DragComplete);
            }
        }

        // Bubbles up through Parent: on each element, its types' class handlers, then its own.
        private static bool Raise(FrameworkElement source, RoutedEvent routedEvent, DragDropOptions options, DragStatus status)
        {
            options.Status = status;
            var e = new DragDropQueryEventArgs { Options = options, OriginalSource = source };
            for (var element = source; element != null; element = element.Parent)
            {
                var handlers = EventManager.Handlers.Where(h => h.Event == routedEvent && (h.Owner == element || h.Owner is Type type && type.IsInstanceOfType(element)));
                foreach (var handler in handlers.OrderBy(h => h.Owner == element).ToList())
                {
                    ((dynamic)handler.Handler)(element, e);
                }
            }

            return e.QueryResult;
        }
    }
}
