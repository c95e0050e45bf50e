using System;
using System.Runtime.Serialization;
using BrariVan.Framework.ErrorHandling;
namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard {
    /// <summary>
    /// Represents an exception popped from Dashboard AddIn classes.
    /// </summary>
    [Serializable]
    public class DashboardAddInException : BaseException {
        /// <summary>
        /// Constructs an instance of the <see cref="DashboardAddInException"/> class.
        /// </summary>
        public DashboardAddInException() : base() { }
        
        /// <summary>
        /// Constructs an instance of the <see cref="DashboardAddInException"/> class.
        /// </summary>
        /// <param name="code">Error code.</param>
        /// <param name="parameters">Additional parameters to be included with exception.</param>
        public DashboardAddInException(ErrorCode code, params object[] parameters) : base(code, parameters) { }
        
        /// <summary>
        /// Constructs an instance of the <see cref="DashboardAddInException"/> 
        /// class.
        /// </summary>
        /// <param name="wrappedException">Wrapped exception.</param>
        /// <param name="code">Error code.</param>
        /// <param name="parameters">Additional parameters to be included with 
        /// exception.
        /// </param>
        public DashboardAddInException(
            Exception wrappedException, 
            ErrorCode code,
            params object[] parameters
        ) : base(wrappedException, code, parameters) { }

        /// <summary>
        /// Constructs an instance of the <see cref="DashboardAddInException"/> 
        /// class.
        /// </summary>
        /// <param name="wrappedException">Wrapped exception.</param>
        public DashboardAddInException(Exception wrappedException) : base(wrappedException) { }
        
        /// <summary>
        /// Constructs an instance of the <see cref="DashboardAddInException"/> 
        /// class.
        /// 
        /// Invoked during de-serialization of an exception object.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        protected DashboardAddInException(
            SerializationInfo info, 
            StreamingContext context
        ) : base(info, context) { }
    }
}
