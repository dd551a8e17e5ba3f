/*
 * A tree view item base that gets its type info and owning tree view from CustomizeType and then
 * calls the subclass hook CustomizeTreeViewItem, so the subclass can build itself from that state.
 * Until CustomizeType has run, ParentTreeView throws and TypeInfo returns null.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Automation;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls {
  public abstract class TMultiTypeTreeViewItem : TreeViewItem, IOFEXMLCustomize {
    #region Const
    #region Exception Policy
    private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";
    #endregion
    #endregion

    #region Member
    /// <summary>
    /// Assigned in CustomizeType before the subclass hook runs; TypeInfo returns it unchanged, so
    /// it is null before that call.
    /// </summary>
    private TOFEXMLTypeInfo _tiTypeInfo;
    private TMultiTypeTreeView _mttvParentTreeView;
    #endregion

    #region Abstracts
    /// <summary>
    /// Runs from CustomizeType after both fields are assigned, so overrides can read TypeInfo and
    /// ParentTreeView.
    /// </summary>
    protected abstract void CustomizeTreeViewItem();
    #endregion

    #region Creation & Load & Init
    public TMultiTypeTreeViewItem() {}
    #endregion

    #region Miscellaneous
    public void CustomizeMember(TOFEXMLMemberInfo AIMemberInfo, params object[] AIArgs) {
    }    
    public void CustomizeType(TOFEXMLTypeInfo AITypeInfo, params object[] AIArgs) {
      if (AITypeInfo == null) {
        throw new ArgumentNullException("AITypeInfo");
      }
      if (AIArgs == null) {
        throw new ArgumentNullException("AIArgs");
      }
      if (AIArgs.Length < 1) {
        throw new ArgumentNullException("AIArgs");
      }
      // This is an exact type comparison, so an instance of a class derived from
      // TMultiTypeTreeView fails this check.
      if (AIArgs[0].GetType() != typeof(TMultiTypeTreeView)) {
        throw new ArgumentNullException("AIArgs");
      }
      _mttvParentTreeView  = (TMultiTypeTreeView)AIArgs[0];
      _tiTypeInfo = AITypeInfo;
      try {
        CustomizeTreeViewItem();
      } catch(Exception exCurrException) {
        // Exceptions from the subclass hook go to the named policy; they are rethrown, wrapped
        // with a resource message, only when the handler returns true.
        if(TExceptionPolicy.HandleException(exCurrException, cEXCEPTION_POLICYNAME))
          throw new Exception(TMultiTypeTreeViewItemRES.Exception_CustomizeType, exCurrException);
      }
    }
    public override string ToString() {
      // A non-string Header, such as a UI element, gives null here and so falls back to "Default".
      string sHeaderText = (this.Header as string); 
      if(String.IsNullOrEmpty(sHeaderText)) {
        return "Default";
      }
      return sHeaderText;
    }
    #endregion
    #region Properties
    public TOFEXMLTypeInfo TypeInfo {
      get {
        return _tiTypeInfo;
      }
    }
    public TMultiTypeTreeView ParentTreeView {
      get {
        if(_mttvParentTreeView == null) {
          throw new InvalidOperationException(TMultiTypeTreeViewItemRES.Exception_Get_ParentTreeView);
        }
        return _mttvParentTreeView;
      }
    }
    #endregion
  }
}
