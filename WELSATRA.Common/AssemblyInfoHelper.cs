using System;
using System.IO;
using System.Reflection;

namespace WELSATRA.Common
{
    /// <summary>
    /// Product information from this assembly's attributes, shared by the service and the UI.
    /// </summary>
    public static class AssemblyInfoHelper
    {
        #region Properties

        public static string ApplicationTitle
        {
            // Gives "Product - Company", so it inherits the null handling of both properties
            // below.
            get { return String.Format("{0} - {1}", Product, Company); }
        }

        /// <summary>
        /// Shared data folder of both programs (DataDirectory of the database); created when missing.
        /// </summary>
        public static string CommonDataPath
        {
            get
            {
                // With Company C and Product P this gives the CommonApplicationData folder plus
                // C\P; CreateDirectory does nothing when the folder already exists, so repeated
                // reads are harmless.
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Company, Product);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string Company
        {
            get { return GetAttribute<AssemblyCompanyAttribute>().Company; }
        }

        public static string Copyright
        {
            get { return GetAttribute<AssemblyCopyrightAttribute>().Copyright; }
        }

        public static string Product
        {
            get { return GetAttribute<AssemblyProductAttribute>().Product; }
        }

        public static string VersionedProduct
        {
            get { return String.Format("{0} {1}", Product, typeof(AssemblyInfoHelper).Assembly.GetName().Version); }
        }

        #endregion Properties

        #region Methods

        private static T GetAttribute<T>() where T : Attribute
        {
            // GetCustomAttribute returns null when the assembly has no such attribute, and the
            // property reading its member then throws NullReferenceException.
            return (T)Attribute.GetCustomAttribute(typeof(AssemblyInfoHelper).Assembly, typeof(T));
        }

        #endregion Methods
    }
}
