namespace AdminDormeLio.Resources {
    /// <summary>
    ///   Klasa zasobu wymagająca określania typu do wyszukiwania zlokalizowanych ciągów itp.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie przez klasę StronglyTypedResourceBuilder
    // za pośrednictwem narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik AppResources.resx i uruchom ponownie narzędzie ResGen
    // z opcją /str lub ponownie utwórz projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AdminDormeLio.Resources.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków wyszukiwania zasobów za pomocą tej klasy zasobu wymagającej jawnego określenia typu.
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
        
        internal static byte[] battery {
            get {
                object obj = ResourceManager.GetObject("battery", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] clusterCircle {
            get {
                object obj = ResourceManager.GetObject("clusterCircle", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MapDriveIcon {
            get {
                object obj = ResourceManager.GetObject("MapDriveIcon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MapKickScooterIcon {
            get {
                object obj = ResourceManager.GetObject("MapKickScooterIcon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MapKickScooterIconSelect {
            get {
                object obj = ResourceManager.GetObject("MapKickScooterIconSelect", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MapOtherIcon {
            get {
                object obj = ResourceManager.GetObject("MapOtherIcon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MapOtherIconSelect {
            get {
                object obj = ResourceManager.GetObject("MapOtherIconSelect", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MapParkingIcon {
            get {
                object obj = ResourceManager.GetObject("MapParkingIcon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MapReservationIcon {
            get {
                object obj = ResourceManager.GetObject("MapReservationIcon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MapScooterIcon {
            get {
                object obj = ResourceManager.GetObject("MapScooterIcon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MapScooterIconSelect {
            get {
                object obj = ResourceManager.GetObject("MapScooterIconSelect", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MapTukTukIcon {
            get {
                object obj = ResourceManager.GetObject("MapTukTukIcon", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MapTukTukIconSelect {
            get {
                object obj = ResourceManager.GetObject("MapTukTukIconSelect", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
