/*
 * Gives typed access to eighteen bitmaps held in the assembly's embedded resources. One
 * ResourceManager is created lazily on the first GetResourceManager call and cached. Every bitmap
 * accessor then looks up its own resource name through that shared manager. Each lookup uses the
 * culture stored through SetResourceCulture. Resource names and the base name come from
 * StringResolver.ResolveString rather than literals.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Reflection;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal sealed class Resources2
{
    /// <summary>
    /// Cached manager, null until the first GetResourceManager call; every accessor below goes
    /// through it.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceMan;
    /// <summary>
    /// Null unless SetResourceCulture is called; a null culture makes ResourceManager fall back to
    /// the current thread's UI culture.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;
    /// <summary>
    /// Every member is static, so the empty constructor exists only to satisfy the class
    /// declaration.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources2()
    {
    }

    /// <summary>
    /// Builds the manager on first use and returns the same instance afterwards. No lock is taken,
    /// so two threads calling this at once may each build one; the later assignment is kept.
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(resourceMan, null))
        {
            // The resolved base name is looked up in the assembly that defines Resources2, with
            // culture-specific satellite assemblies searched by the manager.
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(
                StringResolver.ResolveString(1318550357), typeof(Resources2).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    /// <summary>
    /// Affects only lookups made after the call; bitmaps already returned keep the culture they
    /// were loaded with.
    /// </summary>
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }

    /// <summary>
    /// Each BitmapResourceNN method works the same way: fetch one named object for resourceCulture
    /// and cast it. A missing name yields null, since casting null succeeds, while a resource of
    /// another type throws InvalidCastException.
    /// </summary>
    internal static System.Drawing.Bitmap BitmapResource01()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550399), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource02()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550383), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource03()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550272), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource04()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550287), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    /// Same pattern as BitmapResource01, differing only in the resolved resource name.
    /// </summary>
    internal static System.Drawing.Bitmap BitmapResource05()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550305), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource06()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550227), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource07()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550211), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource08()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550261), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource09()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550245), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    /// Same lookup-and-cast pattern; a null result must be handled by callers that draw the image.
    /// </summary>
    internal static System.Drawing.Bitmap BitmapResource10()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550160), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource11()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550146), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource12()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550192), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource13()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550179), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource14()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550099), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource15()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550085), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource16()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550136), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap BitmapResource17()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550115), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    /// <summary>
    /// Last of the eighteen accessors, and built the same way as the others.
    /// </summary>
    internal static System.Drawing.Bitmap BitmapResource18()
    {
        object obj = GetResourceManager().GetObject(
            StringResolver.ResolveString(1318550035), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
}
