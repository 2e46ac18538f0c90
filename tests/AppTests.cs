/*
 * Each test builds the application as the host would: Start creates an App, runs the dispatcher so
 * the queued startup work happens, and fetches both charts by name from the root page. Drag tests
 * call the manager's DragAndDrop and compare each chart's first series with the seed arrays; the
 * last test reads the error stream after a dispatched action throws.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Controls.DragDrop;
using Xunit;

namespace ChartDragDrop.Tests
{
    public class AppTests
    {
        private static readonly double[] Left = { 0, 3, 55, 21, 54, 34, 2, 84, 46, 33 };
        private static readonly double[] Right = { 39, 39, 85, 54, 91, 53, 51, 75, 90, 62 };

        private static (RadChart Left, RadChart Right) Start()
        {
            new App();
            Deployment.Current.Dispatcher.Run();
            var page = (Page)Application.Current.RootVisual;
            return ((RadChart)page.FindName("leftChart"), (RadChart)page.FindName("rightChart"));
        }

        private static IEnumerable<double> Values(RadChart chart) => chart.DefaultView.ChartArea.DataSeries[0].Select(p => p.YValue);

        private static Bar BarOf(RadChart chart, int index) => (Bar)((Series)chart.DefaultView.ChartArea.Children[0]).Children[index];

        [Fact]
        public void StartShowsTwoSeededCharts()
        {
            var (left, right) = Start();

            Assert.Equal(Left, Values(left));
            Assert.Equal(Right, Values(right));
        }

        [Fact]
        public void BarMovesToTheOtherChartAndBack()
        {
            var (left, right) = Start();

            RadDragAndDropManager.DragAndDrop(BarOf(left, 2), right);
            Assert.Equal(Right.Append(55), Values(right));

            RadDragAndDropManager.DragAndDrop(BarOf(right, 10), left);
            // Left holds 55 once, at index 2, so the expected order is 0 3 21 54 34 2 84 46 33 55:
            // the returned bar goes to the end.
            Assert.Equal(Left.Where(y => y != 55).Append(55), Values(left));
            Assert.Equal(Right, Values(right));
        }

        [Fact]
        public void BarDroppedOnItsOwnChartOrOnTheGridStays()
        {
            var (left, _) = Start();

            RadDragAndDropManager.DragAndDrop(BarOf(left, 0), left);
            RadDragAndDropManager.DragAndDrop(BarOf(left, 0), left.Parent);
            Assert.Equal(Left, Values(left));
        }

        [Fact]
        public void UnhandledErrorIsReportedToThePage()
        {
            Start();
            var console = new StringWriter();
            Console.SetError(console);

            Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("bar \"3\"\r\nis gone"));
            Deployment.Current.Dispatcher.Run();

            // In the expected text, double quotes become single quotes, the CR LF pair becomes an
            // escaped \n, and the stack trace follows three spaces after the message.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application bar '3'\\nis gone   at ", console.ToString());
        }
    }
}
