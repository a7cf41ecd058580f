/*
 * Code-behind for a WPF user control that switches a multi-pane grid layout between five modes and
 * exposes its content slots, captions and commands as dependency properties. When the integer
 * properties StateEM or ButtonsVisibility change, their callbacks store the value as an enum in
 * _state or _stateBtns and re-apply the visibility of lists, splitters and buttons. Column widths
 * and row heights are kept as GridLengthConverter strings in the object returned by
 * SplitterValuesDictionary.GetSplitterValues(). On Loaded, loadSplitterCfg copies those strings
 * into the grid and sets userControlLoaded; after that, size changes of the variables grid write
 * the current sizes back for the current mode. While loaded, the control listens on the message
 * broker for folder tree layout update messages, which move two column widths by 5 units,
 * alternately up and down, and re-apply the layout on the dispatcher.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.View;
using imos.Base;
using imos.MVVMHelper;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using WPFFramework.Services.Message;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for ElementManagerView.xaml
    /// </summary>
    public partial class ElementManagerView : UserControl
    {
        /// <summary>
        /// Last pane reported by the docking control's ActivePaneChanged event; radPane_MouseLeave
        /// compares it against radPane and only acts when that pane is the active one.
        /// </summary>
        private RadPane newRad;

        /// <summary>
        /// Mode for the button row, reached by casting the int in ButtonsVisibility.
        /// FavouriteAndVariableHidden is 0 here but 3 in States, so the same number means different
        /// modes in the two properties.
        /// </summary>
        public enum ButtonsState
        {
            FavouriteAndVariableHidden = 0,
            VariableHidden = 1,
            Normal = 2
        }

        /// <summary>
        /// Set only by OnButtonsVisibilityCallBack; until that runs it keeps the default 0, which
        /// is FavouriteAndVariableHidden.
        /// </summary>
        private ButtonsState _stateBtns;

        /// <summary>
        /// Layout mode, reached by casting the int in StateEM. These numbers also decide which
        /// splitter values GridSizeChanged saves and loadSplitterCfg restores, so renumbering
        /// changes what a bound integer selects.
        /// </summary>
        public enum States
        { 
            FavouriteHidden = 0,
            VariableHidden=1,
            Normal = 2,
            FavouriteAndVariableHidden = 3,
            SearchListActive = 4
        }

        /// <summary>
        /// Defaults to 0 (FavouriteHidden), the same as StateEM's default. WPF raises the change
        /// callback only on a real change, so an initial StateEM of 0 never calls chageGridUI;
        /// loadSplitterCfg applies the layout instead.
        /// </summary>
        private States _state;

        /// <summary>
        /// The broker is resolved before InitializeComponent. If the field ends up null, Loaded and
        /// Unloaded skip the message subscription and the control simply never reacts to layout
        /// update messages.
        /// </summary>
        public ElementManagerView()
        {
            ServiceLocator.TryResolve<IMessageBroker>(out _messageBroker);
            InitializeComponent();
        }

        /// <summary>
        /// The content slots below have a null default and no change callback, so assigning them
        /// runs no code in this class.
        /// </summary>
        public static readonly DependencyProperty DataGridContentProperty =
         DependencyProperty.Register("DataGridContent", typeof(Object), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty DataGridHeaderContentProperty =
          DependencyProperty.Register("DataGridHeaderContent", typeof(Object), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty VariableListContentProperty =
         DependencyProperty.Register("VariableListContent", typeof(Object), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty SearchListContentProperty =
         DependencyProperty.Register("SearchListContent", typeof(Object), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty FavouriteListContentProperty =
         DependencyProperty.Register("FavouriteListContent", typeof(Object), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty TreeViewContentProperty =
         DependencyProperty.Register("TreeViewContent", typeof(Object), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty SearchContentProperty =
        DependencyProperty.Register("SearchContent", typeof(Object), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty HierarchyTreeContentProperty =
        DependencyProperty.Register("HierarchyTreeContent", typeof(Object), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty HistoryContentProperty =
        DependencyProperty.Register("HistoryContent", typeof(Object), typeof(ElementManagerView), new PropertyMetadata(null));

        /// <summary>
        /// Caption strings with a null default and no change callback; this class never reads them.
        /// </summary>
        public static readonly DependencyProperty TreeViewTextProperty =
        DependencyProperty.Register("TreeViewText", typeof(string), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty HierarchyTextProperty =
        DependencyProperty.Register("HierarchyText", typeof(string), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty SearchListTextProperty =
        DependencyProperty.Register("SearchListText", typeof(string), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty FavouriteListTextProperty =
        DependencyProperty.Register("FavouriteListText", typeof(string), typeof(ElementManagerView), new PropertyMetadata(null));

        public static readonly DependencyProperty VariableListTextProperty =
        DependencyProperty.Register("VariableListText", typeof(string), typeof(ElementManagerView), new PropertyMetadata(null));

        /// <summary>
        /// Typed as int with no default in the metadata, so WPF uses 0. Any int is accepted; a
        /// value outside 0..4 matches no case in the layout switches and leaves the grid as it was.
        /// </summary>
        public static readonly DependencyProperty StateEMProperty =
        DependencyProperty.Register("StateEM", typeof(int), typeof(ElementManagerView), new PropertyMetadata(new PropertyChangedCallback(OnStateEMCallBack)));

        /// <summary>
        /// Same pattern as StateEM, but mapped onto ButtonsState. Values outside 0..2 match no case
        /// in changeButtonsVisibility, so the buttons keep their current visibility.
        /// </summary>
        public static readonly DependencyProperty ButtonsVisibilityProperty =
        DependencyProperty.Register("ButtonsVisibility", typeof(int), typeof(ElementManagerView), new PropertyMetadata(new PropertyChangedCallback(OnButtonsVisibilityCallBack)));

        /// <summary>
        /// Command slots with a null default; nothing in this class invokes them.
        /// </summary>
        public static DependencyProperty ExpandCommandProperty =
        DependencyProperty.Register("ExpandCommand", typeof(ICommand), typeof(ElementManagerView), new PropertyMetadata(null));

        public static DependencyProperty VariableCommandProperty =
        DependencyProperty.Register("VariableCommand", typeof(ICommand), typeof(ElementManagerView), new PropertyMetadata(null));

        public static DependencyProperty FavouriteCommandProperty =
        DependencyProperty.Register("FavouriteCommand", typeof(ICommand), typeof(ElementManagerView), new PropertyMetadata(null));

        /// <summary>
        /// The default is double.NaN, not 0; nothing in this class reads or writes this value.
        /// </summary>
        public static readonly DependencyProperty HierarchySplitContainerWidthProperty =
        DependencyProperty.Register("HierarchySplitContainerWidth", typeof(double), typeof(ElementManagerView), new PropertyMetadata(double.NaN));

        /// <summary>
        /// Default is false. The CLR wrapper below adds debug logging but no other behaviour.
        /// </summary>
        public static readonly DependencyProperty PinnedStatusProperty =
         DependencyProperty.Register("PinnedStatus", typeof(bool), typeof(ElementManagerView), new PropertyMetadata(false));

        /// <summary>
        /// Used only to add and remove the layout update receiver in Loaded and Unloaded; null
        /// means no subscription.
        /// </summary>
        private IMessageBroker _messageBroker;

        public object DataGridContent
        {
            get { return (object)GetValue(DataGridContentProperty); }
            set { SetValue(DataGridContentProperty, value); }
        }

        public object DataGridHeaderContent
        {
            get { return (object)GetValue(DataGridHeaderContentProperty); }
            set { SetValue(DataGridHeaderContentProperty, value); }
        }

        public object VariableListContent
        {
            get { return (object)GetValue(VariableListContentProperty); }
            set { SetValue(VariableListContentProperty, value); }
        }

        public object SearchListContent
        {
            get { return (object)GetValue(SearchListContentProperty); }
            set { SetValue(SearchListContentProperty, value); }
        }

        public object FavouriteListContent
        {
            get { return (object)GetValue(FavouriteListContentProperty); }
            set { SetValue(FavouriteListContentProperty, value); }
        }

        public  object TreeViewContent
        {
            get { return (object)GetValue(TreeViewContentProperty); }
            set { SetValue(TreeViewContentProperty, value); }
        }

        public object SearchContent
        {
            get { return (object)GetValue(SearchContentProperty); }
            set { SetValue(SearchContentProperty, value); }
        }

        public object HierarchyTreeContent
        {
            get { return (object)GetValue(HierarchyTreeContentProperty); }
            set { SetValue(HierarchyTreeContentProperty, value); }
        }

        public object HistoryContent
        {
            get { return (object)GetValue(HistoryContentProperty); }
            set { SetValue(HistoryContentProperty, value); }
        }

        public string TreeViewText
        {
            get { return (string)GetValue(TreeViewTextProperty); }
            set { SetValue(TreeViewTextProperty, value); }
        }

        public string HierarchyText
        {
            get { return (string)GetValue(HierarchyTextProperty); }
            set { SetValue(HierarchyTextProperty, value); }
        }

        public string SearchListText
        {
            get { return (string)GetValue(SearchListTextProperty); }
            set { SetValue(SearchListTextProperty, value); }
        }

        public string  FavouriteListText
        {
            get { return (string)GetValue(FavouriteListTextProperty); }
            set { SetValue(FavouriteListTextProperty, value); }
        }

        public string VariableListText
        {
            get { return (string)GetValue(VariableListTextProperty); }
            set { SetValue(VariableListTextProperty, value); }
        }

        public int StateEM
        {
            get { return (int)GetValue(StateEMProperty); }
            set { SetValue(StateEMProperty, value);}
        }

        /// <summary>
        /// The new value arrives as a boxed int, and unboxing it straight to States works because
        /// the enum's underlying type is int. _state must be assigned before chageGridUI runs,
        /// because that method switches on the field. InitializeComponent has already run in the
        /// constructor, so the named grid parts exist even if this fires before Loaded.
        /// </summary>
        private static void OnStateEMCallBack(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ElementManagerView elementManagerView = sender as ElementManagerView;
            if (elementManagerView != null)
            {
                elementManagerView._state = (States)e.NewValue;
                elementManagerView.chageGridUI();
            }
        }

        public int ButtonsVisibility
        {
            get { return (int)GetValue(ButtonsVisibilityProperty); }
            set { SetValue(ButtonsVisibilityProperty, value); }
        }

        /// <summary>
        /// The int is unboxed to ButtonsState and stored before changeButtonsVisibility reads it.
        /// chageGridUI also calls changeButtonsVisibility, so later layout changes reapply this
        /// value.
        /// </summary>
        private static void OnButtonsVisibilityCallBack(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ElementManagerView elementManagerView = sender as ElementManagerView;
            if (elementManagerView != null)
            {
                elementManagerView._stateBtns = (ButtonsState)e.NewValue;
                elementManagerView.changeButtonsVisibility();
            }
        }

        public ICommand ExpandCommand
        {
            get { return (ICommand)GetValue(ExpandCommandProperty); }
            set { SetValue(ExpandCommandProperty, value); }
        }

        public ICommand VariableCommand
        {
            get { return (ICommand)GetValue(VariableCommandProperty); }
            set { SetValue(VariableCommandProperty, value); }
        }

        public ICommand FavouriteCommand
        {
            get { return (ICommand)GetValue(FavouriteCommandProperty); }
            set { SetValue(FavouriteCommandProperty, value); }
        }

        public double HierarchySplitContainerWidth
        {
          get { return (double)GetValue(HierarchySplitContainerWidthProperty); }
          set { SetValue(HierarchySplitContainerWidthProperty, value); }
        }

        /// <summary>
        /// WPF bindings and XAML set dependency properties through SetValue directly, so these log
        /// lines appear only when code goes through this wrapper.
        /// </summary>
        public bool PinnedStatus
        {
            get
            {
                imosLogging.Log(CoderE.SJK, SeverityE.Debug, "ElementManagerView.PinnedStatus.get");
                return (bool)GetValue(PinnedStatusProperty);
            }
            set
            {
                imosLogging.Log(CoderE.SJK, SeverityE.Debug, "ElementManagerView.PinnedStatus.set");
                SetValue(PinnedStatusProperty, value);
            }
        }

        /// <summary>
        /// Tracks only the newest pane; e.NewPane can be null when no pane is active, and then the
        /// MouseLeave check below is false.
        /// </summary>
        private void RadDocking_ActivePaneChanged(object sender, ActivePangeChangedEventArgs e)
        {
            newRad = e.NewPane;
        }

        /// <summary>
        /// Acts only when the mouse leaves radPane while it is the active, unpinned pane.
        /// </summary>
        private void radPane_MouseLeave(object sender, MouseEventArgs e)
        {
            if (newRad == radPane && !radPane.IsPinned)
            {
                // Setting IsPinned to true and straight back to false runs the pane through one
                // pin and unpin transition. The final value is unchanged (false), so the order of
                // the two assignments matters.
                radPane.IsPinned = true;
                radPane.IsPinned = false;
            }
        }

        /// <summary>
        /// Every size change of the variables grid stores the current sizes; GridSizeChanged itself
        /// ignores events that arrive before loading finishes.
        /// </summary>
        private void VariablesGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            GridSizeChanged();
        }

        /// <summary>
        /// Reacts to the broker message without reading its contents. It takes the tree view and
        /// content column widths, adds _widthShift to the number in each, and queues the new
        /// strings into the splitter dictionary followed by a layout refresh.
        /// </summary>
        private void UpdateLayoutMessage(IFolderTreeViewUpdateLayoutMessage message)
        {


            // GridLengthConverter.ConvertToString yields text such as "2*" for star widths, "200"
            // for pixel widths and "Auto" for automatic widths.
            GridLengthConverter converter = new GridLengthConverter();
            string strWidth = converter.ConvertToString(TreeViewContentColum.Width);

            // Inserting '#' before the star and splitting on '#' separates the number from the
            // unit. For example, "2*" becomes "2#*" and then ["2", "*"], while "200" stays as
            // ["200"]. A bare "*" yields only ["*"], which does not parse, so it is skipped.
            strWidth = strWidth.Replace("*", "#*");
            string[] strArray = strWidth.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (strArray.Length > 0)
            {
                // The MaxValue start is overwritten by TryParse; the value is used only when
                // parsing succeeds. "Auto" fails to parse, so this column is left alone.
                double number = Double.MaxValue;
                if (Double.TryParse(strArray[0], out number))
                {
                    // The shift alternates on each message. Math.Sign(0) is 0, so the first
                    // message takes the else branch and uses +5; after that it flips between -5
                    // and +5.
                    int sign = Math.Sign(_widthShift);
                    if (sign == 1)
                    {
                        _widthShift = -5d;
                    }
                    else
                    {
                        _widthShift = 5d;
                    }
                    // Clamped at 1 so the width never drops to zero or below. Tracing "2*" on the
                    // first message: 2 + 5 = 7, and joining the parts gives "7*". On the next
                    // message the shift is -5, giving "2*" again.
                    strArray[0] = Math.Max(number + _widthShift, 1d).ToString();
                    strWidth = String.Join("", strArray);

                    // The string is passed as the Action's argument, so the deferred call uses the
                    // width computed now. Running at Render priority lets the current layout pass
                    // finish before the dictionary is changed and chageGridUI re-applies it to
                    // grid column 1.
                    Dispatcher.BeginInvoke(new Action<string>((columnWidth) =>
                    {
                        ISplitterValuesDictionary value = SplitterValuesDictionary.GetSplitterValues();
                        if (value != null)
                        {
                            value.ContainerView_TreeViewContentColum = columnWidth;
                            chageGridUI();
                        }
                    }), DispatcherPriority.Render, strWidth);
                }
            }

            // Reuses _widthShift without toggling it, so both columns move in the same direction.
            // If the tree view width did not parse, this column uses the shift from the previous
            // message, which is 0 before any toggle has happened.
            strWidth = converter.ConvertToString(ContentColumn.Width);

            strWidth = strWidth.Replace("*", "#*");
            strArray = strWidth.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            if (strArray.Length > 0)
            {
                double number = Double.MaxValue;

                if (Double.TryParse(strArray[0], out number))
                {
                    strArray[0] = Math.Max(number + _widthShift, 1d).ToString();
                    strWidth = String.Join("", strArray);
                    // Stores the value under ContainerView_ContentColumn, which chageGridUI
                    // applies to gridContent column 1 in every mode except SearchListActive.
                    Dispatcher.BeginInvoke(new Action<string>((columnWidth) =>
                    {
                        ISplitterValuesDictionary value = SplitterValuesDictionary.GetSplitterValues();
                        if (value != null)
                        {
                            value.ContainerView_ContentColumn = columnWidth;
                            chageGridUI();
                        }
                    }), DispatcherPriority.Render, strWidth);
                }
            }

        }

        /// <summary>
        /// Saves the live row and column sizes as converter strings into the splitter dictionary.
        /// Only the sizes that loadSplitterCfg restores for the current _state are written.
        /// </summary>
        private void GridSizeChanged()
        {
            // Before loadSplitterCfg finishes, size changes from the first layout passes would
            // overwrite the stored values with the initial sizes, so they are ignored.
            if (userControlLoaded)
            {

                // All six strings are computed every time, but each mode writes only some of them.
                GridLengthConverter converter = new GridLengthConverter();
                string containerView_TreeContentColumn = converter.ConvertToString(TreeContentColumn.Width);
                string containerView_ContentColumn = converter.ConvertToString(ContentColumn.Width);
                string containerView_VariableContentHeight = converter.ConvertToString(VariableContentHeight.Height);
                string containerView_FavouriteContentHeight = converter.ConvertToString(FavouriteContentHeight.Height);
                string containerView_VarFavContentColumn = converter.ConvertToString(VarFavContentColumn.Width);
                string containerView_TreeViewContentColum = converter.ConvertToString(TreeViewContentColum.Width);

                // If no dictionary is available, the sizes are simply not stored.
                ISplitterValuesDictionary vDatenstzs = SplitterValuesDictionary.GetSplitterValues();
                if (vDatenstzs != null)
                {
                    // Both hidden-list modes save the four column widths. Normal also saves the
                    // two row heights. FavouriteAndVariableHidden and SearchListActive save only
                    // the tree and content columns, because in those modes chageGridUI fixes or
                    // skips the other sizes.
                    switch (_state)
                    {
                        case States.FavouriteHidden:
                            vDatenstzs.ContainerView_TreeContentColumn = containerView_TreeContentColumn;
                            vDatenstzs.ContainerView_ContentColumn = containerView_ContentColumn;
                            vDatenstzs.ContainerView_VarFavContentColumn = containerView_VarFavContentColumn;
                            vDatenstzs.ContainerView_TreeViewContentColum = containerView_TreeViewContentColum;
                            break;
                        case States.VariableHidden:
                            vDatenstzs.ContainerView_TreeContentColumn = containerView_TreeContentColumn;
                            vDatenstzs.ContainerView_ContentColumn = containerView_ContentColumn;
                            vDatenstzs.ContainerView_VarFavContentColumn = containerView_VarFavContentColumn;
                            vDatenstzs.ContainerView_TreeViewContentColum = containerView_TreeViewContentColum;
                            break;
                        case States.Normal:
                            vDatenstzs.ContainerView_TreeContentColumn = containerView_TreeContentColumn;
                            vDatenstzs.ContainerView_ContentColumn = containerView_ContentColumn;
                            vDatenstzs.ContainerView_VariableContentHeight = containerView_VariableContentHeight;
                            vDatenstzs.ContainerView_FavouriteContentHeight = containerView_FavouriteContentHeight;
                            vDatenstzs.ContainerView_VarFavContentColumn = containerView_VarFavContentColumn;
                            vDatenstzs.ContainerView_TreeViewContentColum = containerView_TreeViewContentColum;
                            break;
                        case States.FavouriteAndVariableHidden:
                            vDatenstzs.ContainerView_TreeContentColumn = containerView_TreeContentColumn;
                            vDatenstzs.ContainerView_ContentColumn = containerView_ContentColumn;
                            break;
                        case States.SearchListActive:
                            vDatenstzs.ContainerView_TreeContentColumn = containerView_TreeContentColumn;
                            vDatenstzs.ContainerView_ContentColumn = containerView_ContentColumn;
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Uses Hidden rather than Collapsed, so hidden buttons keep their layout space.
        /// ButtonsState has no case that hides only the favourite button.
        /// </summary>
        private void changeButtonsVisibility()
        {

            switch (_stateBtns)
            {
                case ButtonsState.FavouriteAndVariableHidden:
                    vaBttn.Visibility = Visibility.Hidden;
                    fvBttn.Visibility = Visibility.Hidden;
                    seLine.Visibility = Visibility.Hidden;
                    break;

                case ButtonsState.Normal:
                    vaBttn.Visibility = Visibility.Visible;
                    fvBttn.Visibility = Visibility.Visible;
                    seLine.Visibility = Visibility.Visible;
                    break;

                case ButtonsState.VariableHidden:
                    vaBttn.Visibility = Visibility.Hidden;
                    fvBttn.Visibility = Visibility.Visible;
                    seLine.Visibility = Visibility.Visible;
                    break;
            }
        }
        
        /// <summary>
        /// Re-applies visibility and sizes for _state from the stored splitter strings. Callers
        /// include both property callbacks, loadSplitterCfg and the queued actions in
        /// UpdateLayoutMessage.
        /// </summary>
        private void chageGridUI()
        {
            ISplitterValuesDictionary vDatenstzs = SplitterValuesDictionary.GetSplitterValues();

            // Runs even when no dictionary exists. It must come before the switch, because
            // SearchListActive then hides the same three buttons regardless of _stateBtns.
            changeButtonsVisibility();

            if (vDatenstzs != null)
            {
                GridLengthConverter converter = new GridLengthConverter();
                // Reset to hidden on every call; only SearchListActive shows it again.
                gridSplitter4.Visibility = Visibility.Hidden;
                switch (_state)
                {
                    case States.FavouriteHidden:
                        gridTreeContent.Visibility = Visibility.Visible;
                        searchList.Visibility = Visibility.Hidden;

                        // As in loadSplitterCfg, empty stored strings keep the current widths;
                        // other stored strings must hold text that GridLengthConverter accepts.
                        gridContent.ColumnDefinitions[0].Width = toGridLength(converter, vDatenstzs.ContainerView_TreeContentColumn, gridContent.ColumnDefinitions[0].Width);
                        gridContent.ColumnDefinitions[1].Width = toGridLength(converter, vDatenstzs.ContainerView_ContentColumn, gridContent.ColumnDefinitions[1].Width);

                        grid.ColumnDefinitions[0].Width = toGridLength(converter, vDatenstzs.ContainerView_VarFavContentColumn, grid.ColumnDefinitions[0].Width);
                        grid.ColumnDefinitions[1].Width = toGridLength(converter, vDatenstzs.ContainerView_TreeViewContentColum, grid.ColumnDefinitions[1].Width);

                        // Row 0 takes the remaining height and rows 1 and 2 size to their content,
                        // while variable is shown and favourite is hidden. VariableHidden mirrors
                        // this, with the star on row 2.
                        gridTreeContent.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                        gridTreeContent.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Auto);
                        gridTreeContent.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Auto);

                        gridTreeContentSplitter.Visibility = Visibility.Visible;
                        gridTreeSplitter.Visibility = Visibility.Hidden;
                        gridTreeSplitter2.Visibility = Visibility.Hidden;
                        variable.Visibility = Visibility.Visible;
                        favourite.Visibility = Visibility.Hidden;
                        ElementTreeSplitter.Visibility = Visibility.Visible;
                        break;

                    case States.VariableHidden:
                        gridTreeContent.Visibility = Visibility.Visible;
                        searchList.Visibility = Visibility.Hidden;

                        gridContent.ColumnDefinitions[0].Width = toGridLength(converter, vDatenstzs.ContainerView_TreeContentColumn, gridContent.ColumnDefinitions[0].Width);
                        gridContent.ColumnDefinitions[1].Width = toGridLength(converter, vDatenstzs.ContainerView_ContentColumn, gridContent.ColumnDefinitions[1].Width);

                        grid.ColumnDefinitions[0].Width = toGridLength(converter, vDatenstzs.ContainerView_VarFavContentColumn, grid.ColumnDefinitions[0].Width);
                        grid.ColumnDefinitions[1].Width = toGridLength(converter, vDatenstzs.ContainerView_TreeViewContentColum, grid.ColumnDefinitions[1].Width);

                        gridTreeContent.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Auto);
                        gridTreeContent.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Auto);
                        gridTreeContent.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);

                        gridTreeContentSplitter.Visibility = Visibility.Visible;
                        gridTreeSplitter.Visibility = Visibility.Hidden;
                        gridTreeSplitter2.Visibility = Visibility.Hidden;
                        variable.Visibility = Visibility.Hidden;
                        favourite.Visibility = Visibility.Visible;
                        ElementTreeSplitter.Visibility = Visibility.Visible;
                        break;

                    case States.Normal:
                        gridTreeContent.Visibility = Visibility.Visible;
                        searchList.Visibility = Visibility.Hidden;

                        gridContent.ColumnDefinitions[0].Width = toGridLength(converter, vDatenstzs.ContainerView_TreeContentColumn, gridContent.ColumnDefinitions[0].Width);
                        gridContent.ColumnDefinitions[1].Width = toGridLength(converter, vDatenstzs.ContainerView_ContentColumn, gridContent.ColumnDefinitions[1].Width);

                        grid.ColumnDefinitions[0].Width = toGridLength(converter, vDatenstzs.ContainerView_VarFavContentColumn, grid.ColumnDefinitions[0].Width);
                        grid.ColumnDefinitions[1].Width = toGridLength(converter, vDatenstzs.ContainerView_TreeViewContentColum, grid.ColumnDefinitions[1].Width);

                        // Normal restores both row heights from storage and fixes row 1 at 5
                        // pixels; an empty stored string keeps the row's current height.
                        gridTreeContent.RowDefinitions[0].Height = toGridLength(converter, vDatenstzs.ContainerView_VariableContentHeight, gridTreeContent.RowDefinitions[0].Height);
                        gridTreeContent.RowDefinitions[1].Height = new GridLength(5, GridUnitType.Pixel);
                        gridTreeContent.RowDefinitions[2].Height = toGridLength(converter, vDatenstzs.ContainerView_FavouriteContentHeight, gridTreeContent.RowDefinitions[2].Height);

                        gridTreeSplitter.Visibility = Visibility.Visible;
                        gridTreeSplitter2.Visibility = Visibility.Visible;
                        gridTreeContentSplitter.Visibility = Visibility.Visible;
                        variable.Visibility = Visibility.Visible;
                        favourite.Visibility = Visibility.Visible;
                        ElementTreeSplitter.Visibility = Visibility.Visible;
                        break;

                    case States.FavouriteAndVariableHidden:
                        gridTreeContent.Visibility = Visibility.Visible;
                        searchList.Visibility = Visibility.Hidden;

                        gridContent.ColumnDefinitions[0].Width = toGridLength(converter, vDatenstzs.ContainerView_TreeContentColumn, gridContent.ColumnDefinitions[0].Width);
                        gridContent.ColumnDefinitions[1].Width = toGridLength(converter, vDatenstzs.ContainerView_ContentColumn, gridContent.ColumnDefinitions[1].Width);

                        // Fixed sizes instead of stored values: column 0 sizes to its content and
                        // column 1 takes the rest. GridSizeChanged does not save these two columns
                        // in this mode.
                        grid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Auto);
                        grid.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);

                        gridTreeSplitter.Visibility = Visibility.Hidden;
                        gridTreeSplitter2.Visibility = Visibility.Hidden;
                        gridTreeContentSplitter.Visibility = Visibility.Hidden;
                        variable.Visibility = Visibility.Hidden;
                        favourite.Visibility = Visibility.Hidden;
                        ElementTreeSplitter.Visibility = Visibility.Hidden;
                        break;

                    // Shows the search list in place of gridTreeContent and changes no sizes, so
                    // widths from the previous mode stay as they are.
                    case States.SearchListActive:
                        gridTreeContent.Visibility = Visibility.Hidden;
                        gridSplitter4.Visibility = Visibility.Visible;
                        searchList.Visibility = Visibility.Visible;

                        vaBttn.Visibility = Visibility.Hidden;
                        fvBttn.Visibility = Visibility.Hidden;
                        seLine.Visibility = Visibility.Hidden;

                        break;
                }
            }
        }

        /// <summary>
        /// A null or empty string returns the current length unchanged. Otherwise the string is
        /// parsed, for example "Auto" gives an automatic length, "2*" gives two star units and
        /// "150" gives 150 pixels; text the converter rejects throws.
        /// </summary>
        private static GridLength toGridLength(GridLengthConverter converter, string value, GridLength current)
        {
            return String.IsNullOrEmpty(value) ? current : (GridLength)converter.ConvertFromString(value);
        }

        /// <summary>
        /// Becomes true at the end of loadSplitterCfg and is never reset, including on Unloaded.
        /// </summary>
        private bool userControlLoaded = false;

        /// <summary>
        /// Amount added to column widths by UpdateLayoutMessage. It starts at 0, then alternates
        /// between +5 and -5 with each message.
        /// </summary>
        private double _widthShift = 0;

        /// <summary>
        /// Copies the stored strings for the current mode into the named rows and columns, skipping
        /// any empty entry, and then calls chageGridUI. userControlLoaded is set even when no
        /// dictionary exists, so saving starts in either case.
        /// </summary>
        private void loadSplitterCfg()
        {
            ISplitterValuesDictionary value = SplitterValuesDictionary.GetSplitterValues();
            if (value != null)
            {
                GridLengthConverter converter = new GridLengthConverter();
                string containerView_TreeContentColumn = value.ContainerView_TreeContentColumn;
                string containerView_ContentColumn = value.ContainerView_ContentColumn;
                string containerView_VariableContentHeight = value.ContainerView_VariableContentHeight;
                string containerView_FavouriteContentHeight = value.ContainerView_FavouriteContentHeight;
                string containerView_VarFavContentColumn = value.ContainerView_VarFavContentColumn;
                string containerView_TreeViewContentColum = value.ContainerView_TreeViewContentColum;

                // The per-mode subsets match the ones GridSizeChanged writes, so each mode
                // restores exactly what it saved.
                switch (_state)
                {
                    case States.FavouriteHidden:
                        if (!String.IsNullOrEmpty(containerView_TreeContentColumn))
                        {
                            TreeContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_TreeContentColumn);
                        }
                        if (!String.IsNullOrEmpty(containerView_ContentColumn))
                        {
                            ContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_ContentColumn);
                        }
                        if (!String.IsNullOrEmpty(containerView_VarFavContentColumn))
                        {
                            VarFavContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_VarFavContentColumn);
                        }
                        if (!String.IsNullOrEmpty(containerView_TreeViewContentColum))
                        {
                            TreeViewContentColum.Width = (GridLength)converter.ConvertFromString(containerView_TreeViewContentColum);
                        }
                        break;

                    case States.VariableHidden:
                        if (!string.IsNullOrEmpty(containerView_TreeContentColumn))
                        {
                            TreeContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_TreeContentColumn);
                        }
                        if (!String.IsNullOrEmpty(containerView_ContentColumn))
                        {
                            ContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_ContentColumn);
                        }
                        if (!String.IsNullOrEmpty(containerView_VarFavContentColumn))
                        {
                            VarFavContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_VarFavContentColumn);
                        }
                        if (!String.IsNullOrEmpty(containerView_TreeViewContentColum))
                        {
                            TreeViewContentColum.Width = (GridLength)converter.ConvertFromString(containerView_TreeViewContentColum);
                        }
                        break;

                    case States.Normal:
                        if (!string.IsNullOrEmpty(containerView_TreeContentColumn))
                        {
                            TreeContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_TreeContentColumn);
                        }
                        if (!String.IsNullOrEmpty(containerView_ContentColumn))
                        {
                            ContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_ContentColumn);
                        }
                        if (!String.IsNullOrEmpty(containerView_VariableContentHeight))
                        {
                            VariableContentHeight.Height = (GridLength)converter.ConvertFromString(containerView_VariableContentHeight);
                        }
                        if (!String.IsNullOrEmpty(containerView_FavouriteContentHeight))
                        {
                            FavouriteContentHeight.Height = (GridLength)converter.ConvertFromString(containerView_FavouriteContentHeight);
                        }
                        if (!String.IsNullOrEmpty(containerView_VarFavContentColumn))
                        {
                            VarFavContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_VarFavContentColumn);
                        }
                        if (!String.IsNullOrEmpty(containerView_TreeViewContentColum))
                        {
                            TreeViewContentColum.Width = (GridLength)converter.ConvertFromString(containerView_TreeViewContentColum);
                        }
                        break;

                    case States.FavouriteAndVariableHidden:
                        if (!string.IsNullOrEmpty(containerView_TreeContentColumn))
                        {
                            TreeContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_TreeContentColumn);
                        }
                        if (!String.IsNullOrEmpty(containerView_ContentColumn))
                        {
                            ContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_ContentColumn);
                        }
                        break;

                    case States.SearchListActive:
                        if (!string.IsNullOrEmpty(containerView_TreeContentColumn))
                        {
                            TreeContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_TreeContentColumn);
                        }
                        if (!String.IsNullOrEmpty(containerView_ContentColumn))
                        {
                            ContentColumn.Width = (GridLength)converter.ConvertFromString(containerView_ContentColumn);
                        }
                        break;
                }

                // Runs after the named columns are set, so chageGridUI also applies visibility and
                // any sizes for the mode that come from the index-based row and column
                // definitions.
                chageGridUI();

            }

            // Set last, so SizeChanged events raised while the restored widths were being applied
            // are not saved back.
            userControlLoaded = true;
        }

        /// <summary>
        /// The receiver is added before the stored layout is loaded. WPF can raise Loaded again
        /// after Unloaded, and each time the receiver is re-added and the stored layout reloaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            if (_messageBroker != null)
            {
                _messageBroker.AddReceiver<IFolderTreeViewUpdateLayoutMessage>(UpdateLayoutMessage);
            }
            loadSplitterCfg();
        }

        /// <summary>
        /// Removes the same method group added in Loaded, so a control that is no longer loaded
        /// does not handle layout messages.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_messageBroker != null)
            {
                _messageBroker.RemoveReceiver<IFolderTreeViewUpdateLayoutMessage>(UpdateLayoutMessage);
            }
        }
    }
}
