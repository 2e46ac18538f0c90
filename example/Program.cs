// The browser plug-in's part: starts the application and plays one drag.
#:project ../src/ChartDragDrop.csproj
#:property PublishAot=false
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Telerik.Windows.Controls.DragDrop;

// Run performs the Startup work that the App constructor queued on the dispatcher, so RootVisual
// is read only after it.
new ChartDragDrop.App();
Deployment.Current.Dispatcher.Run();
var page = (FrameworkElement)Application.Current.RootVisual;
var charts = new[] { "leftChart", "rightChart" }.Select(name => (RadChart)page.FindName(name)).ToArray();
Print();
// Drags the first bar of the left chart onto the right chart; the second Print shows the result,
// with the left values on the first line and the right values on the second.
RadDragAndDropManager.DragAndDrop(((Series)charts[0].DefaultView.ChartArea.Children[0]).Children[0] as Bar, charts[1]);
Print();

void Print() => Console.WriteLine(string.Join("\n", charts.Select(c => string.Join(" ", c.DefaultView.ChartArea.DataSeries[0].Select(p => p.YValue)))));
