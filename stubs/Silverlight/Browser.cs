// Stand-in for the Silverlight runtime's HTML bridge, System.Windows.Browser. The page's script
// engine is not rebuilt: Eval writes the script to standard error, where the page's console would
// show the error that it throws.
namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public void Eval(string code)
        {
            Console.Error.WriteLine(code);
        }
    }
}
