namespace Bazowe.Properties {
    /// <summary>
    ///   Klasa zasobu wiążącego z określonymi językami itd. Jest to klasa zasobu o tym fortmacie, który został wygenerowany
    ///   przez klasę StronglyTypedResourceBuilder.
    ///   Aby dodać lub usunąć członka, należy edytować plik .ResX, a następnie ponownie uruchomić narzędzie ResGen
    ///   z opcją /str lub przebudować projekt programu VS.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie programu ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Bazowe.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów przy użyciu tej silnie typizowanej klasy zasobu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowane zasoby typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap add_48 {
            get {
                object obj = ResourceManager.GetObject("add_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowane zasoby typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap back_48 {
            get {
                object obj = ResourceManager.GetObject("back_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowane zasoby typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cancel_48 {
            get {
                object obj = ResourceManager.GetObject("cancel_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowane zasoby typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap door_48 {
            get {
                object obj = ResourceManager.GetObject("door_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowane zasoby typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap next_48 {
            get {
                object obj = ResourceManager.GetObject("next_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowane zasoby typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ok_48 {
            get {
                object obj = ResourceManager.GetObject("ok_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowane zasoby typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap play_48 {
            get {
                object obj = ResourceManager.GetObject("play_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowane zasoby typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap printer_48 {
            get {
                object obj = ResourceManager.GetObject("printer_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowane zasoby typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap remove_48 {
            get {
                object obj = ResourceManager.GetObject("remove_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowane zasoby typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap update_version_48 {
            get {
                object obj = ResourceManager.GetObject("update_version_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowane zasoby typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_48 {
            get {
                object obj = ResourceManager.GetObject("zoom_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
