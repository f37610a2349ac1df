/*
 * Loads an assembly stored as a manifest resource of the executing assembly, named by its simple
 * name plus '&', by hooking AppDomain resolve events in the static constructor. Calling the empty
 * P only forces that constructor to run.
 */
using System;
using System.Reflection;

namespace A
{
    internal sealed class SA
    {
        static SA()
        {
            AppDomain.CurrentDomain.ResourceResolve += SA.ResolveResource;
            AppDomain.CurrentDomain.AssemblyResolve += SA.ResolveAssembly;
            // The handlers must be registered before this Load, since "Name&" is only supplied by
            // ResolveAssembly; e.g. full name "App, Culture=neutral" gives "App&".
            SA.embeddedAssembly = Assembly.Load(SA.GetResourceName(Assembly.GetExecutingAssembly()));
        }

        internal static void P()
        {
        }

        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            Assembly executingAssembly;
            string text = SA.GetResourceName(executingAssembly = Assembly.GetExecutingAssembly());
            if (!args.Name.StartsWith(text))
            {
                return null;
            }
            // The resource stream and 97 are passed to DA.Q, and its result is loaded as the
            // assembly.
            return Assembly.Load(DA.Q(97L, executingAssembly.GetManifestResourceStream(text)));
        }

        private static string GetResourceName(Assembly assembly)
        {
            string fullName = assembly.FullName;
            int num = fullName.IndexOf(',');
            if (num >= 0)
            {
                fullName = fullName.Substring(0, num);
            }
            return fullName + '&';
        }

        private static Assembly ResolveResource(object sender, ResolveEventArgs args)
        {
            // A resource request resolves to the embedded assembly only when that assembly has a
            // resource with exactly the requested name.
            if (SA.embeddedAssembly != null)
            {
                foreach (string text in SA.embeddedAssembly.GetManifestResourceNames())
                {
                    if (text == args.Name)
                    {
                        return SA.embeddedAssembly;
                    }
                }
                return null;
            }
            return SA.embeddedAssembly;
        }

        private static readonly Assembly embeddedAssembly;
    }
}
