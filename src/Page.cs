/*
 * Builds two bar charts that each start with ten random values and lets the user drag a bar from
 * one chart onto the other. A static class handler on every Series puts the bar's data point into
 * the drag payload. The instance handlers then allow the drag and set its visual cues, accept only
 * data-point payloads at the target, and add the point to the destination's first series. Once the
 * drag completes, they remove it from the source's first series. A bar dropped back onto its own
 * chart is neither duplicated nor removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Controls.DragDrop;

namespace ChartDragDrop
{
    public partial class Page : UserControl
    {
        public Page()
        {
            // Required to initialize variables
            InitializeComponent();
            // A zero threshold lets a drag begin with no minimum pointer movement.
            RadDragAndDropManager.DragStartThreshold = 0;

            // The fixed seed gives the same bar values on every run. Both charts draw from this
            // one generator, so the right chart's values continue the sequence after the left
            // chart's ten.
            Random random = new Random(123132);

            DataSeries ds = new DataSeries();
            ds.Definition = new BarSeriesDefinition { ItemStyle = this.Resources["BarItemsStyle"] as Style };
            foreach (var i in Enumerable.Range(1, 10))
            {
                // Next(100) yields values from 0 to 99.
                ds.Add(new DataPoint(random.Next(100)));
            }

            this.leftChart.DefaultView.ChartArea.DataSeries.Add(ds);
            this.leftChart.DefaultView.ChartArea.AxisX.AutoRange = false;
            // The axis is fixed at 1 to 20 in steps of 1 instead of following the data, so it does
            // not rescale as bars move between charts.
            this.leftChart.DefaultView.ChartArea.AxisX.AddRange(1, 20, 1);
            leftChart.DefaultView.ChartArea.EnableAnimations = false;

            var ds1 = new DataSeries();
            ds1.Definition = new BarSeriesDefinition { ItemStyle = this.Resources["BarItemsStyle"] as Style };

            foreach (var i in Enumerable.Range(1, 10))
            {
                ds1.Add(new DataPoint(random.Next(100)));
            }

            this.rightChart.DefaultView.ChartArea.DataSeries.Add(ds1);
            this.rightChart.DefaultView.ChartArea.AxisX.AutoRange = false;
            this.rightChart.DefaultView.ChartArea.AxisX.AddRange(1, 20, 1);
            rightChart.DefaultView.ChartArea.EnableAnimations = false;

            // Each chart is both a source and a target; a bar dropped back onto its own chart stays.
            RadDragAndDropManager.AddDragQueryHandler(leftChart, this.OnDragQuery);
            RadDragAndDropManager.AddDragInfoHandler(leftChart, this.OnDragInfo);
            RadDragAndDropManager.AddDragQueryHandler(rightChart, this.OnDragQuery);
            RadDragAndDropManager.AddDragInfoHandler(rightChart, this.OnDragInfo);
            RadDragAndDropManager.AddDropQueryHandler(rightChart, this.OnDropQuery);
            RadDragAndDropManager.AddDropInfoHandler(rightChart, this.OnDropInfo);
            RadDragAndDropManager.AddDropQueryHandler(leftChart, this.OnDropQuery);
            RadDragAndDropManager.AddDropInfoHandler(leftChart, this.OnDropInfo);
        }

        private void OnDropQuery(object sender, DragDropQueryEventArgs e)
        {
            // The payload is a DataPoint only when OnSeriesDragQuery filled it from a chart item,
            // so other drags are refused here.
            e.QueryResult = e.Options.Payload is DataPoint;
        }

        /// <summary>
        /// Runs on the source chart once the drag completes, and removes the point only if it was
        /// dropped on another chart and this chart's first series holds it.
        /// </summary>
        private void OnDragInfo(object sender, DragDropEventArgs e)
        {
            if (e.Options.Status == DragStatus.DragComplete)
            {
                var chart = sender as RadChart;
                var dataPoint = e.Options.Payload as DataPoint;

                if (chart != null && chart != e.Options.Destination)
                {
                    if (chart.DefaultView.ChartArea.DataSeries[0].Contains(dataPoint))
                    {
                        chart.DefaultView.ChartArea.DataSeries[0].Remove(dataPoint);
                    }
                }
            }
        }

        private void OnDropInfo(object sender, DragDropEventArgs e)
        {
            if (e.Options.Status == DragStatus.DropComplete)
            {
                var chart = e.Options.Destination as RadChart;
                var dataPoint = e.Options.Payload as DataPoint;

                if (chart != null)
                {
                    // When a bar is dropped on its own chart, OnDragInfo leaves it in place, and
                    // this check keeps it from being added a second time.
                    if (!chart.DefaultView.ChartArea.DataSeries[0].Contains(dataPoint))
                    {
                        chart.DefaultView.ChartArea.DataSeries[0].Add(dataPoint);
                    }
                }
            }
        }

        static Page()
        {
            // The static constructor registers this handler once for the Series type. It therefore
            // runs for bars in either chart, not just in one instance.
            Telerik.Windows.EventManager.RegisterClassHandler(typeof(Series), RadDragAndDropManager.DragQueryEvent, new EventHandler<DragDropQueryEventArgs>(Page.OnSeriesDragQuery));
        }

        static void OnSeriesDragQuery(object sender, DragDropQueryEventArgs e)
        {
            if (e.Options.Payload == null)
            {
                // The payload is filled only when it is empty, so a payload that is already set is
                // kept. It takes the data point of the chart item under the pointer.
                e.Options.Payload = (e.OriginalSource as BaseChartItem).DataPoint;
            }
        }

        private void OnDragQuery(object sender, DragDropQueryEventArgs e)
        {
            // Any drag from either chart is allowed. The cues are built only at the DragQuery
            // stage, and the cue shows a fixed "DataPoint" label.
            e.QueryResult = true;
            if (e.Options.Status == DragStatus.DragQuery)
            {
                DragVisualCue cue = RadDragAndDropManager.GenerateVisualCue(null);
                cue.Content = "DataPoint";
                e.Options.DragCue = cue;
                e.Options.ArrowCue = RadDragAndDropManager.GenerateArrowCue();
            }
        }
    }
}
