/*
 * Shared base for tree items: a name plus checked, selected and expanded flags, whose setters
 * raise PropertyChanged only when the value really changes, so bound controls follow data changes.
 */
using System;
using System.ComponentModel;

namespace SilverlightApplication1
{
    public class BaseItem : INotifyPropertyChanged
    {
        private string name;

        private bool isChecked;

        private bool isSelected;

        private bool isExpanded;

        /// <summary>
        /// This runs the setters, but nothing can have subscribed yet, so no events fire; the three
        /// flags already default to false, so only Name actually changes here.
        /// </summary>
        public BaseItem()
        {
            this.Name = "New Name";
            this.IsChecked = false;
            this.IsSelected = false;
            this.IsExpanded = false;
        }

        #region Events
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnNotifyPropertyChanged(String propertyName)
        {
            // Skipped when nobody is subscribed; the string passed must match a property name
            // exactly or bindings on that property will not refresh.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #endregion

        public bool IsExpanded
        {
            set
            {
                // Equal assignments are ignored, so writing the same value raises no event; the
                // other three setters follow the same rule.
                if (this.isExpanded != value)
                {
                    this.isExpanded = value;
                    this.OnNotifyPropertyChanged("IsExpanded");
                }
            }
            get
            {
                return this.isExpanded;
            }
        }

        public bool IsChecked
        {
            set
            {
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnNotifyPropertyChanged("IsChecked");
                }
            }
            get
            {
                return this.isChecked;
            }
        }

        public bool IsSelected
        {
            set
            {
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.OnNotifyPropertyChanged("IsSelected");
                }
            }
            get
            {
                return this.isSelected;
            }
        }

        public string Name
        {
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    this.OnNotifyPropertyChanged("Name");
                }
            }

            get
            {
                return this.name;
            }
        }
    }
}
