namespace WinNotifications.Properties;

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[DebuggerNonUserCode()]
internal class Resources
{
    private static ResourceManager? resourceMan;

    private static CultureInfo? resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (ReferenceEquals(resourceMan,null))
                resourceMan = new ResourceManager("WinNotifications.Properties.Resources", typeof(Resources).Assembly);
            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo? Culture
    {
        get => resourceCulture;
        set => resourceCulture = value;
    }

    internal static byte[] Notifications
    {
        get
        {
            var obj = ResourceManager.GetObject("Notifications", resourceCulture);
            return (byte[])obj;
        }
    }

    internal static Icon Szansa
    {
        get
        {
            var obj = ResourceManager.GetObject("Szansa", resourceCulture);
            return ((Icon)(obj));
        }
    }
}
