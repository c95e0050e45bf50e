// Stand-in for the BrariVan Technician Client host framework (BrariVan.Framework.ErrorHandling): the members the Dashboard add-in calls.
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;

namespace BrariVan.Framework.ErrorHandling
{
    /// <summary>An exception carrying an error code; its message is the code's default message with the parameters.</summary>
    [Serializable]
    public class BaseException : System.Exception
    {
        public BaseException() { }

        public BaseException(ErrorCode code, params object[] parameters)
            : base(ErrorCode.FormatMessage(code, parameters))
        {
            ErrorCode = code;
        }

        public BaseException(Exception wrappedException, ErrorCode code, params object[] parameters)
            : base(ErrorCode.FormatMessage(code, parameters), wrappedException)
        {
            ErrorCode = code;
        }

        public BaseException(Exception wrappedException)
            : base(wrappedException == null ? null : wrappedException.Message, wrappedException) { }

        protected BaseException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>The error code the exception was raised with (null when none).</summary>
        public ErrorCode ErrorCode { get; private set; }
    }

    /// <summary>The message shown for an error code (put on the static field that holds the code).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DefaultErrorMessageAttribute : System.Attribute
    {
        public DefaultErrorMessageAttribute(string message) { Message = message; }
        public string Message { get; private set; }
    }

    public class ErrorCode
    {
        protected ErrorCode(string code) { Code = code; }
        public string Code { get; private set; }

        /// <summary>
        /// The message of the code: the DefaultErrorMessage attribute of the static field of the code's class that
        /// holds this code; the code itself when there is none.
        /// </summary>
        public string DefaultMessage
        {
            get
            {
                foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                {
                    if (!ReferenceEquals(field.GetValue(null), this)) continue;
                    DefaultErrorMessageAttribute attribute =
                        (DefaultErrorMessageAttribute)Attribute.GetCustomAttribute(field, typeof(DefaultErrorMessageAttribute));
                    if (attribute != null) return attribute.Message;
                }
                return Code;
            }
        }

        /// <summary>The code's message with the parameters put in its {0}, {1}... places.</summary>
        public static string FormatMessage(ErrorCode code, object[] parameters)
        {
            if (code == null) return null;
            string message = code.DefaultMessage;
            if (parameters == null || parameters.Length == 0) return message;
            try
            {
                return string.Format(CultureInfo.CurrentCulture, message, parameters);
            }
            catch (FormatException)
            {
                return message;
            }
        }

        public override string ToString() { return Code; }
    }

}
