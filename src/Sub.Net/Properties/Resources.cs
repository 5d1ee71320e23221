/*
 * Lazily builds one ResourceManager for this assembly's embedded "Sub.Net.Properties.Resources"
 * resources, caches it in a static field and returns that same instance on later reads; Culture is
 * a plain settable property.
 */
namespace Sub.Net.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // The manager is only created on the first read; later reads skip this block and
                // return the cached instance.
                if (resourceMan == null)
                {
                    ResourceManager manager = new ResourceManager("Sub.Net.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture { get; set; }
    }
}
