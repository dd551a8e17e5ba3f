/*
 * Hosts one generated editor inside _gMainPanel: either a whole-type editor for a single object or
 * a single-member editor shared by several objects. SetOFEContext stores the view name, object and
 * arguments, then SetOFEContextInternal asks the current TOFEXMLAnalyser for the type info and its
 * default editor. SetOFEContextList instead builds one member's editor through
 * CreateContentInternal, which binds an ordinary member through a MultiBinding or gives a TValue
 * member an array of its values. The stored fields let Refresh replay whichever path ran last, and
 * SetEditorOwner passes an owner to the editor after each rebuild. Failures after the argument
 * checks go to TExceptionPolicy rather than to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using nsvalviZo.nsFramework.nsCore.nsModelFramework.nsReferenceTypes;
using nsvalviZo.nsFramework.nsCore.nsModelFramework.nsProperties;

using nsvalviZo.nsFramework.nsCore.nsExceptionHandling;

namespace nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls
{
	/// <summary>
	/// Interaction logic for TSingleTypeView.xaml
	/// </summary>
	public partial class TSingleTypeView : UserControl, IOFEXMLView
	{
		private const string cEXCEPTION_POLICYNAME = "valviZo.Framework.Core";

		/// <summary>
		/// Holds the view name of the last context and stays empty until a Set call; Refresh does
		/// nothing while it is empty.
		/// </summary>
		private String _sCurrentTypeView = String.Empty;
		private Control _cContent;
		/// <summary>
		/// Holds the single object from SetOFEContext or the whole Object[] from SetOFEContextList;
		/// Refresh casts it back to Object[] when _sCurrentMemberName is set.
		/// </summary>
		private Object _oCurrentObject;
		private Object[] _aCurrentArgs;
		/// <summary>
		/// Null marks single-object mode and a member name marks list mode, which decides the
		/// branch Refresh takes.
		/// </summary>
		private String _sCurrentMemberName;
		/// <summary>
		/// Holds the owner given through SetOwner; while it is null, SetEditorOwner falls back to
		/// the control's logical Parent.
		/// </summary>
		private Object _owner;

		#region Constructor

		public TSingleTypeView()
		{
			InitializeComponent();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Builds the editor for one member across all the objects and picks the editor kind from
		/// the member type. It returns null when the type info, the member or the property cannot
		/// be found, so the caller can report the failure.
		/// </summary>
		private Control CreateContentInternal(String AITypeView, Object[] AIObjects, String AIMemberName, params  Object[] AIArgs)
		{
			TOFEXMLAnalyser vAnalyser = nsModelFramework.nsProperties.TOFEXMLAnalyser.CurrentAnalyser;
			if (vAnalyser == null)
			{
				throw new InvalidOperationException(Properties.TSingleTypeViewRES.Exception_NoAnalyserFound);
			}

			// The type info is resolved from the first object only, so every object in the list is
			// expected to fit the same view entry.
			TOFEXMLTypeInfo vTypeInfo = vAnalyser.GetOFEXMLTypeInfo(AITypeView, AIObjects[0]);
			if (vTypeInfo == null)
			{
				return null;
			}

			TOFEXMLMemberInfo vMemberInfo = FindMemberInfo(vTypeInfo, AIMemberName);

			if (vMemberInfo == null)
			{
				return null;
			}
			
			Control vEditor = null;
			// TValue members, subtypes included, get an editor filled with the value objects
			// themselves; every other member type is bound through a MultiBinding.
			if (typeof(TValue).IsAssignableFrom(vMemberInfo.MemberType))
			{
				vEditor = CreateTValueMemberEditor(vMemberInfo, AIObjects);
			}
			else
			{
				vEditor = CreateDefaultMemberEditor(vMemberInfo, AIObjects);
			}

			if (vEditor == null)
			{
				return null;
			}

			// Editors that implement IOFEXMLCustomize receive the member info and the caller's
			// extra arguments, after the property setters have already been applied.
			IOFEXMLCustomize vCustomizeEditor = vEditor as IOFEXMLCustomize;
			if (vCustomizeEditor != null)
			{
				vCustomizeEditor.CustomizeMember(vMemberInfo, AIArgs);
			}
			

			return vEditor;
		}

		/// <summary>
		/// Searches linearly by exact, case-sensitive name; with duplicate names the first member
		/// in Members order wins, and no match yields null.
		/// </summary>
		private TOFEXMLMemberInfo FindMemberInfo(TOFEXMLTypeInfo AITypeInfo, String AIMemberName)
		{
			foreach (TOFEXMLMemberInfo aMemberInfo in AITypeInfo.Members)
			{
				if (aMemberInfo.MemberName == AIMemberName)
				{
					return aMemberInfo;
				}
			}

			return null;
		}

		private Control CreateDefaultMemberEditor(TOFEXMLMemberInfo AIMemberInfo, Object[] AIObjects)
		{
			try
			{
				// EditorType needs a public parameterless constructor; a type that is not a
				// Control yields null and the exception below, which the catch wraps like any
				// other failure.
				Control vEditor = Activator.CreateInstance(AIMemberInfo.Editor.EditorType) as Control;
				if (vEditor == null)
				{
					throw new Exception(Properties.TSingleTypeViewRES.Exception_NoMemberEditor);
				}

				vEditor.Name = AIMemberInfo.MemberName;

				// Create MultiBinding for Object Set
				MultiBinding vMultiBinding = new MultiBinding();
				// Create Converter
				vMultiBinding.Converter = new TMultiObjectConverter();

				// Create Multiple Bindings
				foreach (Object aObj in AIObjects)
				{
					// Each object gets its own binding built from the member info, so the
					// converter receives values in AIObjects order; for example, three objects
					// give three child bindings.
					Binding vBinding = AIMemberInfo.CreateBinding();
					vBinding.Source = aObj;

					vMultiBinding.Bindings.Add(vBinding);
				}

				// Set Multibinding
				vEditor.SetBinding(AIMemberInfo.Editor.EditorBindingProperty, vMultiBinding);
				
				foreach (TOFEXMLPropertySetter aPropertySetter in AIMemberInfo.Editor.PropertySetters)
				{
					vEditor.SetValue(aPropertySetter.Property, aPropertySetter.Value);
				}

				return vEditor;
			}
			catch (Exception iEx)
			{
				// Every failure, including the missing-editor case above, reaches the caller as
				// one exception with the cause kept as the inner exception.
				throw new Exception(Properties.TSingleTypeViewRES.Exception_EditorCouldNotCreated, iEx);
			}
		}

		private Control CreateTValueMemberEditor(TOFEXMLMemberInfo AIMemberInfo, Object[] AIObjects)
		{
			try
			{
				Control vEditor = Activator.CreateInstance(AIMemberInfo.Editor.EditorType) as Control;
				if (vEditor == null)
				{
					throw new Exception(Properties.TSingleTypeViewRES.Exception_NoMemberEditor);
				}

				vEditor.Name = AIMemberInfo.MemberName;

				// The editor gets a plain array rather than a binding, so reassigning the property
				// on an object is not seen until the editor is rebuilt.
				List<TValue> vListOfValue = new List<TValue>();
				foreach (Object aObj in AIObjects)
				{
					Object vParentObj = aObj;

					// When the member lives on a nested object, the property named by
					// ParentMemberName is read first and the member is looked up on its value.
					if (!string.IsNullOrEmpty(AIMemberInfo.ParentMemberName))
					{
						vParentObj = GetPropertyObjectValue(aObj, AIMemberInfo.ParentMemberName);
					}

					PropertyInfo vPropInfo = GetPropertyInfo(vParentObj, AIMemberInfo);
					if (vPropInfo == null)
					{
						// A single object lacking the property aborts the whole editor with null,
						// which SetOFEContextList turns into an InvalidOperationException.
						return null;
					}
					TValue vValue = vPropInfo.GetValue(vParentObj, null) as TValue;

					// Null values and values that are not TValue are skipped, so the array can be
					// shorter than AIObjects.
					if (vValue != null)
					{
						vListOfValue.Add(vValue);
					}
				}

				vEditor.SetValue(AIMemberInfo.Editor.EditorBindingProperty, vListOfValue.ToArray());
				
				foreach (TOFEXMLPropertySetter aPropertySetter in AIMemberInfo.Editor.PropertySetters)
				{
					vEditor.SetValue(aPropertySetter.Property, aPropertySetter.Value);
				}

				return vEditor;
			}
			catch (Exception iEx)
			{
				throw new Exception(Properties.TSingleTypeViewRES.Exception_EditorCouldNotCreated, iEx);
			}
		}

		private PropertyInfo GetPropertyInfo(Object AIObject, TOFEXMLMemberInfo AIMemberInfo)
		{
			Type objectType = AIObject.GetType();
			if (objectType == null)
			{
				return null;
			}

			// Searching declared members first finds a property redeclared on the object's own
			// type, because a single hierarchy-wide search can raise AmbiguousMatchException when
			// a property is hidden with new. The second search then finds inherited properties.
			PropertyInfo propInfo = objectType.GetProperty(AIMemberInfo.MemberName, BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
			if (propInfo == null)
			{
				propInfo = objectType.GetProperty(AIMemberInfo.MemberName, BindingFlags.Public | BindingFlags.Instance);
			}

			return propInfo;
		}

		private Object GetPropertyObjectValue(Object AIObject, String AIPropertyName)
		{
			Type objectType = AIObject.GetType();
			if (objectType == null)
			{
				return null;
			}

			// One leading dot is removed, so ".Child" becomes "Child" before it is passed to
			// GetProperty.
			if (AIPropertyName.StartsWith("."))
			{
				AIPropertyName = AIPropertyName.Remove(0, 1);
			}

			PropertyInfo propInfo = objectType.GetProperty(AIPropertyName, BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
			if (propInfo == null)
			{
				propInfo = objectType.GetProperty(AIPropertyName, BindingFlags.Public | BindingFlags.Instance);
			}

            return propInfo.GetValue(AIObject, null);
		}

		private void SetOFEContextInternal()
		{
			try
			{
				// The panel and the content reference are cleared first, so each early return
				// below leaves the view empty rather than showing the previous editor.
				this._gMainPanel.Children.Clear();
				this._cContent = null;

				if (String.IsNullOrEmpty(this._sCurrentTypeView))
				{
					return;
				}

				if (this._oCurrentObject == null)
				{
					return;
				}

				TOFEXMLAnalyser vAnalyser = nsModelFramework.nsProperties.TOFEXMLAnalyser.CurrentAnalyser;
				if (vAnalyser == null)
				{
					return;
				}
				TOFEXMLTypeInfo vTypeInfo = vAnalyser.GetOFEXMLTypeInfo(this._sCurrentTypeView, this._oCurrentObject);
				if (vTypeInfo == null)
				{
					return;
				}

				// The type info builds the whole-type editor from the stored arguments, and the
				// DataContext is set to the object only once an editor has been added.
				this._cContent = vTypeInfo.CreateDefaultEditor(this._aCurrentArgs);
				if (this._cContent == null)
				{
					return;
				}

				this._gMainPanel.Children.Add(this._cContent);
				this.DataContext = this._oCurrentObject;
			}
			catch (Exception vEx)
			{
				TExceptionPolicy.HandleException(vEx, cEXCEPTION_POLICYNAME);
			}
		}

		private void AnimateBackground()
		{
			// A fresh brush replaces the background on every call, so a new flash never shares its
			// brush with an earlier one.
			SolidColorBrush vBrush = new SolidColorBrush(Colors.Transparent);
			this.Background = vBrush;

			// The colour fades to LightGray over 100 ms and AutoReverse brings it back, giving a
			// 200 ms flash that marks a refresh.
			ColorAnimation vAnimation = new ColorAnimation(Colors.Transparent, Colors.LightGray, new Duration(TimeSpan.FromMilliseconds(100)));
			vAnimation.AutoReverse = true;
			vBrush.BeginAnimation(SolidColorBrush.ColorProperty, vAnimation);
		}

		private void SetEditorOwner()
		{
			// Only editors that implement IOFESetMyOwner take an owner; an explicit owner wins
			// over the logical Parent, and with neither available nothing is passed.
			IOFESetMyOwner vSetMyOwner = this._cContent as IOFESetMyOwner;
			if (vSetMyOwner == null)
			{
				return;
			}

			Object vOwner = this._owner;
			if (vOwner == null)
			{
				vOwner = this.Parent;
				if (vOwner == null)
				{
					return;
				}
			}

			vSetMyOwner.SetOwner(vOwner);
		}

		#endregion 

		#region IOFEXMLView Members

		public void SetOFEContext(String AITypeView, Object AIObject, params Object[] AIArgs)
		{
			// The argument checks throw to the caller, while failures after the fields are stored
			// are handed to the exception policy instead.
			if (String.IsNullOrEmpty(AITypeView))
			{
				throw new ArgumentNullException("AITypeView");
			}

			if (AIObject == null)
			{
				throw new ArgumentNullException("AIObject");
			}

			try
			{
				this._sCurrentTypeView = AITypeView;
				this._oCurrentObject = AIObject;
				this._aCurrentArgs = AIArgs;
				// Clearing the member name switches Refresh back to the single-object path.
				this._sCurrentMemberName = null;

				this.SetOFEContextInternal();
				SetEditorOwner();
			}
			catch (Exception vEx)
			{
				TExceptionPolicy.HandleException(vEx, cEXCEPTION_POLICYNAME);
			}
		}

		public void SetOFEContextList(String AITypeView, Object[] AIObjects, String AIMemberName, params Object[] AIArgs)
		{
			if (String.IsNullOrEmpty(AITypeView))
			{
				throw new ArgumentNullException("AITypeView");
			}
			if (AIObjects == null)
			{
				throw new ArgumentNullException("AIObjects");
			}
			// An empty array is rejected because CreateContentInternal reads the type info from
			// AIObjects[0].
			if (AIObjects.Length < 1)
			{
				throw new ArgumentException("AIObjects");
			}
			if (String.IsNullOrEmpty(AIMemberName))
			{
				throw new ArgumentNullException("AIMemberName");
			}

			try
			{
				this._gMainPanel.Children.Clear();
				this._cContent = null;
				this._sCurrentTypeView = AITypeView;
				this._oCurrentObject = AIObjects;
				this._aCurrentArgs = AIArgs;
				this._sCurrentMemberName = AIMemberName;

				this._cContent = this.CreateContentInternal(AITypeView, AIObjects, AIMemberName, AIArgs);
				if (this._cContent == null)
				{
					// A null editor from any lookup step becomes an exception here; the catch
					// below passes it to the policy and leaves the panel empty.
					throw new InvalidOperationException(String.Format(Properties.TSingleTypeViewRES.Exception_EditorCouldNotCreated, AIMemberName));
				}

				this._gMainPanel.Children.Add(this._cContent);
				SetEditorOwner();
			}
			catch (Exception vEx)
			{
				TExceptionPolicy.HandleException(vEx, cEXCEPTION_POLICYNAME);
			}
		}

		/// <summary>
		/// Clears only the visible editor and the DataContext; the stored view name, object and
		/// arguments stay, so a later Refresh rebuilds the previous editor.
		/// </summary>
		public void ClearOFEContext()
		{
			// Clear Editor
			this.DataContext = null;

			// Clear All Controls
			this._gMainPanel.Children.Clear();

			// Clear Member Reference
			this._cContent = null;
		}

		/// <summary>
		/// With no content, or content that does not implement IOFEValidate, the view counts as
		/// valid.
		/// </summary>
		public Boolean IsValid()
		{
			// Check for Editor Validation
			IOFEValidate vValidate = this._cContent as IOFEValidate;
			if (vValidate == null)
			{
				return true;
			}
			
			// Check Editor is valid
			return vValidate.IsValid();
		}

		public void SetOwner(Object AIOwner)
		{
			if (AIOwner == null)
			{
				throw new ArgumentNullException("AIOwner");
			}

			// The owner is stored before it is pushed, so editors created by later Set calls or by
			// Refresh receive it as well.
			this._owner = AIOwner;
			try
			{
				SetEditorOwner();
			}
			catch (Exception vEx)
			{
				TExceptionPolicy.HandleException(vEx, cEXCEPTION_POLICYNAME);
			}
		}

		public Control ViewContent
		{
			get { return _cContent; }
		}

		/// <summary>
		/// Does nothing until a context has been set; otherwise it flashes the background and
		/// rebuilds the editor along the path last used, which is list mode whenever a member name
		/// is stored.
		/// </summary>
		public void Refresh()
		{
			if (String.IsNullOrEmpty(this._sCurrentTypeView))
			{
				return;
			}

			if (this._oCurrentObject == null)
			{
				return;
			}

			// Animate Background
			AnimateBackground();

			// Refresh
			if (this._sCurrentMemberName != null)
			{
				SetOFEContextList(this._sCurrentTypeView, (Object[])this._oCurrentObject, this._sCurrentMemberName, this._aCurrentArgs);
				return;
			}
			SetOFEContextInternal();
			SetEditorOwner();
		}

		#endregion
	}
}
