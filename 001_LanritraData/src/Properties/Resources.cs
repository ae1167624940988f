using System.IO;

namespace Lanritra.Data.Properties
{
    /// <summary>Resources embedded in this assembly.</summary>
    internal static class Resources
    {
        /// <summary>SQL Server script (batches split on GO) that creates the ELMAH_Error table when it is missing.</summary>
        internal static string ElmahSql
        {
            get
            {
                using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("Lanritra.Data.Properties.ElmahSql.sql"))
                using (var reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }
    }
}
