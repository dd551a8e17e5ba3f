/*
 * A WPF user control that shows a set of objects as tree items and, when one is selected, shows a
 * detail view of that item's data beside the tree. SetOFEContext stores two view type names,
 * clears earlier content, then asks the current analyser to build one tree item per object.
 * Objects whose item cannot be built are passed to the exception policy and left out. Selecting an
 * item rebuilds the detail pane from that item's DataContext. SetOwner stores an owner and hands
 * it, or the control's Parent, to the first tree item.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using nsvalviZo.nsFramework.nsCore.nsModelFramework.nsProperties;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;
using valviZo.Framework.Core.nsObjectFrameEngine;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls
{
    /// <summary>
    /// Interaktionslogik für TMultiTypeTreeView.xaml
    /// </summary>
    public partial class TMultiTypeTreeView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Policy name used only by SetOwner; the other handlers take the policy name from the
        /// resource class.
        /// </summary>
        private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";

        /// <summary>
        /// Null after ClearOFEContext, which makes selection changes leave the detail pane empty.
        /// </summary>
        private string _sDetailTypeView;
        private string _sTreeItemTypeView;
        /// <summary>
        /// Set by SetOwner and preferred over Parent when the owner is handed to the first tree
        /// item.
        /// </summary>
        private object _owner;
                   
        private void _tvTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // The detail pane is cleared first, so an early return or a failure below leaves
                // it empty instead of showing the previous item.
                _stvDetail.ClearOFEContext();

                if (String.IsNullOrEmpty(_sDetailTypeView))
                    return;

                TMultiTypeTreeViewItem lTreeItem = _tvTreeView.SelectedItem as TMultiTypeTreeViewItem;

                // A null or foreign selection is reported through the exception policy, not passed
                // on to the detail pane.
                if (lTreeItem == null)
                    throw new Exception(TMultiTypeTreeViewRES.Exception_Create_Editor);

                // The selected tree item itself is passed as the argument list for the detail
                // editor.
                _stvDetail.SetOFEContext(_sDetailTypeView, lTreeItem.DataContext, new object[] { lTreeItem });

            }
            catch (Exception exc)
            {              
                TExceptionPolicy.HandleException(exc, TMultiTypeTreeViewRES.Exception_PolicyName);
            }
        }

        private TMultiTypeTreeViewItem CreateMultiTypeTreeViewItemByAnalyser(object AIObj) 
        {
            if (String.IsNullOrEmpty(_sDetailTypeView))
                throw new InvalidOperationException(TMultiTypeTreeViewRES.Exception_TreeItemTypeView);

            TOFEXMLAnalyser lAnalyser = TOFEXMLAnalyser.CurrentAnalyser;

            if (lAnalyser == null)
                throw new InvalidOperationException(TMultiTypeTreeViewRES.Exception_Analyser);

            // The type info is chosen from both the tree item view name and the concrete object.
            TOFEXMLTypeInfo lTypeInfo = lAnalyser.GetOFEXMLTypeInfo(_sTreeItemTypeView, AIObj);

            if (lTypeInfo == null)
                throw new InvalidOperationException(TMultiTypeTreeViewRES.Exception_OFEXMLTypeInfo);

            // The control passes itself to the editor it creates, and the result must be a
            // TMultiTypeTreeViewItem.
            TMultiTypeTreeViewItem lTreeViewItem = lTypeInfo.CreateDefaultEditor(new object[] { this }) as TMultiTypeTreeViewItem;

            if (lTreeViewItem == null)
                throw new InvalidOperationException(TMultiTypeTreeViewRES.Exception_Create_Editor);

            return lTreeViewItem;
        }

        private void SetEditorOwner() 
        {
            if (_tvTreeView.Items == null || _tvTreeView.Items.Count < 1)
                return;

            // Only the first tree item receives the owner.
            IOFESetMyOwner lOwnerSetter = _tvTreeView.Items[0] as IOFESetMyOwner;
            
            if (lOwnerSetter == null)
                return;

            // With no owner set through SetOwner, the control's Parent is used; if both are null,
            // nothing is set.
            object lOwner = _owner ?? this.Parent;

            if (lOwner == null)
            return;
            
            lOwnerSetter.SetOwner(lOwner);
        }

        public TMultiTypeTreeView()
        {
            InitializeComponent();
        }

        public TMultiTypeTreeViewItem CreateMultiTypeTreeViewItem(object AIObj)
        {
            if (AIObj == null)
                throw new ArgumentNullException("AIObj");

            return CreateMultiTypeTreeViewItemByAnalyser(AIObj);
        }

        public void SetOFEContext(string AITreeTypeView, string AIDetailTypeView, object[] AIObjects)
        {
            if (String.IsNullOrEmpty(AITreeTypeView))
                throw new ArgumentException("AITreeTypeView");

            if (String.IsNullOrEmpty(AIDetailTypeView))
                throw new ArgumentException("AIDetailTypeView");

            if (AIObjects == null)
                throw new ArgumentNullException("AIObjects");

            // This runs before the new names are stored, because ClearOFEContext sets both fields
            // to null.
            ClearOFEContext();

            _sDetailTypeView = AIDetailTypeView;
            _sTreeItemTypeView = AITreeTypeView;

            TMultiTypeTreeViewItem lTreeItem;

            foreach (object lObject in AIObjects) {
                // Each object gets its own try block, so one failed item does not stop the rest
                // from being added.
                try
                {
                    lTreeItem = CreateMultiTypeTreeViewItemByAnalyser(lObject);
                    _tvTreeView.Items.Add(lTreeItem);
                }
                catch (Exception exc) {
                    TExceptionPolicy.HandleException(exc, TMultiTypeTreeViewRES.Exception_PolicyName);
                }
            }
        }

        public void ClearOFEContext()
        {
            // The names are cleared before Items.Clear, so a selection change raised by clearing
            // returns early.
            _sDetailTypeView = null;
            _sTreeItemTypeView = null;

            _stvDetail.ClearOFEContext();
            _tvTreeView.Items.Clear();
        }

        public void SetOwner(object AIOwner) {
            
            if (AIOwner == null)
                throw new ArgumentNullException("AIOwner");

            _owner = AIOwner;

            try {
                // Only items already in the tree are reached, so calling this after SetOFEContext
                // gives the first item its owner.
                SetEditorOwner();
            }
            catch (Exception exc) {
                TExceptionPolicy.HandleException(exc, cEXCEPTION_POLICYNAME);
            }
        }
    }
}
