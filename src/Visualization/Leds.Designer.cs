namespace LORREVEX.Framework.Visualization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Leds {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
       [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Leds() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LORREVEX.Framework.Visualization.Leds", typeof(Leds).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap amber_off_128 {
            get {
                object obj = ResourceManager.GetObject("amber_off_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap amber_off_16 {
            get {
                object obj = ResourceManager.GetObject("amber_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap amber_off_256 {
            get {
                object obj = ResourceManager.GetObject("amber_off_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap amber_off_32 {
            get {
                object obj = ResourceManager.GetObject("amber_off_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap amber_off_48 {
            get {
                object obj = ResourceManager.GetObject("amber_off_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap amber_off_64 {
            get {
                object obj = ResourceManager.GetObject("amber_off_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap amber_on_128 {
            get {
                object obj = ResourceManager.GetObject("amber_on_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap amber_on_16 {
            get {
                object obj = ResourceManager.GetObject("amber_on_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap amber_on_256 {
            get {
                object obj = ResourceManager.GetObject("amber_on_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap amber_on_32 {
            get {
                object obj = ResourceManager.GetObject("amber_on_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap amber_on_48 {
            get {
                object obj = ResourceManager.GetObject("amber_on_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap amber_on_64 {
            get {
                object obj = ResourceManager.GetObject("amber_on_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_off_128 {
            get {
                object obj = ResourceManager.GetObject("blue_off_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_off_16 {
            get {
                object obj = ResourceManager.GetObject("blue_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_off_256 {
            get {
                object obj = ResourceManager.GetObject("blue_off_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_off_32 {
            get {
                object obj = ResourceManager.GetObject("blue_off_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_off_48 {
            get {
                object obj = ResourceManager.GetObject("blue_off_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_off_64 {
            get {
                object obj = ResourceManager.GetObject("blue_off_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_on_128 {
            get {
                object obj = ResourceManager.GetObject("blue_on_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_on_16 {
            get {
                object obj = ResourceManager.GetObject("blue_on_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_on_256 {
            get {
                object obj = ResourceManager.GetObject("blue_on_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_on_32 {
            get {
                object obj = ResourceManager.GetObject("blue_on_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_on_48 {
            get {
                object obj = ResourceManager.GetObject("blue_on_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blue_on_64 {
            get {
                object obj = ResourceManager.GetObject("blue_on_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_off_128 {
            get {
                object obj = ResourceManager.GetObject("green_off_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_off_16 {
            get {
                object obj = ResourceManager.GetObject("green_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_off_256 {
            get {
                object obj = ResourceManager.GetObject("green_off_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_off_32 {
            get {
                object obj = ResourceManager.GetObject("green_off_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_off_48 {
            get {
                object obj = ResourceManager.GetObject("green_off_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_off_64 {
            get {
                object obj = ResourceManager.GetObject("green_off_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_on_128 {
            get {
                object obj = ResourceManager.GetObject("green_on_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_on_16 {
            get {
                object obj = ResourceManager.GetObject("green_on_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_on_256 {
            get {
                object obj = ResourceManager.GetObject("green_on_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_on_32 {
            get {
                object obj = ResourceManager.GetObject("green_on_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_on_48 {
            get {
                object obj = ResourceManager.GetObject("green_on_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap green_on_64 {
            get {
                object obj = ResourceManager.GetObject("green_on_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_off_128 {
            get {
                object obj = ResourceManager.GetObject("red_off_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_off_16 {
            get {
                object obj = ResourceManager.GetObject("red_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_off_24 {
            get {
                object obj = ResourceManager.GetObject("red_off_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_off_256 {
            get {
                object obj = ResourceManager.GetObject("red_off_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_off_32 {
            get {
                object obj = ResourceManager.GetObject("red_off_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_off_64 {
            get {
                object obj = ResourceManager.GetObject("red_off_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_on_128 {
            get {
                object obj = ResourceManager.GetObject("red_on_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_on_16 {
            get {
                object obj = ResourceManager.GetObject("red_on_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_on_256 {
            get {
                object obj = ResourceManager.GetObject("red_on_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_on_32 {
            get {
                object obj = ResourceManager.GetObject("red_on_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_on_48 {
            get {
                object obj = ResourceManager.GetObject("red_on_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap red_on_64 {
            get {
                object obj = ResourceManager.GetObject("red_on_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_off_128 {
            get {
                object obj = ResourceManager.GetObject("uv_off_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_off_16 {
            get {
                object obj = ResourceManager.GetObject("uv_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_off_256 {
            get {
                object obj = ResourceManager.GetObject("uv_off_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_off_32 {
            get {
                object obj = ResourceManager.GetObject("uv_off_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_off_48 {
            get {
                object obj = ResourceManager.GetObject("uv_off_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_off_64 {
            get {
                object obj = ResourceManager.GetObject("uv_off_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_on_128 {
            get {
                object obj = ResourceManager.GetObject("uv_on_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_on_16 {
            get {
                object obj = ResourceManager.GetObject("uv_on_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_on_256 {
            get {
                object obj = ResourceManager.GetObject("uv_on_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_on_32 {
            get {
                object obj = ResourceManager.GetObject("uv_on_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_on_48 {
            get {
                object obj = ResourceManager.GetObject("uv_on_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap uv_on_64 {
            get {
                object obj = ResourceManager.GetObject("uv_on_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_off_128 {
            get {
                object obj = ResourceManager.GetObject("white_off_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_off_16 {
            get {
                object obj = ResourceManager.GetObject("white_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_off_256 {
            get {
                object obj = ResourceManager.GetObject("white_off_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_off_32 {
            get {
                object obj = ResourceManager.GetObject("white_off_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_off_48 {
            get {
                object obj = ResourceManager.GetObject("white_off_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_off_64 {
            get {
                object obj = ResourceManager.GetObject("white_off_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_on_128 {
            get {
                object obj = ResourceManager.GetObject("white_on_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_on_16 {
            get {
                object obj = ResourceManager.GetObject("white_on_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_on_256 {
            get {
                object obj = ResourceManager.GetObject("white_on_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_on_32 {
            get {
                object obj = ResourceManager.GetObject("white_on_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_on_48 {
            get {
                object obj = ResourceManager.GetObject("white_on_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap white_on_64 {
            get {
                object obj = ResourceManager.GetObject("white_on_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_off_128 {
            get {
                object obj = ResourceManager.GetObject("yellow_off_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_off_16 {
            get {
                object obj = ResourceManager.GetObject("yellow_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_off_256 {
            get {
                object obj = ResourceManager.GetObject("yellow_off_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_off_32 {
            get {
                object obj = ResourceManager.GetObject("yellow_off_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_off_48 {
            get {
                object obj = ResourceManager.GetObject("yellow_off_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_off_64 {
            get {
                object obj = ResourceManager.GetObject("yellow_off_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_on_128 {
            get {
                object obj = ResourceManager.GetObject("yellow_on_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_on_16 {
            get {
                object obj = ResourceManager.GetObject("yellow_on_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_on_256 {
            get {
                object obj = ResourceManager.GetObject("yellow_on_256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_on_32 {
            get {
                object obj = ResourceManager.GetObject("yellow_on_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_on_48 {
            get {
                object obj = ResourceManager.GetObject("yellow_on_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yellow_on_64 {
            get {
                object obj = ResourceManager.GetObject("yellow_on_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
