namespace Server.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode, CompilerGenerated]
    public class Resources
    {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Server.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static global::System.Drawing.Icon app
        {
            get
            {
                return (Icon)ResourceManager.GetObject("app", resourceCulture);
            }
        }

        public static Bitmap down
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("down", resourceCulture);
            }
        }

        public static global::System.Drawing.Icon e店通
        {
            get
            {
                return (Icon)ResourceManager.GetObject("e店通", resourceCulture);
            }
        }

        public static Bitmap log
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("log", resourceCulture);
            }
        }

        public static Bitmap menuback
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("menuback", resourceCulture);
            }
        }

        public static Bitmap reg
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("reg", resourceCulture);
            }
        }

        public static Bitmap sheet
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("sheet", resourceCulture);
            }
        }

        public static Bitmap evmetor
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("evmetor", resourceCulture);
            }
        }

        public static Bitmap sysset
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject("sysset", resourceCulture);
            }
        }
    }
}
