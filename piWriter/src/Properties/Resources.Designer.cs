namespace piWriter.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static Bitmap _083_Left_Scroll_48px_B =>
            ((Bitmap) ResourceManager.GetObject("_083_Left_Scroll_48px_B", resourceCulture));

        internal static Bitmap _16_piWriter_Logo_48px =>
            ((Bitmap) ResourceManager.GetObject("16-piWriter Logo@48px", resourceCulture));

        internal static string _object =>
            ResourceManager.GetString("_object", resourceCulture);

        internal static Bitmap cassette1 =>
            ((Bitmap) ResourceManager.GetObject("cassette1", resourceCulture));

        internal static Bitmap Clear_2 =>
            ((Bitmap) ResourceManager.GetObject("Clear_2", resourceCulture));

        internal static string correctiveAction =>
            ResourceManager.GetString("correctiveAction", resourceCulture);

        internal static string data =>
            ResourceManager.GetString("data", resourceCulture);

        internal static Bitmap delimiters =>
            ((Bitmap) ResourceManager.GetObject("delimiters", resourceCulture));

        internal static string font =>
            ResourceManager.GetString("font", resourceCulture);

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => 
                resourceCulture;
            set => 
                resourceCulture = value;
        }

        internal static Bitmap home1 =>
            ((Bitmap) ResourceManager.GetObject("home1", resourceCulture));

        internal static string item =>
            ResourceManager.GetString("item", resourceCulture);

        internal static Bitmap item1 =>
            ((Bitmap) ResourceManager.GetObject("item1", resourceCulture));

        internal static string language =>
            ResourceManager.GetString("language", resourceCulture);

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("piWriter.Properties.Resources", typeof(piWriter.Properties.Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string note =>
            ResourceManager.GetString("note", resourceCulture);

        internal static string origin =>
            ResourceManager.GetString("origin", resourceCulture);

        internal static string process =>
            ResourceManager.GetString("process", resourceCulture);

        internal static string protocol =>
            ResourceManager.GetString("protocol", resourceCulture);

        internal static Bitmap question1 =>
            ((Bitmap) ResourceManager.GetObject("question1", resourceCulture));

        internal static Bitmap Quit =>
            ((Bitmap) ResourceManager.GetObject("Quit", resourceCulture));

        internal static string reason =>
            ResourceManager.GetString("reason", resourceCulture);

        internal static string Resources1 =>
            ResourceManager.GetString("Resources1", resourceCulture);

        internal static Bitmap slide1 =>
            ((Bitmap) ResourceManager.GetObject("slide1", resourceCulture));

        internal static Bitmap soraco =>
            ((Bitmap) ResourceManager.GetObject("soraco", resourceCulture));

        internal static string status =>
            ResourceManager.GetString("status", resourceCulture);

        internal static string template =>
            ResourceManager.GetString("template", resourceCulture);

        internal static string translator =>
            ResourceManager.GetString("translator", resourceCulture);

        internal static Bitmap translator1 =>
            ((Bitmap) ResourceManager.GetObject("translator1", resourceCulture));

        internal static string user =>
            ResourceManager.GetString("user", resourceCulture);
    }
}
