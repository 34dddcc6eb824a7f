using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using Xunit;

// The runtime's stand-in keeps the current application and its dispatcher in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SilverlightApplication1.Tests
{
    public class PageTests
    {
        /// <summary>
        /// Two expanded families as the stub writes them: "[x] " for a checked member, four spaces
        /// a level, and " *" after a selected one.
        /// </summary>
        private const string Tree = "[ ] Simpsons *\n    [x] Homer *\n    [ ] Marge\n    [x] Bart *\n    [ ] Lisa\n    [ ] Maggie\n"
            + "[ ] Flanders\n    [x] Ned *\n    [x] Maude\n    [ ] Todd *\n    [x] Rod\n";

        /// <summary>
        /// The tests expect the text that reaches standard error through HtmlPage.Window.Eval to
        /// begin with this.
        /// </summary>
        private const string Report = "throw new Error(\"Unhandled Error in Silverlight Application ";

        private static MainPage Start()
        {
            App app = new App();
            app.Start();
            return Assert.IsType<MainPage>(app.RootVisual);
        }

        private static string Tick(MainPage page, int ticks)
        {
            Deployment.Current.Dispatcher.Advance(TimeSpan.FromSeconds(5));
            // The count covers the whole log since Start, so a third Tick passes 3.
            Assert.Equal(ticks, page.Log.Items.Count(line => ((string)line).EndsWith("] Refreshing...")));
            return page.treeView1.ToString();
        }

        [Fact]
        public void StartShowsBothFamilies()
        {
            Assert.Equal(Tree, Start().ToString());
        }

        [Fact]
        public void CycleAddsRemovesModifiesAndStartsAfresh()
        {
            MainPage page = Start();
            // The first step appends a Wiggum family with three members.
            Assert.Equal(Tree + "[x] Wiggum\n    [x] Clancy\n    [ ] Sarah\n    [ ] Ralph *\n", Tick(page, 1));
            Assert.DoesNotContain("Flanders", Tick(page, 2));
            string tree = Tick(page, 3);
            // Split gives one more piece than there are matches, so 6 pieces mean 5 names carry "
            // modified".
            Assert.Equal(5, tree.Split(" modified").Length - 1);
            Assert.Contains("[x] Homer modified *\n", tree);
            Assert.Equal(Tree, Tick(page, 4));
        }

        [Fact]
        public void RemoveStepWithoutFlandersChangesNothing()
        {
            MainPage page = Start();
            Tick(page, 1);
            Families families = (Families)page.treeView1.ItemsSource;
            // With Flanders gone before the remove step, that step must leave the tree as it was.
            families.Remove(families.First(family => family.Name == "Flanders"));
            string tree = page.treeView1.ToString();
            Assert.Equal(tree, Tick(page, 2));
        }

        [Fact]
        public void PropertyChangedIsRaisedOnceWithTheNameForARealChange()
        {
            Member member = new Member();
            List<string> raised = new List<string>();
            member.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            // The second pass sets the same values, so each name is expected once.
            for (int i = 0; i < 2; i++)
            {
                member.Name = "Homer";
                member.IsChecked = true;
                member.IsSelected = true;
                member.IsExpanded = true;
            }
            Assert.Equal(new[] { "Name", "IsChecked", "IsSelected", "IsExpanded" }, raised);
        }

        [Fact]
        public void CheckStateConverterMapsBothWays()
        {
            CheckStateConverter converter = new CheckStateConverter();
            Assert.Equal(ToggleState.On, converter.Convert(true, null, null, null));
            Assert.Equal(ToggleState.Off, converter.Convert(false, null, null, null));
            Assert.Equal(true, converter.ConvertBack(ToggleState.On, null, null, null));
            Assert.Equal(false, converter.ConvertBack(ToggleState.Off, null, null, null));
            // Indeterminate maps back to false, like Off.
            Assert.Equal(false, converter.ConvertBack(ToggleState.Indeterminate, null, null, null));
        }

        [Fact]
        public void UnhandledErrorsAreReportedToThePageAndTheProgramGoesOn()
        {
            StringWriter error = new StringWriter();
            Console.SetError(error);
            MainPage page = Start();
            // The test only passes if the app's UnhandledException handler marks the error
            // handled, since the stub dispatcher rethrows otherwise; the second Tick shows
            // refreshing goes on.
            page.treeView1.ItemsSource = new List<Family>();
            Tick(page, 1);
            Tick(page, 2);
            Assert.StartsWith(Report + new NullReferenceException().Message, error.ToString());
            Deployment.Current.Dispatcher.BeginInvoke(() => throw new Exception("a \"b\"\r\nc"));
            Deployment.Current.Dispatcher.Advance(TimeSpan.Zero);
            // The message a "b" CRLF c is expected as a 'b', then a backslash and n, then c.
            Assert.Contains(Report + "a 'b'\\nc", error.ToString());
        }
    }
}
