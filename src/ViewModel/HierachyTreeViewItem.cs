/*
 * Represents one node of a hierarchy tree view with a name, item type, icon and parent link,
 * holding its child nodes in an observable collection created in the constructor. AddChildItem
 * sets the child's Parent and appends it. IsExpanded, IsSelected and TextForeground raise
 * property-change notifications for binding.
 */
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;
using EnumShare;
using imos.Base;

namespace ElementManagerControl.ViewModel
{
  public class HierachyTreeViewItem : ViewModelBase
  {
    #region - property section -

    public String Name { get; set; }
    public HierachyTreeViewItem Parent { get; set; }
    public SelectedObjItemType Type { get; set; }
    public ImageSource Icon { get; set; }

    private ObservableCollection<HierachyTreeViewItem> _children;
    private bool _isExpanded;
    private bool _isSelected;

    public bool IsExpanded
    {
      get
      {
        return this._isExpanded;
      }

      set
      {
        this.SetProperty(ref _isExpanded, value, () => this.IsExpanded);
      }
    }

    public bool IsSelected
    {
      get
      {
        return this._isSelected;
      }

      set
      {
        this.SetProperty(ref _isSelected, value, () => this.IsSelected);

      }
    }

    #endregion

    #region - Children -

    public ObservableCollection<HierachyTreeViewItem> Children
    {
      get
      {
        return _children;
      }

      // Replacing the collection raises no change notification, and the Parent of the new children
      // is not set.
      set
      {
        _children = value;
      }
    }

    public void AddChildItem(HierachyTreeViewItem childItem)
    {
      // The child is attached only when CheckBool returns true, and the message logged covers a
      // null child.
      if (imosLogging.CheckBool(childItem != null, CoderE.WPF_FRAMEWORK, SeverityE.ERROR, "HierachyTreeViewItem.AddChildItem(HierachyTreeViewItem): childItem == null"))
      {
        childItem.Parent = this;
        this.Children.Add(childItem);
      }
    }


    #endregion



    #region - constructor & destructor -

    public HierachyTreeViewItem()
    {
      this._children = new ObservableCollection<HierachyTreeViewItem>();
    }

    #endregion

    #region - TreeViewItemForeground -
    public bool _foreground;
    public bool TextForeground
    {
      get
      {
        return _foreground;
      }
      set
      {
        _foreground = value;

        // Notification is raised on every set, even when the value is unchanged.
        this.OnPropertyChanged("TextForeground");
      }

    }
    #endregion
  }
}
