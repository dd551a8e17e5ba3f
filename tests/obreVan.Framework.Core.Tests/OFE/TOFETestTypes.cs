/*
 * Model and editor types for the object-frame tests. TPerson has three properties. TSecretPerson
 * hides Height and marks the other members read-only. The DependencyObject editors and converter
 * register the properties the configuration binds to. Their TOFEXMLUsedTValueKey attributes name
 * the value keys that the config helper lists.
 */
using System.Windows;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsControls.nsAttributes;

namespace obreVan.Framework.Core.Tests.OFE
{
    // The object an application edits, and editors that load under Mono (no PresentationFramework).
    public class TPerson
    {
        public string Name { get; set; }
        public double Height { get; set; }
        public string Photo { get; set; }
    }

    public class TSecretPerson : TPerson, IOFEXMLMemberSelector
    {
        public TMemberVisibility GetMemberDisplayState(TOFEXMLMemberInfo AIMemberInfo)
        {
            // Height becomes InVisible. Every other member, Name included, gets VisibleRead, which
            // the analyser tests see as IsReadOnly.
            return AIMemberInfo.MemberName == "Height" ? TMemberVisibility.InVisible : TMemberVisibility.VisibleRead;
        }
    }

    [TOFEXMLUsedTValueKey("Gruppenname")]
    public class TTestTextEditor : DependencyObject
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TTestTextEditor));
    }

    [TOFEXMLUsedTValueKey("Einheit")]
    [TOFEXMLUsedTValueKey("IsReadOnly")]
    public class TTestNumericEditor : DependencyObject
    {
        public static readonly DependencyProperty NumericValueProperty = DependencyProperty.Register("NumericValue", typeof(double), typeof(TTestNumericEditor));
        public static readonly DependencyProperty PrecisionProperty = DependencyProperty.Register("Precision", typeof(int), typeof(TTestNumericEditor));
    }

    public class TTestConverter : DependencyObject
    {
        public static readonly DependencyProperty FactorProperty = DependencyProperty.Register("Factor", typeof(double), typeof(TTestConverter));
    }
}
