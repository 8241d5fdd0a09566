namespace PrileTix
{
    using System;
    using System.Reflection;
    using System.Resources;

    public static class ApplicationAttributes
    {
        public static string AssemblyName { get; private set; }

        public static string Title { get; private set; }

        public static string Location { get; private set; }

        public static string CompanyName { get; private set; }

        public static string Copyright { get; private set; }

        public static string ProductName { get; private set; }

        public static Version Version { get; private set; }

        public static string NeutralCultureName { get; private set; }

        static ApplicationAttributes()
        {
            // AssemblyName and Location get no default here, so they stay null if no assembly is
            // found or an exception is thrown before they are assigned.
            Title = string.Empty;
            CompanyName = string.Empty;
            Copyright = string.Empty;
            ProductName = string.Empty;
            Version = null;
            NeutralCultureName = string.Empty;

            try
            {
                Assembly asm = Assembly.GetCallingAssembly();
                if (asm != null)
                {
                    AssemblyName = asm.GetName().Name;
                    Location = asm.Location;

                    // Attributes are matched by exact type equality below, so subclasses of these
                    // attribute types are not picked up.
                    object[] attributes = asm.GetCustomAttributes(false);

                    foreach (var attrib in attributes)
                    {
                        var type = attrib.GetType();
                        if (type == typeof(AssemblyTitleAttribute))
                        {
                            Title = ((AssemblyTitleAttribute)attrib).Title;
                        }
                        else if (type == typeof(AssemblyCompanyAttribute))
                        {
                            CompanyName = ((AssemblyCompanyAttribute)attrib).Company;
                        }
                        else if (type == typeof(AssemblyCopyrightAttribute))
                        {
                            Copyright = ((AssemblyCopyrightAttribute)attrib).Copyright;
                        }
                        else if (type == typeof(AssemblyProductAttribute))
                        {
                            ProductName = ((AssemblyProductAttribute)attrib).Product;
                        }
                        else if (type == typeof(NeutralResourcesLanguageAttribute))
                        {
                            NeutralCultureName = ((NeutralResourcesLanguageAttribute)attrib).CultureName;
                        }
                    }

                    // Read after the loop, so Version stays null if reading the attributes throws.
                    Version = asm.GetName().Version;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
