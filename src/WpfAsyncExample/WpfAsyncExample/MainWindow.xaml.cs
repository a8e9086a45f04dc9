/*
 * Counts 0 to 9 on a background task while the window stays responsive. The start handler creates
 * a cancellation source that the cancel handler signals, then awaits CountUp, which posts each
 * value, or "Cancelled", to the UI thread for ReportResults.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace WpfAsyncExample
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        CancellationTokenSource canceler;

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Stays null until Start is first clicked, so clicking Cancel before then does
            // nothing.
            if (canceler != null)
                canceler.Cancel();
        }

        private async void buttonStart_Click(object sender, RoutedEventArgs e)
        {
            buttonStart.IsEnabled = false; // Prevent reentrancy.
            textBox1.Cursor = this.Cursor = Cursors.Wait;
            canceler = new CancellationTokenSource();

            buttonCancel.IsEnabled = true;
            // Resumes on the UI thread after the await, so the control and cursor updates below
            // can run.
            await Task.Factory.StartNew(() => CountUp(canceler.Token));
            buttonCancel.IsEnabled = false;

            textBox1.Cursor = this.Cursor = Cursors.Arrow;
            buttonStart.IsEnabled = true;
        }
        private void ReportResults(string s)
        {
            textBox1.AppendText(s);
            textBox1.AppendText("\n");
            textBox1.ScrollToEnd();
        }

        private void CountUp(CancellationToken token)
        {
            for (int i = 0; i < 10; i++)
            {
                // Checked only between steps, so a cancel takes effect once the current busy loop
                // ends.
                if (token.IsCancellationRequested)
                {
                    Dispatcher.InvokeAsync(() => ReportResults("Cancelled"));
                    return;
                }
                // Copies i so each queued callback reports its own step rather than a later value.
                int current = i;
                Dispatcher.InvokeAsync(() => ReportResults(current.ToString()));
                for (int j = 0; j < 120000000; j++)
                {
                }

            }
        }
    }
}
