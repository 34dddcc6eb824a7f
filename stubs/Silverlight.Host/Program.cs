// Stand-in for the Silverlight browser plug-in, doing its part and no more: it creates the entry
// point, raises Startup, then once a second advances the dispatcher by a second and prints the
// root visual's screen whenever it changed; after the given seconds (or on Ctrl+C) it raises Exit.
using System;
using System.Threading;
using System.Windows;

int seconds = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
bool stopped = false;
Console.CancelKeyPress += (sender, e) =>
{
    e.Cancel = true;
    stopped = true;
};

Application application = new SilverlightApplication1.App();
application.Start();
string shown = null;
for (int second = 0; ; second++)
{
    string screen = application.RootVisual.ToString();
    if (screen != shown)
    {
        Console.WriteLine("--- " + second + " s ---\n" + screen);
        shown = screen;
    }
    if (second == seconds || stopped)
    {
        break;
    }
    Thread.Sleep(1000);
    Deployment.Current.Dispatcher.Advance(TimeSpan.FromSeconds(1));
}
application.Stop();
