/*
 * Builds the sample tree data: constructing it yields a collection of two families, the first with
 * five members and the second with four, each item's flags set through object initializers after
 * the BaseItem constructor has run. MainPage builds a fresh instance on every fourth timer tick to
 * restore this starting state, undoing the additions, removals and renames made in between.
 */
using System.Collections.ObjectModel;

namespace SilverlightApplication1
{
    public class Families : ObservableCollection<Family>
    {
        public Families()
        {
            // first family
            Family family1 = new Family()
            {
                Name = "Simpsons",
                IsChecked = false,
                IsSelected = true,
                IsExpanded = true
            };

            Member member11 = new Member()
            {
                Name = "Homer",
                IsChecked = true,
                IsSelected = true
            };

            Member member12 = new Member()
            {
                Name = "Marge",
                IsChecked = false,
                IsSelected = false
            };

            Member member13 = new Member()
            {
                Name = "Bart",
                IsChecked = true,
                IsSelected = true
            };

            Member member14 = new Member()
            {
                Name = "Lisa",
                IsChecked = false,
                IsSelected = false
            };

            Member member15 = new Member()
            {
                Name = "Maggie",
                IsChecked = false,
                IsSelected = false
            };

            // Members are appended in creation order, so the tree lists them that way; here the
            // first and third members are the ones starting checked and selected.
            family1.Members.Add(member11);
            family1.Members.Add(member12);
            family1.Members.Add(member13);
            family1.Members.Add(member14);
            family1.Members.Add(member15);

            //second family
            Family family2 = new Family()
            {
                Name = "Flanders",
                IsChecked = false,
                IsSelected = false,
                IsExpanded = true
            };

            Member member21 = new Member()
            {
                Name = "Ned",
                IsChecked = true,
                IsSelected = true
            };

            Member member22 = new Member()
            {
                Name = "Maude",
                IsChecked = true,
                IsSelected = false
            };

            Member member23 = new Member()
            {
                Name = "Todd",
                IsChecked = false,
                IsSelected = true
            };

            Member member24 = new Member()
            {
                Name = "Rod",
                IsChecked = true,
                IsSelected = false
            };

            // In the second family the flags vary independently: the first member has both, the
            // second is only checked, the third only selected, the fourth only checked.
            family2.Members.Add(member21);
            family2.Members.Add(member22);
            family2.Members.Add(member23);
            family2.Members.Add(member24);

            //adding the families to the collection
            this.Add(family1);
            // Both families start expanded, but only the first is marked selected.
            this.Add(family2);
        }
    }
}
