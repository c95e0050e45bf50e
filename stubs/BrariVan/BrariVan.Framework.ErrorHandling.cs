// Stand-in for the BrariVan Technician Client host framework (BrariVan.Framework.ErrorHandling): the members the Dashboard add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace BrariVan.Framework.ErrorHandling
{
    public class BaseException : System.Exception
    {
        public BaseException() { }
        public BaseException(ErrorCode code, params object[] parameters) { }
        public BaseException(Exception wrappedException, ErrorCode code, params object[] parameters) { }
        public BaseException(Exception wrappedException) { }
        protected BaseException(SerializationInfo info, StreamingContext context) { }
    }

    public class DefaultErrorMessageAttribute : System.Attribute
    {
        public DefaultErrorMessageAttribute(string message) { }
    }

    public class ErrorCode
    {
        protected ErrorCode(string code) { Code = code; }
        public string Code { get; private set; }
    }

}
