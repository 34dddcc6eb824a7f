/*
 * A BaseItem that also holds its members in an observable collection, created empty by the
 * constructor so members can be added right away.
 */
using System.Collections.ObjectModel;

namespace SilverlightApplication1
{
    public class Family : BaseItem
    {
        private ObservableCollection<Member> _members;

        public Family()
        {
            this.Members = new ObservableCollection<Member>();
        }

        public ObservableCollection<Member> Members
        {
            get
            {
                return this._members;
            }
            // Replacing the collection raises no PropertyChanged, so existing bindings keep the
            // old one.
            set
            {
                this._members = value;
            }
        }
    }
}
