/*
 * Every five seconds logs a line and runs the next step of a four-tick cycle on the tree's data:
 * add a family, remove one, rename one family's members, then swap in fresh sample data. The step
 * counter is the only state kept between ticks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SilverlightApplication1
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            this.InitializeComponent();

            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(5);
            timer.Tick += this.Timer_Tick;
            timer.Start();
        }

        /// <summary>
        /// Ticks one to three run Refresh1 to Refresh3 and raise it to 4; tick four takes the reset
        /// branch and sets it back to 1.
        /// </summary>
        private int currentRefresh = 1;

        private void Timer_Tick(object sender, EventArgs e)
        {
            string logMessage = string.Format("[{0}] Refreshing...", DateTime.Now.ToLongTimeString());
            this.Log.Items.Add(logMessage);

            // Null if ItemsSource holds another type; steps one to three dereference it, so it
            // must be an ObservableCollection<Family>.
            var families = this.treeView1.ItemsSource as System.Collections.ObjectModel.ObservableCollection<Family>;
            if (this.currentRefresh == 1)
            {
                this.Refresh1(families);
                this.currentRefresh++;
            }
            else if (this.currentRefresh == 2)
            {
                this.Refresh2(families);
                this.currentRefresh++;
            }
            else if (this.currentRefresh == 3)
            {
                this.Refresh3(families);
                this.currentRefresh++;
            }
            else
            {
                // A new instance, so the tree drops everything the earlier steps added, removed or
                // renamed.
                this.treeView1.ItemsSource = new Families();
                this.currentRefresh = 1;
            }
        }

        private void Refresh3(System.Collections.ObjectModel.ObservableCollection<Family> families)
        {
            foreach (var family in families)
            {
                if (family.Name == "Simpsons")
                {
                    foreach (var member in family.Members)
                    {
                        // Name's setter raises PropertyChanged, so rows update in place; since a
                        // new collection arrives each cycle, the suffix is added only once.
                        member.Name += " modified";
                    }
                    break;
                }
            }
        }

        private void Refresh2(System.Collections.ObjectModel.ObservableCollection<Family> families)
        {
            foreach (var family in families)
            {
                if (family.Name == "Flanders")
                {
                    families.Remove(family);
                    // Removing from the collection invalidates the foreach enumerator, so the loop
                    // must stop right away or the next step would throw.
                    break;
                }
            }
        }

        private void Refresh1(System.Collections.ObjectModel.ObservableCollection<Family> families)
        {
            Family family1 = new Family()
            {
                Name = "Wiggum",
                IsChecked = true,
                IsSelected = false,
                IsExpanded = true
            };

            Member member11 = new Member()
            {
                Name = "Clancy",
                IsChecked = true,
                IsSelected = false
            };

            Member member12 = new Member()
            {
                Name = "Sarah",
                IsChecked = false,
                IsSelected = false
            };

            Member member13 = new Member()
            {
                Name = "Ralph",
                IsChecked = false,
                IsSelected = true
            };

            family1.Members.Add(member11);
            family1.Members.Add(member12);
            family1.Members.Add(member13);

            families.Add(family1);
        }
    }
}
