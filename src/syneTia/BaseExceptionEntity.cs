/*
 * Holds an error code and a dictionary of messages, both stored exactly as passed to the
 * constructor and settable afterwards.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace syneTia
{
    [ComVisible(false)]
    public class BaseExceptionEntity
    {
        public BaseExceptionEntity(string code, Dictionary<string, string> msgDict)
        {
            Code = code;
            MsgDict = msgDict;
        }

        public string Code { get; set; }

        public Dictionary<string, string> MsgDict { get; set; }
    }
}
