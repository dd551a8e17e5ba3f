/*
 * Holds one named group of property rows inside an expander, and keeps its own list of
 * TCustomPropertyItem objects separate from what the list view shows. Items are added to or
 * removed from that list first. Only RefreshPropertyItemsListView copies them into the list view,
 * so a caller that removes items has to clear the view with TryClearPropertyItemsListView and then
 * refresh it. Validation and owner assignment are passed on to every item in the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using nsvalviZo.nsFramework.nsCore.nsAttributes;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsAttributes;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls
{
    public partial class TCustomPropertyGroupItem : ListBoxItem
    {
        #region Private constants.

        /// <summary>
        /// Policy name handed to TExceptionPolicy whenever a list view update fails, so those
        /// errors are routed to the policy.
        /// </summary>
        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";

        #endregion

        #region Constructors.
        /// <summary>
        /// Creates a new instance by specific group name.
        /// </summary>
        /// <param name="AIGroupName">Group name.</param>
        public TCustomPropertyGroupItem(string AIGroupName)
        {
            #region Checks.
            // An empty name is rejected the same way as null, because the name becomes both the
            // expander header and the group's sort key.
            if (string.IsNullOrEmpty(AIGroupName))
                throw new ArgumentNullException("AIGroupName");
            #endregion

            // Must run before the expander is used, since _eGroupExpander is created by it.
            InitializeComponent();

            _sGroupName = AIGroupName;
            _eGroupExpander.Header = _sGroupName;

            _lPropertyItems = new List<TCustomPropertyItem>();
        }
        #endregion

        #region Private properties and fields. 

        private string _sGroupName = string.Empty;
        private List<TCustomPropertyItem> _lPropertyItems;    
        #endregion

        #region Public methods.
        /// <summary>
        /// Adds a new custom property.
        /// </summary>
        /// <param name="AIMemberInfo">Member information.</param>
        /// <param name="AIArgs">Editor arguments.</param>        
        /// <returns>Created custom property item.</returns>
        public TCustomPropertyItem AddPropertyItem(TOFEXMLMemberInfo AIMemberInfo, object[] AIArgs)
        {
            #region Checks.
            if (AIMemberInfo == null)
                throw new ArgumentNullException("AIMemberInfo");
            #endregion

            // Errors while building the item's editor are routed to the exception policy inside
            // the item's constructor, and the item is still added here.
            TCustomPropertyItem SCustomPropertyItem = new TCustomPropertyItem(AIMemberInfo, AIArgs);
            if (SCustomPropertyItem == null)
                return null;

            _lPropertyItems.Add(SCustomPropertyItem);

            return SCustomPropertyItem;
        }
        /// <summary>
        /// Removes specific custom property
        /// </summary>
        /// <param name="AIItem">Custom property for removing.</param>        
        public void RemovePropertyItem(TCustomPropertyItem AIItem)
        {
            #region Checks.
            if (AIItem == null)
                throw new ArgumentNullException("AIItem");
            #endregion

            // Only the backing list changes; a row already shown in the list view stays there
            // until the view is cleared and rebuilt.
            _lPropertyItems.Remove(AIItem);
        }
        /// <summary>
        /// Recreate content for items list view.
        /// </summary>
        public void RefreshPropertyItemsListView(bool AIIsSortingEnabled)
        {
            // Add new items.
            foreach (TCustomPropertyItem SCustomPropertyItem in _lPropertyItems)
            {
                try
                {
                    // Skips items that are already shown, so repeated refreshes add only new items
                    // and keep existing rows in place.
                    if (_lvItemsList.Items.Contains(SCustomPropertyItem))
                        continue;

                    _lvItemsList.Items.Add(SCustomPropertyItem);
                }
                catch (Exception Exception)
                {
                    // A failure on one item is passed to the policy, and the loop goes on with the
                    // remaining items.
                    TExceptionPolicy.HandleException(Exception, cEXCEPTION_POLICYNAME);
                }
            }

            // Each call with sorting on adds another ascending sort on the resource-named
            // property, while a call with false removes all sort descriptions.
            if (AIIsSortingEnabled)
                _lvItemsList.Items.SortDescriptions.Add(new SortDescription(TCustomPropertyGroupItemRES.Value_SortProperty, ListSortDirection.Ascending));
            else
                _lvItemsList.Items.SortDescriptions.Clear();
        }

        /// <summary>
        /// Clears all items in list view.
        /// </summary>
        public void TryClearPropertyItemsListView()
        {
            try
            {
                _lvItemsList.Items.Clear();
            }
            catch (Exception Exception)
            {
                TExceptionPolicy.HandleException(Exception, cEXCEPTION_POLICYNAME);
            }            
        }

        /// <summary>
        /// Returns true when every item reports valid, and also when the group is empty; it stops
        /// at the first invalid item.
        /// </summary>
        public bool IsValid()
        {
            foreach (TCustomPropertyItem SCustomPropertyItem in _lPropertyItems)
                if (!SCustomPropertyItem.IsValid())
                    return false;

            return true;
        }

        public void SetOwner(object AIOwner)
        {
            #region Checks.
            if (AIOwner == null)
                throw new ArgumentNullException("AIOwner");
            #endregion

            // Passes the same owner to each item; items whose editors cannot take an owner ignore
            // it.
            foreach (TCustomPropertyItem SCustomPropertyItem in _lPropertyItems)
                SCustomPropertyItem.SetOwner(AIOwner);
        }
        #endregion

        #region Public properties.
        public TCustomPropertyItem[] PropertyItems
        {
            // Returns a copy, so callers cannot change the group's list through it.
            get { return _lPropertyItems.ToArray(); }
        }

        public string GroupName
        {
            get { return _sGroupName; }
        }
       
        /// <summary>
        /// Same value as GroupName, so groups sort by their name.
        /// </summary>
        public string SortName
        {
            get { return _sGroupName; }
        }
        
        public Expander GroupExpander
        {
            get { return _eGroupExpander; }
        }

        #endregion
    }
}
