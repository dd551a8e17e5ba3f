/*
 * A property grid that takes a type info through CustomizeType. It sorts each member into a group
 * keyed by the member's group-name value, builds one property item per member, and fills a list
 * either with the groups or with all property items as one flat list. The group dictionary is the
 * shared state. CustomizeType rebuilds it, the two sort handlers and AddItemsAndDisableSorting
 * refill the list from it, and IsValid and SetOwner walk it. Keyboard focus on a property item
 * shows that item's name and description in the description box. Most failures are passed to the
 * named exception policy, and the policy's return value is ignored.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsAttributes;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls {
  [TOFEXMLUsedTValueKey(cGROUPNAMEKEY)]
  public partial class TOFEXMLCustomPropertyGrid : UserControl, IOFEXMLCustomize, IOFEValidate, IOFESetMyOwner {
    #region Consts
    #region TOFEXMLValue Keys
    /// <summary>
    /// This key is looked up in each member's Values to choose its group, and the class attribute
    /// declares it as a used key.
    /// </summary>
    private const string cGROUPNAMEKEY = "Gruppenname";
    #endregion
    #region Exception Policy
    private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";
    #endregion
    #endregion

    #region Dependency Poperties
    /// <summary>
    /// Defaults to true. CustomizeType reads it once to choose between the toggle-driven sorted
    /// views and the plain grouped view, and it is also passed to each group's refresh.
    /// </summary>
    public static readonly DependencyProperty IsSortingEnabledProperty       = DependencyProperty.Register("IsSortingEnabled"      , typeof(bool), typeof(TOFEXMLCustomPropertyGrid), new UIPropertyMetadata(true));
    /// <summary>
    /// Read only when a group is first created, so a later change does not reach the expanders of
    /// groups that already exist.
    /// </summary>
    public static readonly DependencyProperty AreGroupsExpandedProperty      = DependencyProperty.Register("AreGroupsExpanded"     , typeof(bool), typeof(TOFEXMLCustomPropertyGrid), new UIPropertyMetadata(true));
    /// <summary>
    /// Defaults to false and is applied only at the end of CustomizeType; Hidden rather than
    /// Collapsed keeps the box's layout space.
    /// </summary>
    public static readonly DependencyProperty ShowDescriptionBoxProperty     = DependencyProperty.Register("ShowDescriptionBox"    , typeof(bool), typeof(TOFEXMLCustomPropertyGrid), new UIPropertyMetadata(false));
    #endregion

    #region Private Member
    /// <summary>
    /// Replaced by an empty dictionary on each CustomizeType call, so validation and owner setting
    /// only see groups from the latest call.
    /// </summary>
    private Dictionary<string, TCustomPropertyGroupItem> _dPropertyGroupItems;
    private TOFEXMLTypeInfo _otiTypeInfo;
    #endregion
 
    #region Creation & Load & Init
    public TOFEXMLCustomPropertyGrid() {
      InitializeComponent();
      _dPropertyGroupItems = new Dictionary<string, TCustomPropertyGroupItem>();
      _tbMemberName.Text   = String.Empty;
      // Button icons are set once here, not on each CustomizeType call.
      SetButtonIcons();
    }
    public TOFEXMLCustomPropertyGrid(Boolean AIDisableSortingButtons)
      : this() { 
      // Hides only the two toggles; IsSortingEnabled still decides the layout in CustomizeType.
      if(AIDisableSortingButtons) {
        _bSortByGroup.Visibility = Visibility.Collapsed;
        _bSortByProperty.Visibility = Visibility.Collapsed;
      }
    }
    #endregion

    #region Helpers
    private void BuildPropertyGroupItems(TOFEXMLTypeInfo AITypeInfo, Object[] AIArgs) {
      String sGroupName;
      TCustomPropertyGroupItem cpgiPropertyGroupItem;
      TCustomPropertyItem cpiPropertyItem;

      foreach (TOFEXMLMemberInfo xmliInfo in AITypeInfo.Members) {
        // A failing member is handed to the policy and the loop goes on with the next member.
        try {
          sGroupName = GetGroupName(xmliInfo);
          cpgiPropertyGroupItem = AcquirePropertyGroupItem(sGroupName);
          cpiPropertyItem       = cpgiPropertyGroupItem.AddPropertyItem(xmliInfo, AIArgs);
          
          //prepare cpiPropertyItem to receive Events
          if(cpiPropertyItem == null) {
            // The group acquired above stays in the dictionary even when no item comes back, so it
            // can still appear in the list empty.
            continue;
          }

          // These focus handlers are what fill and clear the description box.
          cpiPropertyItem.PreviewGotKeyboardFocus += new KeyboardFocusChangedEventHandler(this.Item_PreviewGotKeyboardFocus);
          cpiPropertyItem.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.Item_PreviewLostKeyboardFocus);

        } catch(Exception exException) {
            TExceptionPolicy.HandleException(exException, cEXCEPTION_POLICYNAME);
        }
      }
    }
    private String GetGroupName(TOFEXMLMemberInfo AIMemberInfo) {
      if(!AIMemberInfo.Values.ContainsKey(cGROUPNAMEKEY)) {
        // Members without the key all share one resource-named default group.
        return TOFEXMLCustomPropertyGridRES.Value_DefaultGroupName;
      }
      return AIMemberInfo.Values[cGROUPNAMEKEY];
    }
    private TCustomPropertyGroupItem AcquirePropertyGroupItem(String AIGroupName) {
      TCustomPropertyGroupItem cpgiCurrItem;
      // Example: members whose group values are "A", "B", "A" yield two groups, and the second "A"
      // member reuses the first group.
      if(!_dPropertyGroupItems.ContainsKey(AIGroupName)) {
        cpgiCurrItem                  = new TCustomPropertyGroupItem(AIGroupName);
        cpgiCurrItem.GroupExpander.IsExpanded = this.AreGroupsExpanded;
        
        _dPropertyGroupItems.Add(AIGroupName, cpgiCurrItem);
      }
      return _dPropertyGroupItems[AIGroupName];
    }

    private void SetMemberIcon(TOFEXMLTypeInfo AITypeInfo) {
      try {
        BitmapImage btiSource;
        String sIconPath;

        sIconPath = AITypeInfo.Icon;

        if(String.IsNullOrEmpty(sIconPath)) {
          sIconPath = TOFEXMLCustomPropertyGridRES.Value_DefautMemberIconPath;
        }

        // CreateBitmapImage signals failure by returning null rather than throwing, so a bad
        // custom path falls back to the default icon; if that also fails, Source becomes null.
        if((btiSource = CreateBitmapImage(sIconPath)) == null) {
          btiSource = CreateBitmapImage(TOFEXMLCustomPropertyGridRES.Value_DefautMemberIconPath);
        }

        _iMemberImage.Source = btiSource;
        
      } catch(Exception exException) {
        TExceptionPolicy.HandleException(exException, cEXCEPTION_POLICYNAME);
      }
    }
    private BitmapImage CreateBitmapImage(String AIImagePath) {
      try {
        if(String.IsNullOrEmpty(AIImagePath)) {
         // Thrown and caught inside this method, so an empty path also ends in a null return.
         throw new ArgumentNullException("AIImagePath");
        }

        BitmapImage btiCurrImage = new BitmapImage();
        btiCurrImage.BeginInit();
        // new Uri needs an absolute URI string; a relative path throws UriFormatException, which
        // also leads to null.
        btiCurrImage.UriSource = new Uri(AIImagePath);
        btiCurrImage.EndInit();

        return btiCurrImage;
      } catch(Exception exException) {
        TExceptionPolicy.HandleException(exException, cEXCEPTION_POLICYNAME);
      }

      return null;
    }
    private void SetButtonIcons() {
      try {
        _iSortByGroup.Source    = CreateBitmapImage(TOFEXMLCustomPropertyGridRES.Value_SortByGroupImagePath);
        _iSortByProperty.Source = CreateBitmapImage(TOFEXMLCustomPropertyGridRES.Value_SortByPropertyImagePath);
      } catch(Exception exException) {
        TExceptionPolicy.HandleException(exException, cEXCEPTION_POLICYNAME);
      }
    }
    private void TryClearPropertiesList() {
      try {
        _lvPropertiesList.Items.Clear();
      } catch(Exception exException) {
        TExceptionPolicy.HandleException(exException, cEXCEPTION_POLICYNAME);
      }
    }
    #endregion
    #region Events
    // --------------------------------------------------------------
    // ToggleButtons Click are Events. You don't need to check state
    // --------------------------------------------------------------
    private void SortByGroup_Click(object sender, RoutedEventArgs e) {
      try {
        // Internal callers pass a null sender, so the flash plays only on real clicks.
        if (sender != null) {
          AnimateBackground();
        }

        // The list is cleared before refilling so that switching views does not duplicate entries.
        TryClearPropertiesList();

        foreach(TCustomPropertyGroupItem cpgiCurrItem in _dPropertyGroupItems.Values) {
          try {
            //prepare GroupItem
            _lvPropertiesList.Items.Add(cpgiCurrItem); 
            cpgiCurrItem.RefreshPropertyItemsListView(this.IsSortingEnabled);
          } catch(Exception exException) {
            TExceptionPolicy.HandleException(exException, cEXCEPTION_POLICYNAME);
          }
        }

        // add sort description
        _lvPropertiesList.Items.SortDescriptions.Clear();
        // Both views use the same sort description, whose property name comes from resources.
        _lvPropertiesList.Items.SortDescriptions.Add(new SortDescription(TOFEXMLCustomPropertyGridRES.Value_SortProperty, ListSortDirection.Ascending));
      } catch(Exception exException) {
        TExceptionPolicy.HandleException(exException, cEXCEPTION_POLICYNAME);
      }

      // set ToggleButton State
      _bSortByGroup.IsChecked    = new Nullable<Boolean>(true);
      // Both toggle states are set after the try, so they show the chosen view even when filling
      // failed, and exactly one is checked.
      _bSortByProperty.IsChecked = new Nullable<Boolean>(false);
    }
    private void SortByProperty_Click(object sender, RoutedEventArgs e) {
      try {
        if (sender != null) {
          AnimateBackground();
        }

        TryClearPropertiesList();
        foreach(TCustomPropertyGroupItem cpgiCurrItem in _dPropertyGroupItems.Values) {
          // Runs on each group before its items are added straight to the outer list.
          cpgiCurrItem.TryClearPropertyItemsListView();
          foreach(TCustomPropertyItem cpiCurrItem in cpgiCurrItem.PropertyItems) {
            try {
              _lvPropertiesList.Items.Add(cpiCurrItem);
            } catch(Exception exException) {
              TExceptionPolicy.HandleException(exException, cEXCEPTION_POLICYNAME);
            }
          }
        }

        _lvPropertiesList.Items.SortDescriptions.Clear();
        _lvPropertiesList.Items.SortDescriptions.Add(new SortDescription(TOFEXMLCustomPropertyGridRES.Value_SortProperty, ListSortDirection.Ascending));
      } catch(Exception exException) {
        TExceptionPolicy.HandleException(exException, cEXCEPTION_POLICYNAME);
      }

      //set ToggleButton State
      _bSortByGroup.IsChecked    = new Nullable<Boolean>(false);
      _bSortByProperty.IsChecked = new Nullable<Boolean>(true);
    }

    #endregion

    #region Animation
    private void AnimateBackground() {
      SolidColorBrush scbBackBrush = new SolidColorBrush(Colors.Transparent);
      this.Background = scbBackBrush;

      // With AutoReverse the color goes to light gray over 100 ms and back over another 100 ms,
      // ending transparent; each call uses a new brush.
      ColorAnimation caAnimate = new ColorAnimation(Colors.Transparent, Colors.LightGray, new Duration(TimeSpan.FromMilliseconds(100)));
      caAnimate.AutoReverse = true;
      scbBackBrush.BeginAnimation(SolidColorBrush.ColorProperty, caAnimate);
    }
    #endregion

    #region Implement IOFEXMLCustomize
    public void CustomizeMember(TOFEXMLMemberInfo AIMemberInfo, params object[] AIArgs) {
    }
    public void CustomizeType(TOFEXMLTypeInfo AITypeInfo, params object[] AIArgs) {
      // Only a null type info escapes as an exception; failures inside the try go to the policy.
      if(AITypeInfo == null) {
        throw new ArgumentNullException("AITypeInfo");
      }

      try {
        _dPropertyGroupItems = new Dictionary<string, TCustomPropertyGroupItem>();
        _otiTypeInfo         = AITypeInfo;

        //set Member Name and Description
        _tbMemberName.Text = AITypeInfo.Name;
        _iMemberImage.ToolTip = AITypeInfo.Desc;

        // The groups must be built before the list is filled, because both fill routines read the
        // dictionary.
        BuildPropertyGroupItems(AITypeInfo, AIArgs);
        // Comes after the groups are built, so an icon failure does not stop the properties from
        // being shown.
        SetMemberIcon(AITypeInfo);

        if (this.IsSortingEnabled) {
          AddItemsAndSort();
        } else {
          AddItemsAndDisableSorting();
        }

        this.SetDescriptionBoxVisibility();

      } catch(Exception exException) {
        TExceptionPolicy.HandleException(exException, cEXCEPTION_POLICYNAME);
      }
    }

    private void AddItemsAndDisableSorting() {
      //disable ToggleButtons
      _bSortByGroup.Visibility   = Visibility.Collapsed;
      _bSortByProperty.Visibility= Visibility.Collapsed;
      TryClearPropertiesList();

      //copy every PropertyItem to the ItemsSource 
      foreach (TCustomPropertyGroupItem cpgiCurrItem in _dPropertyGroupItems.Values) {
        _lvPropertiesList.Items.Add(cpgiCurrItem);
        cpgiCurrItem.RefreshPropertyItemsListView(this.IsSortingEnabled);
      }
    }
    private void AddItemsAndSort() {
      // The group toggle's current state decides the view, so a repeated CustomizeType keeps the
      // view last chosen; an unchecked or null state gives the flat property view.
      if (this._bSortByGroup.IsChecked == true && this._bSortByGroup.IsChecked.HasValue) {
        // A null sender skips the background flash.
        SortByGroup_Click(null, null);
      } else {
        SortByProperty_Click(null, null);
      }
    }
    
    private void SetDescriptionBoxVisibility() {
      if (ShowDescriptionBox) {
        _descriptionBorder.Visibility = Visibility.Visible;
        _gridSplitter.Visibility = Visibility.Visible;
      } else {
        _descriptionBorder.Visibility = Visibility.Hidden;
        _gridSplitter.Visibility = Visibility.Hidden;
      }
    }

    private void Item_PreviewGotKeyboardFocus(Object sender, KeyboardFocusChangedEventArgs e) {
      TCustomPropertyItem cpiPropertyItem;
      cpiPropertyItem = sender as TCustomPropertyItem;
      // Focus changes from senders that are not property items leave the box unchanged.
      if (cpiPropertyItem == null) {
        return;
      }

      _memberNameBox.Text        = cpiPropertyItem.SortName;
      _memberDescriptionBox.Text = cpiPropertyItem.Description;
    }

    /// <summary>
    /// WPF raises PreviewLostKeyboardFocus on the old element before PreviewGotKeyboardFocus on the
    /// new one, so moving between items clears the box and then refills it.
    /// </summary>
    private void Item_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
      this._memberNameBox.Text = String.Empty;
      this._memberDescriptionBox.Text = String.Empty;
    }

    #endregion

    #region Validation
    public Boolean IsValid() {
      // Stops at the first invalid group; an empty dictionary, as before CustomizeType or for a
      // type with no members, counts as valid.
      foreach(TCustomPropertyGroupItem cpgiCurrItem in _dPropertyGroupItems.Values) {
        if(!cpgiCurrItem.IsValid()) {
          return false;
        }
      }
      return true;
    }
    #endregion

    #region Properties
    public Boolean IsSortingEnabled {
      set { SetValue(IsSortingEnabledProperty, value); }
      get { return((Boolean)GetValue(IsSortingEnabledProperty)); }
    }
    public Boolean AreGroupsExpanded {
      set { SetValue(AreGroupsExpandedProperty, value); }
      get { return((Boolean)GetValue(AreGroupsExpandedProperty)); }
    }
    public Boolean ShowDescriptionBox {
      get {
        return (Boolean)GetValue(ShowDescriptionBoxProperty);
      }
      set {
        SetValue(ShowDescriptionBoxProperty, value);
      }
    }
    #endregion

    #region IOFESetMyOwner Members
    public void SetOwner(Object AIOwner) {
      if(AIOwner == null) {
        throw new ArgumentNullException("AIOwner");
      }

      // Reaches only groups that exist now; groups created by a later CustomizeType do not get
      // this owner unless SetOwner is called again.
      foreach(TCustomPropertyGroupItem cpgiCurrItem in _dPropertyGroupItems.Values) {
        cpgiCurrItem.SetOwner(AIOwner);
      }
    }

    #endregion
  }
}
