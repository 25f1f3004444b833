namespace AboutBox
{
    using App.Text;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class ImageResources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ImageResources()
        {
        }

        internal static Bitmap Bitmap01()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString670(), resourceCulture);
        }

        internal static Bitmap Bitmap02()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString671(), resourceCulture);
        }

        internal static Bitmap Bitmap03()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString672(), resourceCulture);
        }

        internal static Bitmap Bitmap04()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString673(), resourceCulture);
        }

        internal static Bitmap Bitmap05()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString674(), resourceCulture);
        }

        internal static Bitmap Bitmap06()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString675(), resourceCulture);
        }

        internal static Bitmap Bitmap07()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString676(), resourceCulture);
        }

        internal static Bitmap Bitmap08()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString677(), resourceCulture);
        }

        internal static Bitmap Bitmap09()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString678(), resourceCulture);
        }

        internal static Bitmap Bitmap10()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString679(), resourceCulture);
        }

        internal static Bitmap Bitmap11()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString680(), resourceCulture);
        }

        internal static Bitmap Bitmap12()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString681(), resourceCulture);
        }

        internal static Bitmap Bitmap13()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString682(), resourceCulture);
        }

        internal static Bitmap Bitmap14()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString683(), resourceCulture);
        }

        internal static Bitmap Bitmap15()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString684(), resourceCulture);
        }

        internal static Bitmap Bitmap16()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString685(), resourceCulture);
        }

        internal static Bitmap Bitmap17()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString686(), resourceCulture);
        }

        internal static Bitmap Bitmap18()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString687(), resourceCulture);
        }

        internal static Bitmap Bitmap19()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString688(), resourceCulture);
        }

        internal static Bitmap Bitmap20()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString689(), resourceCulture);
        }

        internal static Bitmap Bitmap21()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString690(), resourceCulture);
        }

        internal static Bitmap Bitmap22()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString691(), resourceCulture);
        }

        internal static Bitmap Bitmap23()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString692(), resourceCulture);
        }

        internal static Bitmap Bitmap24()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString693(), resourceCulture);
        }

        internal static Bitmap Bitmap25()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString694(), resourceCulture);
        }

        internal static Bitmap Bitmap26()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString695(), resourceCulture);
        }

        internal static Bitmap Bitmap27()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString41(), resourceCulture);
        }

        internal static Bitmap Bitmap28()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString696(), resourceCulture);
        }

        internal static Bitmap Bitmap29()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString697(), resourceCulture);
        }

        internal static Bitmap Bitmap30()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString698(), resourceCulture);
        }

        internal static Bitmap Bitmap31()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString699(), resourceCulture);
        }

        internal static Bitmap Bitmap32()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString700(), resourceCulture);
        }

        internal static Bitmap Bitmap33()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString701(), resourceCulture);
        }

        internal static Bitmap Bitmap34()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString702(), resourceCulture);
        }

        internal static Bitmap Bitmap35()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString703(), resourceCulture);
        }

        internal static Bitmap Bitmap36()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString704(), resourceCulture);
        }

        internal static Bitmap Bitmap37()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString705(), resourceCulture);
        }

        internal static Bitmap Bitmap38()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString706(), resourceCulture);
        }

        internal static Bitmap Bitmap39()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString707(), resourceCulture);
        }

        internal static Bitmap Bitmap40()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString708(), resourceCulture);
        }

        internal static Bitmap Bitmap41()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString709(), resourceCulture);
        }

        internal static Bitmap Bitmap42()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString710(), resourceCulture);
        }

        internal static Bitmap Bitmap43()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString711(), resourceCulture);
        }

        internal static Bitmap Bitmap44()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString712(), resourceCulture);
        }

        internal static Bitmap Bitmap45()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString713(), resourceCulture);
        }

        internal static Bitmap Bitmap46()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString714(), resourceCulture);
        }

        internal static Bitmap Bitmap47()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString715(), resourceCulture);
        }

        internal static Bitmap Bitmap48()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString716(), resourceCulture);
        }

        internal static Bitmap Bitmap49()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString717(), resourceCulture);
        }

        internal static Bitmap Bitmap50()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString718(), resourceCulture);
        }

        internal static Bitmap Bitmap51()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString719(), resourceCulture);
        }

        internal static Bitmap Bitmap52()
        {
            return (Bitmap) ResourceManager.GetObject(StringDecoder.GetString720(), resourceCulture);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("\u00A0.\u202B", typeof(ImageResources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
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
    }
}
