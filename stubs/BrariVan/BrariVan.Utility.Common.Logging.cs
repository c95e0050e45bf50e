// Stand-in for the maker's business and data layer (BrariVan.Utility.Common.Logging): the members the Dashboard add-in calls.
using System;

namespace BrariVan.Utility.Common.Logging
{
    /// <summary>The application log: standard error.</summary>
    public class Log
    {
        public static void Error(string message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " ERROR " + message);
        }
    }

}
