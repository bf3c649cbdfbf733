// Stand-in for DevExpress editor registration (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>One editor kind: its name, control type and settings type.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null) { }

        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible, System.Drawing.Image image)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter; DesignTimeVisible = designTimeVisible; Image = image;
        }

        public string Name { get; private set; }
        public Type EditorType { get; private set; }
        public Type PropertiesType { get; private set; }
        public Type ViewInfoType { get; private set; }
        public object Painter { get; private set; }
        public bool DesignTimeVisible { get; private set; }
        public System.Drawing.Image Image { get; private set; }
    }

    public class EditorClassInfoCollection : List<EditorClassInfo>
    {
        public EditorClassInfo this[string name] { get { return Find(i => i.Name == name); } }
        public bool Contains(string name) { return this[name] != null; }
    }

    /// <summary>The registered editor kinds.</summary>
    public class EditorRegistrationInfo
    {
        private static readonly EditorRegistrationInfo s_domyslne = new EditorRegistrationInfo();

        public static EditorRegistrationInfo Default { get { return s_domyslne; } }

        /// <summary>
        /// In this stub the list starts empty, so looking up a built-in name such as "TextEdit"
        /// gives null unless the program added it first. In DevExpress, Default already lists the
        /// standard editors.
        /// </summary>
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }
}
