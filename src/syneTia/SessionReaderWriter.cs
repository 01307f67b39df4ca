/*
 * Thin static wrappers that write, read and remove values in an ASP.NET session by key.
 */
using System.Runtime.InteropServices;
using System.Web;
using System.Web.SessionState;
using syneTia;

namespace syneTia
{
    [ComVisible(false)]
    public class SessionReaderWriter
    {
        public static void WriteSession(HttpSessionState session, string key, object value)
        {
            session[key] = value;
        }

        public static object ReadSession(HttpSessionState session, string key)
        {
            // A missing key reads as null, so absent and stored-null values look the same.
            if (session[key] == null)
                return null;
            return session[key];
        }

        public static void DeleteSession(HttpSessionState session, string key)
        {
            session.Remove(key);
        }
    }
}
