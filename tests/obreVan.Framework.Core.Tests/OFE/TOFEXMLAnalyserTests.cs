/*
 * Tests TOFEXMLAnalyser and its extension methods against TestOFEConfig.xml, which lies beside
 * this source file. The constructor installs a fresh CurrentAnalyser before each test, so the
 * extension calls find the loaded configuration. The tests cover validation and used value names,
 * and type info with members, editors, setters and converter. They also cover lookups of unknown
 * views and types, member selection by the object itself, and typed list conversion.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using nsvalviZo.nsFramework.nsCore.nsModelFramework.nsProperties;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsExtensions;
using nsvalviZo.nsFramework.nsCore.nsWPF.nsObjectFrameEngine.nsPersistent;
using Xunit;

namespace obreVan.Framework.Core.Tests.OFE
{
    public class TOFEXMLAnalyserTests
    {
        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time, so the XML is read from
        /// the source tree, not from the output folder.
        /// </summary>
        private static string ConfigFile([CallerFilePath] string AISourceFile = "")
        {
            return Path.Combine(Path.GetDirectoryName(AISourceFile), "TestOFEConfig.xml");
        }

        public TOFEXMLAnalyserTests()
        {
            // as the application does at start
            TOFEXMLAnalyser.CurrentAnalyser = new TOFEXMLAnalyser(TOFEConfig.LoadFromFile(ConfigFile()));
        }

        [Fact]
        public void ConfigHelper_ValidatesAndListsUsedValueNames()
        {
            TOFEConfig lConfig = TOFEConfig.LoadFromFile(ConfigFile());
            TOFEXMLConfigHelper lHelper = new TOFEXMLConfigHelper();

            string[] lErrors = lHelper.Validate(lConfig);
            // The single error names the unresolvable editor type of the Photo member.
            Assert.Single(lErrors);
            Assert.Contains("No.Such.TPhotoEditor", lErrors[0]);

            // The names are sorted, so the comparison does not depend on the order the helper
            // returns them in.
            Assert.Equal(new[] { "Einheit", "Gruppenname", "IsReadOnly" }, lHelper.GetUsedValueNameList(lConfig).OrderBy(s => s));

            // without the invalid member the configuration is valid
            lConfig.TypeViewList[0].TypeConfigList[2].GroupConfigList[0].MemberConfigList.RemoveAll(m => m.MemberName == "Photo");
            // Validate returns null, not an empty array, once no errors remain.
            Assert.Null(lHelper.Validate(lConfig));
        }

        [Fact]
        public void TypeInfoOfObject_GroupsMembersEditorsAndConverter()
        {
            TOFEXMLTypeInfo lInfo = new TPerson().GetOFETypeInfo("Default");

            Assert.Equal("Person", lInfo.Name);
            Assert.Equal("Kunde", lInfo.Values["Kategorie"]);
            // the member with the unresolvable editor is left out
            Assert.Equal(new[] { "Name", "Height" }, lInfo.Members.Select(m => m.MemberName));

            TOFEXMLMemberInfo lName = lInfo.Members[0];
            Assert.Equal(typeof(TTestTextEditor), lName.Editor.EditorType);
            Assert.Equal("Allgemein", lName.Values["Gruppenname"]);

            TOFEXMLMemberInfo lHeight = lInfo.Members[1];
            Assert.Equal(typeof(double), lHeight.MemberType);
            Assert.Same(TTestNumericEditor.NumericValueProperty, lHeight.Editor.EditorBindingProperty);
            // The numeric editor has exactly one property setter, with the value 2. The
            // converter's single setter below carries 100.0.
            Assert.Equal(2, lHeight.Editor.PropertySetters.Single().Value);
            Assert.Equal(typeof(TTestConverter), lHeight.TypeConverter.TypeConverterType);
            Assert.Equal(100.0, lHeight.TypeConverter.PropertySetters.Single().Value);
            Assert.False(lHeight.IsReadOnly);
        }

        [Fact]
        public void TypeInfoOfType_AndLookupErrors()
        {
            Assert.Equal("Person", typeof(TPerson).GetOFETypeName("Default"));
            Assert.Equal("Eine Person", new TPerson().GetOFETypeDesc("Default"));
            // An unknown type yields null, while an unknown view name throws with that name in the
            // message.
            Assert.Null(TOFEXMLAnalyser.CurrentAnalyser.GetOFEXMLTypeInfo("Default", typeof(Uri)));

            InvalidOperationException lEx = Assert.Throws<InvalidOperationException>(() => typeof(TPerson).GetOFETypeIcon("NoSuchView"));
            Assert.Contains("NoSuchView", lEx.Message);
        }

        [Fact]
        public void MemberSelector_HidesAndLocksMembersOfDerivedType()
        {
            TOFEXMLMemberInfo[] lMembers = new TSecretPerson().GetOFETypeInfo("Default").Members;

            // TSecretPerson's selector drops Height, and Name becomes read-only through
            // VisibleRead.
            Assert.Equal("Name", lMembers.Single().MemberName);
            Assert.True(lMembers.Single().IsReadOnly);
        }

        [Fact]
        public void TypedLists_SkipForeignItems()
        {
            object[] lItems = { "a", 1, "b", null };

            // Items of other types are dropped. For string, null is kept. For int, only 1 remains.
            Assert.Equal(new List<string> { "a", "b", null }, (List<string>)lItems.AsListOfType(typeof(string)));
            Assert.Equal(new[] { 1 }, (ObservableCollection<int>)lItems.AsObservableOfType(typeof(int)));
        }
    }
}
